/*
 * Button made from ZM_H5_15's btn_icon item; it binds one controller, one image and one transition
 * by index after the base XML setup.
 */
using UnityEngine;

public class FlyIconButton : UiButton
{
	public UiController cont_state;
	public UiImage pb_time;
	public UiTransition fx_ready;

	public const string URL = "ui://ldxlghf7d3a97";

	public static FlyIconButton CreateInstance()
	{
		return (FlyIconButton)ObjectFactory.CreateObject("ZM_H5_15", "btn_icon");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		cont_state = GetControllerAt(0);
		// Children, controllers and transitions are indexed separately, so index 0 is used twice
		// here; children 0 and 1 get no field, and child 2 must be a UiImage or the cast throws.
		pb_time = (UiImage)GetChildAt(2);
		fx_ready = GetTransitionAt(0);
	}
}
