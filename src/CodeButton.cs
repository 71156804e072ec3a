/*
 * Button subclass made from the "tixian" package's btn_code item; after the base XML setup it
 * keeps its first controller in the type field.
 */
using UnityEngine;

public class CodeButton : UiButton
{
	public UiController type;

	public const string URL = "ui://md8tkwlztivmeg";

	public static CodeButton CreateInstance()
	{
		return (CodeButton)ObjectFactory.CreateObject("tixian", "btn_code");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		type = GetControllerAt(0);
	}
}
