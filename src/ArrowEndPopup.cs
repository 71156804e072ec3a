/*
 * End popup from GameResult_08 with a title and three buttons. ResultUiBinder registers its URL
 * constant, it has one named and three keyed factories, and ConstructFromXML binds the fields by
 * child index.
 */
using UnityEngine;

public class ArrowEndPopup : UiComponent
{
    public TextLabel title;
    public UiButton btn_watchAd;
    public UiButton btn_restart;
    public UiButton btn_back;

    public const string URL = "ui://8sjqw0q3rsd42f";

    public static ArrowEndPopup CreateInstance()
    {
        return (ArrowEndPopup)ObjectFactory.CreateObject("GameResult_08", "com_arrow_end");
    }

    public static ArrowEndPopup CreateFromKeysA() {
		return (ArrowEndPopup)ObjectFactory.CreateObject("n8Xk3uRO7wUdC1L7xDRlbzfP3u3eHR3BqzQgZGvtDu8=", "qN3JlKfrWKsm2WxE+rkb1CIYpRC7+IaCpyIzsC2LmTA=");
	}

	public static ArrowEndPopup CreateFromKeysB() {
		return (ArrowEndPopup)ObjectFactory.CreateObject("P+amR4Te63LrIUcy8j34dtz46Pncigeev/sBDNcEvac=", "bQ5fFCjs88rtiY9CaVmMyj35Ft6KT0203wiHiN3fmuY=");
	}

	public ArrowEndPopup()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        title = (TextLabel)GetChildAt(2);
        // Children 3 to 6 get no field, so the buttons sit at 7, 8 and 9. Any child added before
        // them shifts all three lookups.
        btn_watchAd = (UiButton)GetChildAt(7);
        btn_restart = (UiButton)GetChildAt(8);
        btn_back = (UiButton)GetChildAt(9);
    }

	public static ArrowEndPopup CreateFromKeysC() {
		return (ArrowEndPopup)ObjectFactory.CreateObject("Y1LmatHHS3YzxwSw2cfxGEtCUkf+M69XRu2FuKh9mz8=", "O0eWZjRpUVBZmYgxgdHNW0GX4UlH6f4wo48j5EKTzbY=");
	}
}
