using UnityEngine;

public class ArrowScoreManager : ModuleBase
{
    /// <summary>
    /// Holds the live instance and is null before OnAwake and after OnDestroy.
    /// </summary>
    public static ArrowScoreManager Instance { get; private set; }

    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }
}

public class ArrowScoreModel : ModelBase
{
    protected override void LoadData()
    {
    }

    protected override void SaveData()
    {
    }
}
