/*
 * End-of-game panel from GameResult_08 that binds two controllers, seventeen children and two
 * transitions into fields when ConstructFromXML runs. Controllers, children and transitions are
 * each indexed in their own list, so the layout's order, not the names, decides which object each
 * field gets. Two of the children are nested custom panels, CashSuccessPanel and ArrowEndPopup,
 * which have their own child bindings.
 */
using UnityEngine;

public class GameEndPanel : UiComponent
{
    public UiController win_lose;
    public UiController switchgift;
    public AnimBase bg_parent;
    public UiImage fail_light;
    public UiButton btn_restart;
    public AnimBase bg_parent_title;
    public TextLabel lab_lose_des;
    public CashSuccessPanel com_ch;
    public UiComponent wheel;
    public RichTextBase text_award;
    public UiComponent top_money;
    public UiButton btn_gold;
    public TextLabel tips_text;
    public UiGroup top_group;
    public UiButton btn_mult;
    public UiButton btn_claim;
    public RichTextBase text_award_2;
    public RichTextBase text_award_3;
    public ArrowEndPopup com_arrow_end;
    public UiTransition FirstTransition;
    public UiTransition SecondTransition;
    
	public const string URL = "ui://8sjqw0q3sebxk";

	public static GameEndPanel CreateInstance()
    {
        return (GameEndPanel)ObjectFactory.CreateObject("GameResult_08", "com_end");
    }

    public GameEndPanel()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        win_lose = GetControllerAt(0);
        switchgift = GetControllerAt(1);
        // Indexes 1 to 3, 7, 9 to 11, 13, 15 and 19 have no field. Inserting or removing any child
        // shifts every lookup after it.
        bg_parent = (AnimBase)GetChildAt(0);
        fail_light = (UiImage)GetChildAt(4);
        btn_restart = (UiButton)GetChildAt(5);
        bg_parent_title = (AnimBase)GetChildAt(6);
        lab_lose_des = (TextLabel)GetChildAt(8);
        // com_ch and com_arrow_end are cast to custom types, so those children have to be created
        // as CashSuccessPanel and ArrowEndPopup, the URLs that ResultUiBinder registers.
        com_ch = (CashSuccessPanel)GetChildAt(12);
        // wheel and top_money are typed only as UiComponent, so any component at index 14 or 17
        // passes these casts.
        wheel = (UiComponent)GetChildAt(14);
        text_award = (RichTextBase)GetChildAt(16);
        top_money = (UiComponent)GetChildAt(17);
        btn_gold = (UiButton)GetChildAt(18);
        tips_text = (TextLabel)GetChildAt(20);
        top_group = (UiGroup)GetChildAt(21);
        btn_mult = (UiButton)GetChildAt(22);
        btn_claim = (UiButton)GetChildAt(23);
        text_award_2 = (RichTextBase)GetChildAt(24);
        text_award_3 = (RichTextBase)GetChildAt(25);
        com_arrow_end = (ArrowEndPopup)GetChildAt(26);
        FirstTransition = GetTransitionAt(0);
        SecondTransition = GetTransitionAt(1);
    }
	public static GameEndPanel CreateFromKeysA() {
		return (GameEndPanel)ObjectFactory.CreateObject("qPSqELYs7znyYOxyYtRQ1QGrrZ+W4BpaXX/fGcyZ6Cs=", "VAXb/3yIIksq3vGd1Ow5JWKBrjbvTADH2U+yN0zWbVg=");
	}

	public static GameEndPanel CreateFromKeysB() {
		return (GameEndPanel)ObjectFactory.CreateObject("wR5c+FFYeIhidLfvfIVxRbq2S+uyOwcFFCUs1er+VHE=", "mCYTzdwsECg1rYzXSNhcykHxkh8ibcSGFlfkLCyinmQ=");
	}
}
