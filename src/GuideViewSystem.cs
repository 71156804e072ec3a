/// <summary>
/// 新手引导 模块
/// </summary>
public class GuideViewSystem : ModuleBase
{
    private H5ViewModel model;

    /// <summary>
    /// 利用这个静态属性 得到自己的实例
    /// </summary>
    public static GuideViewSystem Instance { private set; get; }

    /// <summary>
    /// Instance is valid only between OnBindUI and OnUnbindUI.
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
