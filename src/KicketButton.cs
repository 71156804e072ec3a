using UnityEngine;

/// <summary>
/// Button made from the "tixian" package's btn_kicket item; its first controller is kept in state
/// once base XML setup runs.
/// </summary>
public class KicketButton : UiButton
{
	public UiController state;
	public const string URL = "ui://md8tkwlztivmef";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		state = GetControllerAt(0);
	}

	public static KicketButton CreateInstance()
	{
		return (KicketButton)ObjectFactory.CreateObject("tixian", "btn_kicket");
	}
}
