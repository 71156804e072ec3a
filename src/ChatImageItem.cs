/*
 * Chat list entry for an image, of which only the unlock button is cached. It offers
 * CreateInstance plus four numbered factories that differ only in the identifier pair passed to
 * ObjectFactory.
 */
using UnityEngine;
using DG.Tweening;

public class ChatImageItem : UiComponent
{
	public UiButton btn_unlock;
	public const string URL = "ui://tksc66j2cv0ee";

	public ChatImageItem()
	{
	}

	/// <summary>
	/// Only child 8 is looked up, and children 0 to 7 are left as the base class built them. Adding
	/// or removing any of those children moves btn_unlock to another index.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		btn_unlock = (UiButton)GetChildAt(8);
	}

	public static ChatImageItem CreateInstance()
	{
		return (ChatImageItem)ObjectFactory.CreateObject("LG_AIchat","item_chatImage");
	}

	public static ChatImageItem CreateSecondary()
	{
		return (ChatImageItem)ObjectFactory.CreateObject("zGWDeaOUmpz4uHTVqAboAlSSHzqJDBpCcHVmBmFMcGs=", "ufspNECGXsCsuaMj1Ro0uZYVGsykwPW/S0AJLS6UO6w=");
	}
	
	public static ChatImageItem CreateTertiary()
	{
		return (ChatImageItem)ObjectFactory.CreateObject("ev+8Ad3C8zh8XnVbD9n1uh4Ws4ejiSL8gsVTlHSB36k=", "9YtgUiWEebrPL7R69prD/wFVR1ac20nw3L9+GG5ew/o=");
	}
	
	public static ChatImageItem CreateQuaternary()
	{
		return (ChatImageItem)ObjectFactory.CreateObject("UnIboVa30I335QyCxuEUlSzIQhDzjH04i9viahmR+5I=", "d73S4zgxXTWxl/mUlr5bw140lojCvYHF9OMVetRmdGU=");
	}
	
	public static ChatImageItem CreateQuinary()
	{
		return (ChatImageItem)ObjectFactory.CreateObject("CBys3LPCzTRfjdBp921VQKxwSzKkx/kGaun/fDCRGH0=", "99vM/ojc4lNMl0QyJFZU07PtgSTweaNAIqVyycJRBM0=");
	}
}
