/// <summary>
/// Person dialog that binds an update button, a NameEditField, a list, a close button and a title
/// to children 1 to 5 in that order once base construction completes; SettingsBinder registers its
/// URL.
/// </summary>
public class PersonDialog : UiComponent
{
    public UiButton btn_update;
    public NameEditField edit_name;
    public UiList list;
    public UiButton btn_close;
    public TextLabel title;

    public const string URL = "ui://8rcjs2ucsebxf";

    public static PersonDialog CreateInstance()
    {
        return (PersonDialog)ObjectFactory.CreateObject("ZM_Setting_07", "com_person");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        btn_update = (UiButton)GetChildAt(1);
        edit_name = (NameEditField)GetChildAt(2);
        list = (UiList)GetChildAt(3);
        btn_close = (UiButton)GetChildAt(4);
        title = (TextLabel)GetChildAt(5);
    }
}
