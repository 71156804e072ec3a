/*
 * Egg button, derived from UiButton, from the Egg_20 package. ConstructFromXML binds one
 * controller and four children, and EggRewardPanel holds four of these items.
 */
using UnityEngine;

public class EggItem : UiButton
{
	public UiController egg_state;
	public UiImage egg;
	public AnimBase anim_bg1;
	public AnimBase anim_bg;
	public TextLabel text_num;

    public const string URL = "ui://p75o33vzl7wr2";

    public static EggItem CreateInstance()
    {
        return (EggItem)ObjectFactory.CreateObject("Egg_20", "com_egg_item");
    }

	public static EggItem CreateFromKeysA() {
		return (EggItem)ObjectFactory.CreateObject("ZBcZ0HEvnowCpxwCr+bRamtwKB+4JvPzX/KDbYRaw44=", "y2cOxZ5TpjcmVz8Hx8NN5VXb7zZ51yQ+IyZxfqswB6g=");
	}

	public EggItem()
    {
    }

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		// Controllers are indexed apart from children. Children 0 and 4 get no field.
		egg_state = GetControllerAt(0);
		egg = (UiImage)GetChildAt(1);
		anim_bg1 = (AnimBase)GetChildAt(2);
		anim_bg = (AnimBase)GetChildAt(3);
		text_num = (TextLabel)GetChildAt(5);
	}
}
