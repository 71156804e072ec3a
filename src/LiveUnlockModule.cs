/*
 * Keeps the bound module in the static Instance from UI bind until unbind, after which Instance is
 * null again.
 */
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

public class LiveUnlockModule : ModuleBase
{
    public static LiveUnlockModule Instance{get; private set;}
    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;        
    }

    private LiveUnlockModel model;
}

#endregion
