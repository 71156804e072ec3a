/// <summary>
/// Head setting button. Its head_select controller, where none is 0 and select is 1, and its
/// setting controller come from the controller list. The inner head button comes from the child
/// list.
/// </summary>
public class HeadSettingButton : UiButton
{
    public int _Head_select_none = 0;
    public int _Head_select_select = 1;
    public const int Head_select_none = 0;
    public const int Head_select_select = 1;
    public UiController head_select;
    public UiController setting;
    public UiButton head;
    public const string URL = "ui://8rcjs2ucsebxj";

    public static HeadSettingButton CreateInstance() => (HeadSettingButton)ObjectFactory.CreateObject("ZM_Setting_07", "btn_item_head");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        head_select = GetControllerAt(0);
        setting = GetControllerAt(1);
        // Index 0 here is in the child list, separate from controller index 0 used above.
        head = (UiButton)GetChildAt(0);
    }
}
