using UnityEngine;

/// <summary>
/// Every layer hook is empty; the popup keeps no model state here.
/// </summary>
public class ChoosePropLayer : ModelBase
{
    protected override void OnPrepareLayer()
    {
    }

    protected override void OnStartLayer()
    {
    }

    protected override void OnUpdateLayer()
    {
    }

    protected override void OnEndLayer()
    {
    }
}
