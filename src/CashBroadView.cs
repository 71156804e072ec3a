/*
 * Component with one rich text child and two transitions, built from GameResult_08 or by a keyed
 * factory. CashSuccessPanel nests it as its broad field.
 */
using UnityEngine;

public class CashBroadView : UiComponent
{
    public RichTextBase cast_text;
    public UiTransition FirstTransition;
    public UiTransition SecondTransition;
    
	public const string URL = "ui://8sjqw0q3cgqgm";

	public static CashBroadView CreateInstance()
	{
        return (CashBroadView)ObjectFactory.CreateObject("GameResult_08", "cash_broad");
    }

    public CashBroadView()
    {
    }
	public static CashBroadView CreateFromKeysA() {
		return (CashBroadView)ObjectFactory.CreateObject("k9LC0QxGxMWNJBsYmWidbjqtkC4LpWjD1y8o842p11Y=", "UyLWl7jck3+5YsBADNXnI9iMZIVgwCTtav753B7QN+Q=");
	}
	public static CashBroadView CreateFromKeysB() {
		return (CashBroadView)ObjectFactory.CreateObject("xcV2kQa1XhoRdankKLYCSAQaAEVR9ZL+6Cy547Zg6Co=", "3PNGD3CR0tcGak5LeglBR/eUGbY3nvrPM3ep2ft7Y7A=");
	}
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		cast_text = (RichTextBase)GetChildAt(0);
		// Transitions come from their own list, indexed apart from children and taken without a
		// cast, so only their order matters here.
		FirstTransition = GetTransitionAt(0);
		SecondTransition = GetTransitionAt(1);
	}
}
