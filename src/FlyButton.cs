/*
 * Button made from the ZM_H5_15 package's btn_fly item; once base XML setup is done, it stores its
 * first two transitions for callers to play.
 */
using UnityEngine;

public class FlyButton : UiButton
{
	public UiTransition FlyInTransition;
	public UiTransition FlyOutTransition;

	public const string URL = "ui://ldxlghf7j4a21";

	public static FlyButton CreateInstance()
	{
		return (FlyButton)ObjectFactory.CreateObject("ZM_H5_15", "btn_fly");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Transitions are read by position, so index 0 becomes the fly-in transition and index 1
		// the fly-out one.
		FlyInTransition = GetTransitionAt(0);
		FlyOutTransition = GetTransitionAt(1);
	}
}
