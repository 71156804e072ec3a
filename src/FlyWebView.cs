/*
 * Component made from ZM_H5_15's com_webview item that binds seven of its children to typed fields
 * after base XML setup. Two of those fields use other Fly classes, so the view's layout depends on
 * FlyTopBar and FlyIconButton.
 */
using UnityEngine;

public class FlyWebView : UiComponent
{
	public UiComponent com_fly;
	public AnimBase fly_area;
	public UiImage top_bg;
	public UiButton btn_close;
	public FlyTopBar com_top;
	public FlyIconButton btn_icon;
	public UiButton btn_out;

	public const string URL = "ui://ldxlghf7j4a20";

	public static FlyWebView CreateInstance()
	{
		return (FlyWebView)ObjectFactory.CreateObject("ZM_H5_15", "com_webview");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		com_fly = (UiComponent)GetChildAt(0);
		// Child 1 is not bound to any field.
		fly_area = (AnimBase)GetChildAt(2);
		top_bg = (UiImage)GetChildAt(3);
		btn_close = (UiButton)GetChildAt(4);
		// These two casts succeed only if the children were created as FlyTopBar and FlyIconButton
		// instances.
		com_top = (FlyTopBar)GetChildAt(5);
		btn_icon = (FlyIconButton)GetChildAt(6);
		btn_out = (UiButton)GetChildAt(7);
	}
}
