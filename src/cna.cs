/*
 * Holds an award-amount module that exposes itself through the static Instance only between
 * OnBindUI and OnUnbindUI, and a model type carrying the amount to show.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//获得金额
public class PettyAwardModule : ModuleBase
{
    /// <summary>
    /// Null before binding and after unbinding, so callers must check it before use.
    /// </summary>
    public static PettyAwardModule Instance { get; private set; }

    PettyAwardConfig pettyGetAwardView;
    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    protected override void RegisterEvents()
    {

    }

    protected override void UnregisterEvents()
    {

    }

    protected override void OnRefreshViewData()
    {

    }

    protected override void OnReleaseViewData()
    {

    }
}

public class PettyAwardConfig : ModelBase
{
    public decimal showDollar;

    protected override void OnLoadModel()
    {

    }
    protected override void OnInitModel()
    {

    }
    protected override void OnDisposeModel()
    {

    }

    protected override void OnUnloadModel()
    {

    }
}
