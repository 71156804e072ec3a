/// <summary>
/// 金币展示 的数据模型
/// </summary>
public class CoinDisplayData : ModelBase
{
    public decimal showCoin;

    public decimal showDollar;

    protected override void OnEnable()
    { }

    protected override void OnDisable()
    { }

    protected override void OnLoad()
    { }

    protected override void OnUnload()
    { }
}
