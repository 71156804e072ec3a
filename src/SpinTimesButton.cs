// ReSharper disable once CheckNamespace
public class SpinTimesButton : UiButton {
    public TextLabel text_spintimes;

    public const string URL = "ui://8k6ttzvxsebxb";

    public static SpinTimesButton CreateInstance() {
        // Created from btn_go, a different item from SpinButton's btn_go1 in the same package.
        return (SpinTimesButton) ObjectFactory.CreateObject("ZM_Turntable_11", "btn_go");
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // text_spintimes is child 1; child 0 is not bound, and the field stays null until this
        // runs after base construction.
        text_spintimes = (TextLabel)GetChildAt(1);
    }

    public SpinTimesButton() {
    }
}
