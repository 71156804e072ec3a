/*
 * Component that wraps a single image and is created by a named or a keyed factory.
 * ArrowGameBinder registers its URL constant for this class.
 */
using UnityEngine;

public class ArrowPoint : UiComponent
{
    public UiImage point;

    public const string URL = "ui://sjl9teijrsd49";

    public static ArrowPoint CreateFromKeysA() {
        return (ArrowPoint)ObjectFactory.CreateObject("uRSno+XUC7avYxn24ZwBUNLipaWk9mmp/pzY1NHRgDk=", "xstLx+hgTPsLa4tzyTCobQGNO5J8SN7Cqv6lSPs25N4=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // The image has to stay the first child for this cast.
        point = (UiImage)GetChildAt(0);
    }

    public ArrowPoint()
    {
    }

    public static ArrowPoint CreateInstance()
    {
        return (ArrowPoint)ObjectFactory.CreateObject("Arrow_game", "ArrorPoint");
    }
}
