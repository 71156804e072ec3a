/*
 * Publishes the bound module through the static Instance, which is set on UI bind and reset to
 * null on unbind, so callers must null-check it.
 */
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

public class LiveDetailModule : ModuleBase
{
    public static LiveDetailModule Instance{get; private set;}
    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;        
    }

    private LiveDetailModel model;
}

#endregion
