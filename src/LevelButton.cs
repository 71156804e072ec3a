/// <summary>
/// Button from the LG_End package whose only extra member is a level text label, taken from child 1
/// after the base layout loads.
/// </summary>
public class LevelButton : UiButton {
    public LevelButton() {
    }
    public static LevelButton CreateInstance() {
        return (LevelButton)ObjectFactory.CreateObject("LG_End", "btn_level");
    }
    public TextLabel tetx_level;
    public const string URL = "ui://tiispqmpcv0e3";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        tetx_level = (TextLabel)GetChildAt(1);
    }
}
