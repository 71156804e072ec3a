/// <summary>
/// 游戏中H5 UI 的数据模型
/// </summary>
public class H5ViewModel : ModelBase
{
    protected override void OnLoadModel()
    { }

    protected override void OnUnloadModel()
    { }
}
