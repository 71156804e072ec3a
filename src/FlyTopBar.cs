/*
 * Component made from ZM_H5_15's com_top item; after base XML setup it binds two text labels, a
 * progress bar and a group, all by child index.
 */
using UnityEngine;

public class FlyTopBar : UiComponent
{
	public TextLabel text_num;
	public TextLabel text_more;
	public ProgressBar pb_num;
	public UiGroup conect;

	public const string URL = "ui://ldxlghf7d3a95";

	public static FlyTopBar CreateInstance()
	{
		return (FlyTopBar)ObjectFactory.CreateObject("ZM_H5_15", "com_top");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Children 0, 1 and 5 are skipped. Each cast throws InvalidCastException if the child at
		// that index has another type.
		text_num = (TextLabel)GetChildAt(2);
		text_more = (TextLabel)GetChildAt(3);
		pb_num = (ProgressBar)GetChildAt(4);
		conect = (UiGroup)GetChildAt(6);
	}
}
