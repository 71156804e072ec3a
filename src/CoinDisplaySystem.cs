/// <summary>
/// 金币展示 模块
/// </summary>
public class CoinDisplaySystem : ModuleBase
{
    private CoinDisplayData data;

    /// <summary>
    /// 利用这个静态属性 得到自己的实例
    /// </summary>
    public static CoinDisplaySystem Instance { private set; get; }

    /// <summary>
    /// Instance is set only while the module is alive.
    /// </summary>
    protected override void OnPreInit()
    {
        Instance = this;
    }

    /// <summary>
    /// Cleared so the module is not reached after it is destroyed.
    /// </summary>
    protected override void OnPreDestroy()
    {
        Instance = null;
    }

    protected override void OnAddLiskener()
    { }

    protected override void OnRemoveLiskener()
    { }

    protected override void OnAfterCreatView()
    { }

    protected override void OnBeforeDestroyView()
    { }
}
