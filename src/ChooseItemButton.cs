/*
 * One choice button for ChatChoosePanel, with state and index controllers and an image named red.
 */
using UnityEngine;
using DG.Tweening;

public class ChooseItemButton : UiButton
{
	public UiController state;
	public UiController index;
	public UiImage red;
	public const string URL = "ui://tksc66j2cv0e7";

	/// <summary>
	/// Controllers 0 and 1 are state and index. The image is child 10, so children 0 to 9 are left
	/// uncached.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		state = GetControllerAt(0);
		index = GetControllerAt(1);
		red = (UiImage)GetChildAt(10);
	}

	public static ChooseItemButton CreateInstance()
	{
		return (ChooseItemButton)ObjectFactory.CreateObject("LG_AIchat","btn_chooseItem");
	}

	public static ChooseItemButton CreateSecondary()
	{
		return (ChooseItemButton)ObjectFactory.CreateObject("J8FcCvZT83ZuHM/XqJUYhWFglZrzZsvMsBUA49bQRMs=", "iisx+4vnEp0gVrfVYMhTmacKi3D5i6rA9Y9a4FIQn54=");
	}
	
	public ChooseItemButton()
	{
	}
}
