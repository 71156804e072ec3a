using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

/// <summary>
/// Model with no state; every lifecycle hook is empty.
/// </summary>
public class LoadingModel : ModelBase
{
    protected override void OnSubInit()
    {
    }

    protected override void OnSubRelease()
    {
    }

    protected override void OnSubEnable()
    {
    }

    protected override void OnSubDisable()
    {
    }
}

#endregion
