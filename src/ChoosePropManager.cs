using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChoosePropManager : ModuleBase
{
    /// <summary>
    /// Set on awake and cleared on destroy, so it is null outside that window.
    /// </summary>
    public static ChoosePropManager Instance { get; private set; }
    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }

    protected override void RegisterListeners()
    {
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnEnableLayer()
    {
    }

    protected override void OnDisableLayer()
    {
    }
}
