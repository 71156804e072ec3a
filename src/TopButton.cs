using UnityEngine;

/// <summary>
/// Button made from the "tixian" package's btn_top item. It binds two controllers and three
/// children after the base XML setup.
/// </summary>
public class TopButton : UiButton
{
	public UiController index;
	public UiController btn_state;
	public TextLabel text_type;
	public TextLabel text_ch;
	public UiImage img_outline;
	public const string URL = "ui://md8tkwlzupx71r";

	public static TopButton CreateInstance()
	{
		return (TopButton)ObjectFactory.CreateObject("tixian", "btn_top");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Controllers are read by position, so the controller at 0 becomes index and the one at 1
		// becomes btn_state.
		index = GetControllerAt(0);
		btn_state = GetControllerAt(1);
		// Children 0 through 4 get no field.
		text_type = (TextLabel)GetChildAt(5);
		text_ch = (TextLabel)GetChildAt(6);
		img_outline = (UiImage)GetChildAt(7);
	}
}
