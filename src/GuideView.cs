using UnityEngine;

/// <summary>
/// Component made from the ZM_Novice_21 package's com_guide item; after base XML setup it binds a
/// button and an animation holder by child index.
/// </summary>
public class GuideView : UiComponent
{
	public UiButton btn_new_start;
	public AnimBase finger_parent;

	public const string URL = "ui://x5rcjydgs80p0";

	public static GuideView CreateInstance()
	{
		return (GuideView)ObjectFactory.CreateObject("ZM_Novice_21", "com_guide");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Child 0 is skipped; binding starts at index 1.
		btn_new_start = (UiButton)GetChildAt(1);
		finger_parent = (AnimBase)GetChildAt(2);
	}
}
