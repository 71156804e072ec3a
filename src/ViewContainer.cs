// ReSharper disable once CheckNamespace
public class ViewContainer : UiComponent {
	public UiComponent panel;

	public const string URL = "ui://sjl9teijrto31q";

	public static ViewContainer CreateInstance() {
		return (ViewContainer) ObjectFactory.CreateObject("Arrow_game", "view_container_parent");
	}

	public ViewContainer() {}

	public override void ConstructFromXML(XmlNode xml) {
		base.ConstructFromXML(xml);
		
		// panel is child 0, cast only to the base UiComponent type, so any component subtype at
		// that position passes the cast.
		panel = (UiComponent)GetChildAt(0);
	}
}
