/*
 * Popup built from the GameResult_08 package. ConstructFromXML fills its four fields by child
 * index, and they stay null until that has run.
 */
using UnityEngine;

public class ArrowEndAgainPopup : UiComponent
{
    public TextLabel title;
    public UiButton btn_back;
    public UiButton btn_revive;
    public UiButton btn_restart;

    public const string URL = "ui://8sjqw0q3rsd42h";

    public static ArrowEndAgainPopup CreateInstance()
    {
        return (ArrowEndAgainPopup)ObjectFactory.CreateObject("GameResult_08", "com_arrow_end_again");
    }

    public static ArrowEndAgainPopup CreateFromKeysA() {
		return (ArrowEndAgainPopup)ObjectFactory.CreateObject("q33WdR8pdxGbUvhSSWbDpEVtDsbM0Qa8XDsqtbL/WEQ=", "+5mEJbmuxBkcvBrZzCJJysg/nIPzJpjZdxoY4/7BXps=");
	}

	public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Indexes 2, 3, 5 and 6 follow the layout's child order and skip 4. Inserting a child
        // shifts them, and a cast throws if a child has another type.
        title = (TextLabel)GetChildAt(2);
        btn_back = (UiButton)GetChildAt(3);
        btn_revive = (UiButton)GetChildAt(5);
        btn_restart = (UiButton)GetChildAt(6);
    }

    public ArrowEndAgainPopup()
    {
    }
}
