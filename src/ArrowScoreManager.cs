using UnityEngine;

public class ArrowScoreManager : ModuleBase
{
    /// <summary>
    /// Holds the live instance and is null before OnBindUI and after OnUnbindUI.
    /// </summary>
    public static ArrowScoreManager Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}

public class ArrowScoreModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
