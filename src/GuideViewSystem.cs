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
    /// Instance is valid only between OnPreInit and OnPreDestroy.
    /// </summary>
    protected override void OnPreInit()
    {
        Instance = this;
    }

    protected override void OnPreDestroy()
    {
        Instance = null;
    }
}
