/// <summary>
/// Reward fly popup (ZM_Coins_101/com_coinFly): the coin group, the "+amount" text and the spot
/// where the arrival effect plays.
/// </summary>
public class CoinFlyEffect : UiComponent
{
    public CoinsControl com_coins;
    public TextLabel text_Add;
    public AnimBase fx_enter;

    public const string URL = "ui://iijr4nhsq8uc0";

    public static CoinFlyEffect CreateInstance()
    {
        return (CoinFlyEffect)ObjectFactory.CreateObject("ZM_Coins_101", "com_coinFly");
    }

    /// <summary>
    /// Child 0 must be built as CoinsControl, so DialogBinder has to run first.
    /// </summary>
    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        com_coins = (CoinsControl)GetChildAt(0);
        text_Add = (TextLabel)GetChildAt(1);
        fx_enter = (AnimBase)GetChildAt(2);
    }
}
