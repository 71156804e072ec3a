/*
 * Right-side chat text entry with content text and a ChatAvatarButton. Unlike the left entry, it
 * has no controller or transition field.
 */
using UnityEngine;
using DG.Tweening;

public class ChatTextRightItem : UiComponent
{
	public TextLabel text_content;
	public ChatAvatarButton btn_head;
	public const string URL = "ui://tksc66j2cv0eg";

	public static ChatTextRightItem CreateInstance()
	{
		return (ChatTextRightItem)ObjectFactory.CreateObject("LG_AIchat","item_chatText_right");
	}

	public ChatTextRightItem()
	{
	}
	
	public static ChatTextRightItem CreateSecondary()
	{
		return (ChatTextRightItem)ObjectFactory.CreateObject("8ZMoMnNhhbLs0b6TCkrqMsy8Lc1Le4MMII31tSde8wk=", "oQAiptcMErmnuPE6oMMRES2oFlenGmB1DxsR5WzQio4=");
	}

	/// <summary>
	/// Children 4 and 5 are the text and the avatar button. Child 5 is cast to ChatAvatarButton and
	/// throws if it is built as another type.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		text_content = (TextLabel)GetChildAt(4);
		btn_head = (ChatAvatarButton)GetChildAt(5);
	}

	public static ChatTextRightItem CreateTertiary()
	{
		return (ChatTextRightItem)ObjectFactory.CreateObject("tPEKKERbwKp0JZKKSWxdfOSHf0ecYoegrZa7+ixN1i4=", "Ylvr0Qfp6ExWrDL0zerFr7Roh0gKR0JSaWl7rZ/FfSc=");
	}
}
