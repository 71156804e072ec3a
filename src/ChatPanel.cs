/*
 * Main chat screen. It caches two controllers (type and have_free), a message list, an input
 * field, send, photo and video buttons, a name text, a gold button, a top head button, a group and
 * a close button, all by index after base setup. CreateInstance uses "LG_AIchat" item "com_chat",
 * and four numbered factories pass other identifier pairs.
 */
using UnityEngine;
using DG.Tweening;

public class ChatPanel : UiComponent
{
	public UiController type;
	public UiController have_free;
	public UiList list_;
	public InputField input_message;
	public SendButton btn_send;
	public UiButton btn_photo;
	public UiButton btn_video;
	public TextLabel text_name;
	public UiButton btn_gold;
	public TopHeadButton btn_tophead;
	public UiGroup group_;
	public UiButton btn_close;
	public const string URL = "ui://tksc66j2cv0ea";

	public static ChatPanel CreateInstance()
	{
		return (ChatPanel)ObjectFactory.CreateObject("LG_AIchat","com_chat");
	}

	public ChatPanel()
	{
	}

	public static ChatPanel CreateSecondary()
	{
		return (ChatPanel)ObjectFactory.CreateObject("lg1/bAhMqaNliwYs3Gwve0l/c0pnmPFpY4VKSjqZaQ8=", "zBJtsRpCQf30cNjZIswhAu7BSV9C7Dv+HBYJggFeacw=");
	}
	
	public static ChatPanel CreateTertiary()
	{
		return (ChatPanel)ObjectFactory.CreateObject("DovU/t2XOWYtWJNhFyXwT90M+LetAS1DHi5ff4mM0X0=", "G1Gu/hfG9vy9MAhpJgg1F/7Qwb2LgQMNXpHgrzi53KA=");
	}
	
	public static ChatPanel CreateQuaternary()
	{
		return (ChatPanel)ObjectFactory.CreateObject("KZDgC1OKqHMfH21kEsiMBhIbkdPLMJJw7hX3yb3oe9Y=", "VpJcg7podytIxQO2BL6arkpKnhQ+ZSn5/m8dPZLetTY=");
	}
	
	public static ChatPanel CreateQuinary()
	{
		return (ChatPanel)ObjectFactory.CreateObject("FUbFd/E3Fhb8+X34wxwV+UiAucoU8plOoKCG5kfDBFM=", "Z+MQwm+fDZmrpo6HhRSadMq18Dgj1XIirHfWULAvzzg=");
	}

	/// <summary>
	/// Controllers 0 and 1 are type and have_free. Cached children run from 6 to 16 with only 11
	/// skipped, so children 0 to 5 and 11 are not cached. list_ is child 6 and btn_close is child
	/// 16. Child 8 must be a SendButton and child 14 a TopHeadButton, or those casts throw.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		type = GetControllerAt(0);
		have_free = GetControllerAt(1);
		list_ = (UiList)GetChildAt(6);
		input_message = (InputField)GetChildAt(7);
		btn_send = (SendButton)GetChildAt(8);
		btn_photo = (UiButton)GetChildAt(9);
		btn_video = (UiButton)GetChildAt(10);
		text_name = (TextLabel)GetChildAt(12);
		btn_gold = (UiButton)GetChildAt(13);
		btn_tophead = (TopHeadButton)GetChildAt(14);
		group_ = (UiGroup)GetChildAt(15);
		btn_close = (UiButton)GetChildAt(16);
	}
}
