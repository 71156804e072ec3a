using System;

/// <summary>
/// Button for btn_sub in LG_Unlock that stores a controller and the days and price labels from
/// child slots 3 and 4; SubUnlockView holds three of these.
/// </summary>
public class UnlockSubButton : UiButton
{
    public UiController Type;
    public TextLabel text_days;
    public TextLabel text_price;

    public const string URL = "ui://876wwqiki5pmd";

    public static UnlockSubButton CreateInstance()
    {
        return (UnlockSubButton)ObjectFactory.CreateObject("LG_Unlock", "btn_sub");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        Type = GetControllerAt(0);
        text_days = (TextLabel)GetChildAt(3);
        text_price = (TextLabel)GetChildAt(4);
    }

    public UnlockSubButton()
    {
    }
}
