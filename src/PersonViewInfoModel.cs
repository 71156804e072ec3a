using UnityEngine;

/// <summary>
/// Model with no state; every lifecycle hook is empty.
/// </summary>
public class PersonViewInfoModel : ModelBase
{
    protected override void OnLoadAssets()
    {
    }

    protected override void OnStart()
    {
    }

    protected override void OnPause()
    {
    }

    protected override void OnResume()
    {
    }
}
