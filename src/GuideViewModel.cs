/// <summary>
/// 新手引导界面 的数据模型
/// </summary>
public class GuideViewModel : ModelBase
{
    protected override void OnLoadModel()
    { }

    protected override void OnUnloadModel()
    { }
}
