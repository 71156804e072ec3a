/// <summary>
/// The group of flying icons; its children are CoinItems. cont_coin page 1 is the single-icon layout.
/// </summary>
public class CoinsControl : UiComponent
{
    public UiController cont_coin;

    public const string URL = "ui://iijr4nhsq8uc2";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        cont_coin = GetControllerAt(0);
    }
}
