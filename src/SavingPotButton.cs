// ReSharper disable once CheckNamespace
public class SavingPotButton : UiButton {
    public UiImage img;
    public TextLabel lab_time;

    public const string URL = "ui://sjl9teijrto31e";

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // img is child 0 and lab_time is child 1; because these are the two lowest indices, adding
        // a child at the front of the layout would shift both bindings.
        img = (UiImage)GetChildAt(0);
	    lab_time = (TextLabel)GetChildAt(1);
    }

    public static SavingPotButton CreateInstance() {
        return (SavingPotButton) ObjectFactory.CreateObject("Arrow_game", "btn_saveingpot");
    }
}
