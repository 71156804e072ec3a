/*
 * Holds no data: its model load and unload hooks are both empty.
 */
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

public class LiveDetailModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}

#endregion
