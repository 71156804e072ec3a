/*
 * Header button used by ChatPanel, with a type controller at index 0 and an ImageLoader at child
 * 1. It is built from "LG_AIchat" item "btn_tophead" and has no numbered factories.
 */
using UnityEngine;
using DG.Tweening;

public class TopHeadButton : UiButton
{
	public UiController type;
	public ImageLoader top_head;
	public const string URL = "ui://tksc66j210evn2q";

	public static TopHeadButton CreateInstance()
	{
		return (TopHeadButton)ObjectFactory.CreateObject("LG_AIchat","btn_tophead");
	}

	public TopHeadButton()
	{
	}
	
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		type = GetControllerAt(0);
		top_head = (ImageLoader)GetChildAt(1);
	}
}
