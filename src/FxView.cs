using UnityEngine;

/// <summary>
/// Component made from the ZM_Fx_502 package's com_FX item; after base XML setup, its child at
/// index 0 is kept as an animation.
/// </summary>
public class FxView : UiComponent
{
	public AnimBase fx_Inis;

	public const string URL = "ui://wjt0ioiopqqv0";

	public static FxView CreateInstance()
	{
		return (FxView)ObjectFactory.CreateObject("ZM_Fx_502", "com_FX");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		fx_Inis = (AnimBase)GetChildAt(0);
	}
}
