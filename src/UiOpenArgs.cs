using DG.Tweening;
using UnityEngine;

/// <summary>
/// Groups a panel, an untyped argument and a launch flag together.
/// </summary>
public class UiOpenArgs
{
    public UIBase Panel;
    public object args;
    public bool isLaunch;

    public UiOpenArgs()
    { }
}
