/*
 * Panel from Arrow_Theme with four ThemeSwitchButton children and a close button, bound by child
 * index. It has one named and four keyed factories, and each casts the result of CreateObject.
 */
using UnityEngine;

public class ThemePanel : UiComponent
{
	public ThemeSwitchButton btn_dark;
	public ThemeSwitchButton btn_worm;
	public ThemeSwitchButton btn_colours;
	public ThemeSwitchButton btn_switch;
	public UiButton btn_close;

	public const string URL = "ui://nie197ferto34";

	public static ThemePanel CreateInstance()
	{
        return (ThemePanel)ObjectFactory.CreateObject("Arrow_Theme", "com_theme");
    }

	public static ThemePanel CreateFromKeysA() {
		return (ThemePanel)ObjectFactory.CreateObject("XJjxMMXNPof5iMswWNG7rOC/5IqWqEnsVDTJDLfjZo8=", "WXSqMaHd4dYUdbvGMkCMJSfj2LDf9Vq0TwTbkAMy0BY=");
	}

	public static ThemePanel CreateFromKeysB() {
		return (ThemePanel)ObjectFactory.CreateObject("xyonC5c6uiG7V+8TYMVs3CbUMEDsvy7ieb3NEyzvMHo=", "wyqjG892sXdlM3TC9v0mDAxuDcsA4fcI/EWS2Wym9Mw=");
	}

	public static ThemePanel CreateFromKeysC() {
		return (ThemePanel)ObjectFactory.CreateObject("dVA2IVENryK52rhLa+t8l8AHvuJkeeEzmx6J5NcKvj8=", "qJuBrfDrumFeqUcGPryQWhVCq5816cL7bgKFMoPLSq4=");
	}
	
	public ThemePanel()
    {
    }
	
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 to 5 and 9 get no field, and the switch buttons sit at 6, 7, 8 and 10. All
		// four share one type, so reordering the layout swaps which field gets which button
		// without any cast failing.
		btn_dark = (ThemeSwitchButton)GetChildAt(6);
		btn_worm = (ThemeSwitchButton)GetChildAt(7);
		btn_colours= (ThemeSwitchButton)GetChildAt(8);
		btn_switch = (ThemeSwitchButton)GetChildAt(10);
		// btn_close is typed only as UiButton, so any button type at index 11 passes, including a
		// ThemeSwitchButton.
		btn_close = (UiButton)GetChildAt(11);
    }
	
	public static ThemePanel CreateFromKeysD() {
		return (ThemePanel)ObjectFactory.CreateObject("eaPPac6m1Uxdg7sx2/Tfji/OlV8eCb7YhT/uZYjdkl4=", "mOrEGcDwR5vWU9hlB8mTDaakU/y1T/1w5Pfjj7hvw38=");
	}
}
