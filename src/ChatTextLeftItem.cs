/*
 * Left-side chat text entry with a type controller, content text, a head image and a show
 * transition.
 */
using UnityEngine;
using DG.Tweening;

public class ChatTextLeftItem : UiComponent
{
	public UiController type;
	public TextLabel text_content;
	public ImageLoader head;
	public UiTransition ShowTransition;
	public const string URL = "ui://tksc66j2cv0eb";

	public ChatTextLeftItem()
	{
	}

	public static ChatTextLeftItem CreateInstance()
	{
		return (ChatTextLeftItem)ObjectFactory.CreateObject("LG_AIchat","item_chatText_left");
	}
	
	/// <summary>
	/// Children 5 and 6 hold the text and the head image, and children 0 to 4 are not cached.
	/// Transition 0 is kept as ShowTransition.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		type = GetControllerAt(0);
		text_content = (TextLabel)GetChildAt(5);
		head = (ImageLoader)GetChildAt(6);
		ShowTransition = GetTransitionAt(0);
	}

	public static ChatTextLeftItem CreateSecondary()
	{
		return (ChatTextLeftItem)ObjectFactory.CreateObject("oc2AHwzk+nPQujwM71Uc4mFLI5OpHLJStC3YnBy1XiQ=", "MgtBR/q1WY9rd6lRzAJBBt2JqxM5/z+FGi1q3gteVhs=");
	}
}
