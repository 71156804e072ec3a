/*
 * Publishes the bound module through the static Instance, which is set when the UI is bound and
 * cleared on unbind. Its event registration and view-data hooks are empty, and no other work is
 * done here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using GartaZa;

public class RewardModelManager : ModuleBase
{
    private RewardModel model;
    public static RewardModelManager Instance { get; private set; }
     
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

    protected override void OnReleaseViewData()
    {
    }
    protected override void OnRefreshViewData()
    {
    }
}
