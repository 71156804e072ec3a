/*
 * Publishes the live module through the static Instance, which is set when the UI binds and
 * cleared when it unbinds; all other lifecycle hooks are empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChoosePropManager : ModuleBase
{
    public static ChoosePropManager Instance { get; private set; }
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
