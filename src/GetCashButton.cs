using UnityEngine;

/// <summary>
/// Button made from the "tixian" btn_getcash item. It binds no controller, only the image at child
/// index 3.
/// </summary>
public class GetCashButton : UiButton
{
	public UiImage img_saveingpot;
	public const string URL = "ui://md8tkwlzupx71u";

	public static GetCashButton CreateInstance()
	{
		return (GetCashButton)ObjectFactory.CreateObject("tixian", "btn_getcash");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 through 2 get no field, and the cast throws if child 3 is not a UiImage.
		img_saveingpot = (UiImage)GetChildAt(3);
	}
}
