/*
 * Reward panel from Egg_20 holding four EggItem slots, a close button, a gold button, two claim
 * buttons and a group, all bound by child index in ConstructFromXML.
 */
using UnityEngine;

public class EggRewardPanel : UiComponent
{
	public EggItem egg_item0;
	public EggItem egg_item1;
	public EggItem egg_item2;
	public EggItem egg_item3;
	public UiButton btn_close;
	public UiButton com_gold;
	public UiButton btn_claim_mult;
	public UiButton btn_claim;
	public UiGroup group_cliam;

	public const string URL = "ui://p75o33vzl7wr0";

	public static EggRewardPanel CreateInstance()
	{
        return (EggRewardPanel)ObjectFactory.CreateObject("Egg_20", "com_egg");
    }

    public EggRewardPanel()
    {
    }

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		// The four eggs have to be children 1 to 4 in this order. Each cast needs the EggItem
		// mapping from EggBinder.
		egg_item0 = (EggItem)GetChildAt(1);
		egg_item1 = (EggItem)GetChildAt(2);
		egg_item2 = (EggItem)GetChildAt(3);
		egg_item3 = (EggItem)GetChildAt(4);
		btn_close = (UiButton)GetChildAt(5);
		com_gold = (UiButton)GetChildAt(6);
		btn_claim_mult = (UiButton)GetChildAt(7);
		btn_claim = (UiButton)GetChildAt(8);
		group_cliam = (UiGroup)GetChildAt(9);
	}
}
