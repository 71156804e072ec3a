/*
 * Panel with a type controller, a close button, title, coin and ad texts, a WatchAdButton and a
 * coin button, all cached after base setup. CreateInstance builds it from "LG_AIchat" item
 * "com_ChatNumber", and four numbered factories use other identifier pairs.
 */
using UnityEngine;
using DG.Tweening;

public class ChatNumberPanel : UiComponent
{
	public UiController type;
	public UiButton btn_close;
	public TextLabel title1;
	public TextLabel text_coins;
	public TextLabel text_ads;
	public WatchAdButton btn_watch;
	public UiButton btn_coins;
	public const string URL = "ui://tksc66j2ljeg2b";

	/// <summary>
	/// Controller 0 is cached as type. Children 1, 2, 4, 5, 6 and 8 are cached, and children 0, 3
	/// and 7 are skipped. Child 6 is cast to WatchAdButton, so the cast throws if that child is
	/// built as another type.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		type = GetControllerAt(0);
		btn_close = (UiButton)GetChildAt(1);
		title1 = (TextLabel)GetChildAt(2);
		text_coins = (TextLabel)GetChildAt(4);
		text_ads = (TextLabel)GetChildAt(5);
		btn_watch = (WatchAdButton)GetChildAt(6);
		btn_coins = (UiButton)GetChildAt(8);
	}

	public static ChatNumberPanel CreateSecondary()
	{
		return (ChatNumberPanel)ObjectFactory.CreateObject("0ASGRwyYg6E5ljuXksRvnTgXhRPrUsFjU1HQUa4THTY=", "J4N4aJ1qqkXuVs/nuffDkqSkOp2JL099QiPzu8cx8iU=");
	}
	
	public ChatNumberPanel()
	{
	}
	
	public static ChatNumberPanel CreateTertiary()
	{
		return (ChatNumberPanel)ObjectFactory.CreateObject("BXAOSwf/zWxAJJSC2qpbjT2tCtmArPc0+iV6du99vGQ=", "qm6zh7RGnaRsMEkLuvtoeZgtioTnTPhYeNpR4oVWfcI=");
	}
	
	public static ChatNumberPanel CreateQuaternary()
	{
		return (ChatNumberPanel)ObjectFactory.CreateObject("HK15auidDWqlsMfV53/FIbxyqY1Pa6ye/0tBhKK+OjU=", "LoKOwsU5AOFuIybNdEyLV/LjVbgz3XSxAdtqnFuJyOY=");
	}

	public static ChatNumberPanel CreateInstance()
	{
		return (ChatNumberPanel)ObjectFactory.CreateObject("LG_AIchat","com_ChatNumber");
	}
	
	public static ChatNumberPanel CreateQuinary()
	{
		return (ChatNumberPanel)ObjectFactory.CreateObject("kaZk8QJcg3LIHytE3imzv+mRv2iBAlAN3MDpzmOF5Fs=", "P1fipidm8IbSRWq+SWwjsbfdcfgIfvSPVVcUQXK0D0M=");
	}
}
