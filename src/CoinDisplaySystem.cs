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
    /// Publishes this module as Instance once its UI is bound; callers reading Instance before this
    /// or after OnUnbindUI get null.
    /// </summary>
    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        // Cleared so Instance never points at a module whose UI is unbound.
        Instance = null;
    }

    protected override void RegisterEvents()
    { }

    protected override void UnregisterEvents()
    { }

    protected override void OnRefreshViewData()
    { }

    protected override void OnReleaseViewData()
    { }
}
