/// <summary>
/// Progress bar subclass that adds a tips controller at controller index 0 and a number label at
/// child 4.
/// </summary>
public class PassProgressBar : ProgressBar
{
    /// <summary>
    /// Show_tips_none (0) and Show_tips_show (1) are the values named for this controller.
    /// </summary>
    public UiController show_tips;
    public const int Show_tips_none = 0;
    public int _Show_tips_none = 0;
    public const int Show_tips_show = 1;
    public int _Show_tips_show = 1;
    public TextLabel text_num;

    public const string URL = "ui://wyu9msxws27hx";

    public static PassProgressBar CreateInstance()
    {
        return (PassProgressBar)ObjectFactory.CreateObject("ZM_Pass_14", "progress_pass");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        show_tips = GetControllerAt(0);
        text_num = (TextLabel)GetChildAt(4);
    }
}
