using UnityEngine;

/// <summary>
/// Component made from the ZM_Petty package's com_lastName item; after base XML setup, child 2 is
/// bound as an input field.
/// </summary>
public class LastNamePanel : UiComponent
{
	public InputField enter_last_name;

	public const string URL = "ui://e9w4rbkqkbzo9";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 and 1 get no field.
		enter_last_name = (InputField)GetChildAt(2);
	}

	public static LastNamePanel CreateInstance()
	{
		return (LastNamePanel)ObjectFactory.CreateObject("ZM_Petty", "com_lastName");
	}
}
