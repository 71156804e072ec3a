using UnityEngine;

/// <summary>
/// Component made from the ZM_Img_02 package's com_loadingBg item. After base XML setup it binds
/// its first three children, in order, to two images and an animation holder.
/// </summary>
public class LoadingBackground : UiComponent
{
	public UiImage Background;
	public UiImage img_icon;
	public AnimBase bg_parent;

	public const string URL = "ui://g8449vzzopwg0";

	public static LoadingBackground CreateInstance()
	{
		return (LoadingBackground)ObjectFactory.CreateObject("ZM_Img_02", "com_loadingBg");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Any child at one of these indexes that has another type makes its cast throw.
		Background = (UiImage)GetChildAt(0);
		img_icon = (UiImage)GetChildAt(1);
		bg_parent = (AnimBase)GetChildAt(2);
	}
}
