/// <summary>
/// 金币展示 的数据模型
/// </summary>
public class CoinDisplayData : ModelBase
{
    /// <summary>
    /// Held as decimal, so coin amounts keep exact base-10 values instead of binary float rounding.
    /// </summary>
    public decimal showCoin;

    public decimal showDollar;

    protected override void OnLoadModel()
    { }

    protected override void OnUnloadModel()
    { }

    protected override void OnInitModel()
    { }

    protected override void OnDisposeModel()
    { }
}
