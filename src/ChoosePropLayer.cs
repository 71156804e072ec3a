/*
 * A model whose lifecycle hooks are all empty; it holds no state.
 */
using UnityEngine;

public class ChoosePropLayer : ModelBase
{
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
