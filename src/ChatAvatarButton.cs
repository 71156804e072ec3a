/*
 * Avatar button that caches child 1 as an ImageLoader after UiButton's own setup. Its factories
 * create it from the "LG_AIchat" item "chat_head" or from another identifier pair.
 */
using UnityEngine;
using DG.Tweening;

public class ChatAvatarButton : UiButton
{
	public ImageLoader load_avatar;
	public const string URL = "ui://tksc66j2ljeg29";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		load_avatar = (ImageLoader)GetChildAt(1);
	}

	public static ChatAvatarButton CreateSecondary()
	{
		return (ChatAvatarButton)ObjectFactory.CreateObject("K8aep461TyBmH2lcQaoP5/VFedKHWDOnEFjzlbUa4no=", "PKLgi65ENu79iXubbqormwFUAryK7MXTk/eWNcG6akw=");
	}

	public ChatAvatarButton()
	{
	}

	public static ChatAvatarButton CreateInstance()
	{
		return (ChatAvatarButton)ObjectFactory.CreateObject("LG_AIchat","chat_head");
	}
}
