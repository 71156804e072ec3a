// ReSharper disable once CheckNamespace
public class FlickerView : UiComponent {
    public UiTransition ShowTransition;

    public const string URL = "ui://sjl9teijrto31r";

    public static FlickerView CreateInstance() {
        return (FlickerView) ObjectFactory.CreateObject("Arrow_game", "com_flicker");
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);

        // The only binding is transition 0, and the field has no initializer, so ShowTransition is
        // null until this line runs.
        ShowTransition = GetTransitionAt(0);
    }
}
