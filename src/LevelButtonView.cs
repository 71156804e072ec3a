/// <summary>
/// Button for level_btn in the tixian package that keeps a state controller, three level labels and
/// a check image after loading.
/// </summary>
public class LevelButtonView : UiButton
{
    public UiController btn_state;
    public TextLabel text_level0;
    public TextLabel text_level1;
    public TextLabel text_level2;
    public UiImage img_check;

    /// <summary>
    /// MainPackageBinder registers this same string for this type, so the CreateInstance cast
    /// matches what the factory builds.
    /// </summary>
    public const string URL = "ui://md8tkwlzfzz843";

    public static LevelButtonView CreateInstance()
    {
        return (LevelButtonView)ObjectFactory.CreateObject("tixian", "level_btn");
    }

    public LevelButtonView()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        btn_state = GetControllerAt(0);
        text_level0 = (TextLabel)GetChildAt(3);
        text_level1 = (TextLabel)GetChildAt(4);
        text_level2 = (TextLabel)GetChildAt(5);
        img_check = (UiImage)GetChildAt(8);
    }
}
