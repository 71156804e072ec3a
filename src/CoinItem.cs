/// <summary>
/// One flying icon: the icon loader and the area it is thrown within.
/// </summary>
public class CoinItem : UiComponent
{
    public AnimBase uiPath;
    public ImageLoader icon;

    public const string URL = "ui://iijr4nhsq8uc1";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        uiPath = (AnimBase)GetChildAt(0);
        icon = (ImageLoader)GetChildAt(1);
    }
}
