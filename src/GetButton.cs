using UnityEngine;

/// <summary>
/// Button made from the "tixian" package's btn_get item. It holds its first controller and an image
/// taken from child 2.
/// </summary>
public class GetButton : UiButton
{
	public UiController state;
	public UiImage img_saveingpot;

	public const string URL = "ui://md8tkwlzcphly";

	public static GetButton CreateInstance()
	{
		return (GetButton)ObjectFactory.CreateObject("tixian", "btn_get");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		state = GetControllerAt(0);
		// Children 0 and 1 are left unbound.
		img_saveingpot = (UiImage)GetChildAt(2);
	}
}
