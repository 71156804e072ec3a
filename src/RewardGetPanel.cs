using UnityEngine;

/// <summary>
/// Component made from ZM_Petty's com_get_panel item; after base XML setup it binds a reward text
/// label and a button.
/// </summary>
public class RewardGetPanel : UiComponent
{
	public TextLabel text_reward;
	public UiButton btn_get;

	public const string URL = "ui://e9w4rbkqkbzo3";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 and 1 get no field.
		text_reward = (TextLabel)GetChildAt(2);
		btn_get = (UiButton)GetChildAt(3);
	}

	public static RewardGetPanel CreateInstance()
	{
		return (RewardGetPanel)ObjectFactory.CreateObject("ZM_Petty", "com_get_panel");
	}
}
