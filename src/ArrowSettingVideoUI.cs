using UnityEngine;
using GartaZa;

public class ArrowSettingManager : ModuleBase
{
    /// <summary>
    /// Points to the live instance between OnAwake and OnDestroy, and is null outside that span.
    /// </summary>
    public static ArrowSettingManager Instance { get; private set;}

    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }

    protected override void RegisterMessage()
    {
    }

    protected override void RemoveMessage()
    {
    }

    protected override void OnInit()
    {
    }

    protected override void OnRelease()
    {
    }
}


public class ArrowSettingModel : ModelBase
{
    public string LangIdKey = "LangIdKey";

    /// <summary>
    /// Reads and writes the AudioManager flag directly, so nothing is stored in this model.
    /// </summary>
    public bool MusicOn
    {
        get { return SingletonUnity<AudioManager>.Instance.IsMusicOn; }
        set { SingletonUnity<AudioManager>.Instance.IsMusicOn = value; }
    }

    public bool SoundOn
    {
        get { return SingletonUnity<AudioManager>.Instance.IsSoundOn; }
        set { SingletonUnity<AudioManager>.Instance.IsSoundOn = value; }
    }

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
