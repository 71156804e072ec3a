/// <summary>
/// Component for com_imgMask in LG_Unlock; loading it keeps the animation in child slot 1 for other
/// code to reach.
/// </summary>
public class ImageMaskView : UiComponent
{
    public AnimBase anim;

    public const string URL = "ui://876wwqikd3y01h";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        anim = (AnimBase)GetChildAt(1);
    }

    public ImageMaskView()
    {
    }

    public static ImageMaskView CreateInstance()
    {
        return (ImageMaskView)ObjectFactory.CreateObject("LG_Unlock", "com_imgMask");
    }
}
