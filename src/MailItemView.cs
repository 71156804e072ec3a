/*
 * A mail list entry with a two-state controller (0 normal, 1 expand) and three text labels.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MailItemView : UiComponent {
    public int _Status_normal;
    public const int Status_normal = 0;
    public const int Status_expand = 1;
    public UiController status;
    public TextLabel title;
    public TextLabel text_time;
    public TextLabel text_content;
    public const string URL = "ui://oi9nwct7gb0v3";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        status = GetControllerAt(0);
        // The labels come from children 2, 3 and 6; children 0, 1, 4 and 5 get no field. A
        // different layout order breaks these casts.
        title = (TextLabel)GetChildAt(2);
        text_time = (TextLabel)GetChildAt(3);
        text_content = (TextLabel)GetChildAt(6);
    }

    public int _Status_expand = 1;

    public MailItemView()
    {
    }

    new public static MailItemView CreateInstance()
    {
        // The item is built from the mail package by item name; the URL constant is what
        // MailPackageBinder registers.
        return (MailItemView)ObjectFactory.CreateObject("ZM_EMail_20", "mail_item");
    }
}
