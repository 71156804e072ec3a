/*
 * Button used by ChatNumberPanel that caches two controllers, two labels and an image.
 * CreateInstance and three numbered factories build it through ObjectFactory.
 */
using UnityEngine;
using DG.Tweening;

public class WatchAdButton : UiButton
{
	public UiController buy_state;
	public UiController can_buy;
	public TextLabel btn_text;
	public TextLabel watch;
	public UiImage img_saveingpot;
	public const string URL = "ui://tksc66j210evn2o";

	public static WatchAdButton CreateInstance()
	{
		return (WatchAdButton)ObjectFactory.CreateObject("LG_AIchat","btn_watchAd");
	}

	/// <summary>
	/// Each numbered factory passes its own identifier pair, and each cast throws if ObjectFactory
	/// returns another type.
	/// </summary>
	public static WatchAdButton CreateSecondary()
	{
		return (WatchAdButton)ObjectFactory.CreateObject("cgdqqRiTQrtavr5dn/xycNkLIt9/ZrUdvVPv9RJ4A+c=", "VzK2YjThCR0fMTrufhbFOqXxEuR++/AMUk3rxKNNqeE=");
	}
	
	public WatchAdButton()
	{
	}
	
	public static WatchAdButton CreateTertiary()
	{
		return (WatchAdButton)ObjectFactory.CreateObject("/Ah6KKUJNMYgyOJrF6XkGj+xEmi8KaQTMztVFnHCQ94=", "wruvc8shPfWLT7/fNmGCA+azEPxOgJbTY2f0arQeVF4=");
	}

	/// <summary>
	/// buy_state and can_buy are controllers 0 and 1. Children 2, 3 and 4 are btn_text, watch and
	/// img_saveingpot, in that order, and children 0 and 1 are not cached.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		buy_state = GetControllerAt(0);
		can_buy = GetControllerAt(1);
		btn_text = (TextLabel)GetChildAt(2);
		watch = (TextLabel)GetChildAt(3);
		img_saveingpot = (UiImage)GetChildAt(4);
	}
	
	public static WatchAdButton CreateQuaternary()
	{
		return (WatchAdButton)ObjectFactory.CreateObject("BKhc9XFPHXMc3W1pxNzSuVEwvrFHj0Il3A9jLdNBbfs=", "YVoyuSYOdGTziDKiKGmeiiKxYu2VrD10ZTYYYuvvoNo=");
	}
}
