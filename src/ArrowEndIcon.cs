/*
 * Icon component with a hit area and an image. One named factory and three keyed ones create it
 * through ObjectFactory.CreateObject, and ConstructFromXML then binds the two child fields by
 * position.
 */
using UnityEngine;

public class ArrowEndIcon : UiComponent
{
    public AnimBase hitArea;
    public UiImage icon;

    public const string URL = "ui://sjl9teijrsd45";

    public static ArrowEndIcon CreateFromKeysA() {
        return (ArrowEndIcon)ObjectFactory.CreateObject("lamZOWr14M7za9NElu29fu2IHOq7BADVhq2P6QCSG8g=", "Jsj80q6kV7Ud1lSQYqBH9iKxKMkcfbeRqcSzvWb3zWE=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Both lookups need the layout to keep the hit area first and the icon second.
        hitArea = (AnimBase)GetChildAt(0);
        icon = (UiImage)GetChildAt(1);
    }

    public static ArrowEndIcon CreateInstance()
    {
        return (ArrowEndIcon)ObjectFactory.CreateObject("Arrow_game", "ArrowEnd");
    }

    public ArrowEndIcon()
    {
    }

    /// <summary>
    /// Like the other keyed factories, this casts whatever CreateObject returns, so a key pair that
    /// yields a different component type throws here.
    /// </summary>
    public static ArrowEndIcon CreateFromKeysB() {
        return (ArrowEndIcon)ObjectFactory.CreateObject("27wvGmPtk49tirn2+D6K8JcjRID2ifxD+Ay8f3X8iAI=", "mwr3JAk3amk6oBFrQmh8fvvRTTNRma9SwOsiVjATGXE=");
    }
    public static ArrowEndIcon CreateFromKeysC() {
        return (ArrowEndIcon)ObjectFactory.CreateObject("Cx7N8OvPSDBnzOSwcHLlZpjGT2pSq6gRaynq8ZpOJgg=", "80BXgnkFN+HfmLSw0+E5Us1WzTB+9vxfdbyFweVXlRk=");
    }
}
