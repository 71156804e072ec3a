using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//获得金额
public class PettyAwardModule : ModuleBase
{
    public static PettyAwardModule Instance { get; private set; }

    PettyAwardConfig pettyGetAwardView;
    protected override void OnInitialize()
    {
        // Instance stays null until initialization and is reset on release, so callers must check
        // it before use.
        Instance = this;
    }

    protected override void OnRelease()
    {
        Instance = null;
    }

    protected override void RegisterListeners()
    {

    }

    protected override void UnregisterListeners()
    {

    }

    protected override void OnLoad()
    {

    }

    protected override void OnUnload()
    {

    }
}

public class PettyAwardConfig : ModelBase
{
    /// <summary>
    /// Amount shown to the player; decimal keeps cents exact.
    /// </summary>
    public decimal showDollar;

    protected override void OnBeforeShow()
    {

    }
    protected override void OnAfterShow()
    {

    }
    protected override void OnBeforeHide()
    {

    }

    protected override void OnAfterHide()
    {

    }
}
