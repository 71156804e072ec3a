/*
 * Button subclass made from the "tixian" package's btn_confirm item; after the base XML setup
 * runs, its first controller is held in state.
 */
using UnityEngine;

public class ConfirmButton : UiButton
{
	public UiController state;

	public const string URL = "ui://md8tkwlzlsax1y";

	public static ConfirmButton CreateInstance()
	{
		return (ConfirmButton)ObjectFactory.CreateObject("tixian", "btn_confirm");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		state = GetControllerAt(0);
	}
}
