/*
 * A button that binds a progress bar, a number label and an image from children 1, 2 and 3,
 * leaving child 0 without a field. CreateInstance builds it from the lobby package by item name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TaskPassButton : UiButton {
    public ProgressBar pass_pro;
    public TextLabel number_text;
    public UiImage red;

    public const string URL = "ui://gytj501c9eojh";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        pass_pro = (ProgressBar)GetChildAt(1);
        number_text = (TextLabel)GetChildAt(2);
        red = (UiImage)GetChildAt(3);
    }

    public TaskPassButton()
    {
    }

    new public static TaskPassButton CreateInstance()
    {
        return (TaskPassButton)ObjectFactory.CreateObject("ZM_Lobby_03", "btn_task_pass");
    }
}
