/*
 * Green button from the Arrow_game package with a state controller and a text child, created by a
 * named factory or three keyed ones. ArrowGameBinder registers its URL constant.
 */
using UnityEngine;

public class GreenButton : UiButton
{
    public UiController state;
    public TextLabel text;

    public const string URL = "ui://sjl9teijrto31j";

    /// <summary>
    /// The result of CreateObject is cast directly, so a key pair that yields another type throws
    /// here.
    /// </summary>
    public static GreenButton CreateFromKeysA() {
        return (GreenButton)ObjectFactory.CreateObject("y7B7qAOLmr9FjTv7/yu9B/JfykAitJAf8UuqLOnVk7o=", "CW0caDeZeVY2ekKpZNcYVR+t2bKSHnMWH1u2t+Fu1nA=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Controller 0 and child 2 are fixed positions. Children 0 and 1 get no field.
        state = GetControllerAt(0);
        text = (TextLabel)GetChildAt(2);
    }
    public static GreenButton CreateFromKeysB() {
        return (GreenButton)ObjectFactory.CreateObject("OdgaxhLYA/gxZnkWmRkW465Q++e0qetq43hha4jHdEA=", "+wRmp+O/Ron0rDGx/X3AvQ2hlCHb+PCQ7a/imXaXb2k=");
    }
    public static GreenButton CreateInstance()
    {
        return (GreenButton)ObjectFactory.CreateObject("Arrow_game", "btn_green");
    }

    public GreenButton()
    {
    }
    public static GreenButton CreateFromKeysC() {
        return (GreenButton)ObjectFactory.CreateObject("OBqUs28A7gly8wh3Om1mt6Re5zNSZQMT1ro03KwSXDw=", "x7/FYisJnqGlF2kE6BiyQXzi0TmINp/TF4HdtcsSXF8=");
    }
}
