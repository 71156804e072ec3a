/*
 * Panel offering three ChooseItemButton choices plus gold, description and close controls.
 * ConstructFromXML caches them by child index, and static factories create the panel through
 * ObjectFactory.
 */
using UnityEngine;
using DG.Tweening;

public class ChatChoosePanel : UiComponent
{
	public ChooseItemButton ChooseButton0;
	public ChooseItemButton ChooseButton1;
	public ChooseItemButton ChooseButton2;
	public UiButton btn_gold;
	public TextLabel text_describe;
	public UiButton btn_close;
	public const string URL = "ui://tksc66j2cv0e6";

	public static ChatChoosePanel CreateSecondary()
	{
		return (ChatChoosePanel)ObjectFactory.CreateObject("RpZkR1x4TwrM4NZulAQ4v/yWBgy4K2xXA3BhQiHNl0Q=", "PgXQcx66AvF8Fyp/8pDpXM5+eb7wsl8aKQxE7BcN6f8=");
	}

	public static ChatChoosePanel CreateInstance()
	{
		return (ChatChoosePanel)ObjectFactory.CreateObject("LG_AIchat","com_chatChoose");
	}
	
	public static ChatChoosePanel CreateTertiary()
	{
		return (ChatChoosePanel)ObjectFactory.CreateObject("ki+ONMWgQZQVkKAB7WRzhgRzolTYU4ymtUkSdhbZbi0=", "KjZgYFsoCd03Ktohvhg7p9BlEplGq3A+o+h+e47Lfjw=");
	}
	
	public ChatChoosePanel()
	{
	}

	/// <summary>
	/// Children 1 to 3 are the three choice buttons in order, child 4 is btn_gold, child 6 is the
	/// description text and child 7 is btn_close. Children 0 and 5 are not cached. Each cast throws
	/// if the package puts another type at that index.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		ChooseButton0 = (ChooseItemButton)GetChildAt(1);
		ChooseButton1 = (ChooseItemButton)GetChildAt(2);
		ChooseButton2 = (ChooseItemButton)GetChildAt(3);
		btn_gold = (UiButton)GetChildAt(4);
		text_describe = (TextLabel)GetChildAt(6);
		btn_close = (UiButton)GetChildAt(7);
	}
}
