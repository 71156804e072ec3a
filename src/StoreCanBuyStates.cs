/// <summary>
/// The two can-buy values, 0 and 1, held both as instance fields and as constants.
/// </summary>
public class StoreCanBuyStates
{
    public int _Can_buy_0 = 0;
    public int _Can_buy_1 = 1;
    public const int Can_buy_0 = 0;
    public const int Can_buy_1 = 1;
}
