/*
 * Model whose load, unload, dispose and init hooks all do nothing, so it holds no state.
 */
using UnityEngine;

public class PassViewModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }

    protected override void OnDisposeModel()
    {
    }

    protected override void OnInitModel()
    {
    }
}
