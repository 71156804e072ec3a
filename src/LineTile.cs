// ReSharper disable once CheckNamespace
public class LineTile : UiComponent {
	public AnimBase line;

	public const string URL = "ui://sjl9teijrsd48";

	public LineTile() {}

	public static LineTile CreateInstance() {
		return (LineTile) ObjectFactory.CreateObject("Arrow_game", "LineTile");
	}

	public override void ConstructFromXML(XmlNode xml) {
		base.ConstructFromXML(xml);
		
		// line is child 0, cast to AnimBase; it stays null until base construction finishes and
		// this lookup runs.
		line = (AnimBase)GetChildAt(0);
	}
}
