using UnityEngine;

/// <summary>
/// Button made from the "tixian" package's btn_pay item. After base XML setup it binds one
/// controller, then children 1 through 4 in order as two text labels and two images.
/// </summary>
public class PayButton : UiButton
{
	public UiController show_cd;
	public TextLabel text_cd;
	public TextLabel watch;
	public UiImage ad_icon;
	public UiImage img_saveingpot;

	public const string URL = "ui://md8tkwlzheqb2k";

	public static PayButton CreateInstance()
	{
		return (PayButton)ObjectFactory.CreateObject("tixian", "btn_pay");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		show_cd = GetControllerAt(0);
		// Child 0 is skipped, and every cast throws if its child has another type.
		text_cd = (TextLabel)GetChildAt(1);
		watch = (TextLabel)GetChildAt(2);
		ad_icon = (UiImage)GetChildAt(3);
		img_saveingpot = (UiImage)GetChildAt(4);
	}
}
