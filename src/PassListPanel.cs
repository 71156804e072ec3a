/// <summary>
/// Pass list wrapper whose single bound field is the list at child 0, looked up after the base
/// construction has run.
/// </summary>
public class PassListPanel : UiComponent
{
    public UiList pass_list;

    public const string URL = "ui://wyu9msxw9aez28";

    public static PassListPanel CreateInstance()
    {
        return (PassListPanel)ObjectFactory.CreateObject("ZM_Pass_14", "com_List");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        pass_list = (UiList)GetChildAt(0);
    }
}
