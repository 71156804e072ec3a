using UnityEngine;

/// <summary>
/// Dialog made from the ZM_Petty package's com_petty_award item. After base XML setup it binds one
/// controller and its first seven children. Four of those children are typed as other panels, so
/// the dialog's layout depends on RewardGetPanel, AccountPanel, DetailPanel and SecondConfirmPanel.
/// </summary>
public class PettyAwardDialog : UiComponent
{
	public UiController state;
	public AnimBase anim;
	public UiButton btn_gerAward;
	public RewardGetPanel com_get_panel;
	public AccountPanel com_account;
	public DetailPanel com_detail;
	public SecondConfirmPanel com_second_confirm;
	public UiButton btn_close;

	public const string URL = "ui://e9w4rbkqkbzo26";

	public static PettyAwardDialog CreateInstance()
	{
		return (PettyAwardDialog)ObjectFactory.CreateObject("ZM_Petty", "com_petty_award");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		state = GetControllerAt(0);
		// Controller 0 and child 0 are counted separately, so both state and anim are read at
		// index 0.
		anim = (AnimBase)GetChildAt(0);
		btn_gerAward = (UiButton)GetChildAt(1);
		// These four casts succeed only if the children at 2 to 5 were created as those panel
		// types.
		com_get_panel = (RewardGetPanel)GetChildAt(2);
		com_account = (AccountPanel)GetChildAt(3);
		com_detail = (DetailPanel)GetChildAt(4);
		com_second_confirm = (SecondConfirmPanel)GetChildAt(5);
		btn_close = (UiButton)GetChildAt(6);
	}
}
