using UnityEngine;

public class ArrowThemeManager : ModuleBase
{
    /// <summary>
    /// Set in OnAwake and cleared in OnDestroy, so it is null while no instance is alive.
    /// </summary>
    public static ArrowThemeManager Instance { get; private set;}

    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }

    protected override void RemoveMessage()
    {
    }

    protected override void OnInit()
    {
    }

    protected override void RegisterMessage()
    {
    }

    protected override void OnRelease()
    {
    }
}


public class ArrowThemeModel : ModelBase
{
    protected override void LoadData()
    {
    }

    protected override void SaveData()
    {
    }

    protected override void ResetData()
    {
    }

    protected override void ClearData()
    {
    }
}
