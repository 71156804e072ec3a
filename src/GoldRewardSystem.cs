/// <summary>
/// 通用 金币奖励 模块
/// </summary>
public class GoldRewardSystem : ModuleBase
{
    private LiveUnlockModel model;

    /// <summary>
    /// 利用这个静态属性 得到自己的实例
    /// </summary>
    public static GoldRewardSystem Instance { private set; get; }

    /// <summary>
    /// Instance is set only while the module is alive and is null after OnUnbindUI.
    /// </summary>
    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
