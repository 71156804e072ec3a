using UnityEngine;

/// <summary>
/// Component made from ZM_Petty's com_scond_confirm item. After base XML setup it binds children 2
/// to 5 in order as a confirm button and three text labels.
/// </summary>
public class SecondConfirmPanel : UiComponent
{
	public UiButton btn_confirm;
	public TextLabel text_account;
	public TextLabel text_first_name;
	public TextLabel text_last_name;

	public const string URL = "ui://e9w4rbkqkbzoe";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 and 1 are left unbound, and each cast throws if its child has another type.
		btn_confirm = (UiButton)GetChildAt(2);
		text_account = (TextLabel)GetChildAt(3);
		text_first_name = (TextLabel)GetChildAt(4);
		text_last_name = (TextLabel)GetChildAt(5);
	}

	public static SecondConfirmPanel CreateInstance()
	{
		return (SecondConfirmPanel)ObjectFactory.CreateObject("ZM_Petty", "com_scond_confirm");
	}
}
