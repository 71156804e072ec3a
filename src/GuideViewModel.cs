/// <summary>
/// 新手引导界面 的数据模型
/// </summary>
public class GuideViewModel : ModelBase
{
    protected override void OnEnable()
    { }

    protected override void OnDisable()
    { }
}
