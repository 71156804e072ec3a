/*
 * Switch button from Arrow_Theme whose only bound member is a state controller. ThemePanel holds
 * four of them, and ThemeBinder maps its URL to this class. It has one named and three keyed
 * factories.
 */
using UnityEngine;

public class ThemeSwitchButton : UiButton
{
    public UiController state;

    public const string URL = "ui://nie197ferto36";

    public static ThemeSwitchButton CreateInstance()
    {
        return (ThemeSwitchButton)ObjectFactory.CreateObject("Arrow_Theme", "btn_switch");
    }

    public static ThemeSwitchButton CreateFromKeysA() {
		return (ThemeSwitchButton)ObjectFactory.CreateObject("IrfmGSWLZe0QQYAJ9gIqHty9FIEktnLvltzZRZjfJ5s=", "+G8wsdOoHeJfQO9Hx4pFn4t3I9Cr5Q5rRfaCSLEfVDA=");
	}

	public static ThemeSwitchButton CreateFromKeysB() {
		return (ThemeSwitchButton)ObjectFactory.CreateObject("/NT4SW6fjUGthNizHkQ+B2Ab8PXcaJhVk9ieAIFGUrY=", "+zgqGHz7LuC0W1+hUmm6wUJtxS3/iEiUPKK1lgCNv2Y=");
	}

	public static ThemeSwitchButton CreateFromKeysC() {
		return (ThemeSwitchButton)ObjectFactory.CreateObject("SVVxrvLMA2C3nXKTefogRA84GiB+LXxrLH2muXA4eHU=", "v4GwsaSB922bpnpdJ+11RZ2AQpwNJisc2AaBdSZJ8H4=");
	}

	public ThemeSwitchButton()
    {
    }

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// The controller is the first in the button's controller list, which is indexed apart from
		// its children.
		state = GetControllerAt(0);
    }
}
