/*
 * Button subclass made from the "tixian" package's btn_edit item; it keeps its first controller in
 * state once base XML setup finishes.
 */
using UnityEngine;

public class EditButton : UiButton
{
	public UiController state;

	public const string URL = "ui://md8tkwlzdeiw1s";

	public static EditButton CreateInstance()
	{
		return (EditButton)ObjectFactory.CreateObject("tixian", "btn_edit");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		state = GetControllerAt(0);
	}
}
