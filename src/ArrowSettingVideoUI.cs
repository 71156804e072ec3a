/*
 * ArrowSettingManager is a module that only publishes its live instance. ArrowSettingModel's
 * MusicOn and SoundOn forward straight to the AudioManager singleton and store nothing themselves.
 */
using UnityEngine;
using GartaZa;

public class ArrowSettingManager : ModuleBase
{
    /// <summary>
    /// Points to the live instance between OnBindUI and OnUnbindUI, and is null outside that span.
    /// </summary>
    public static ArrowSettingManager Instance { get; private set;}

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    protected override void RegisterEvents()
    {
    }

    protected override void UnregisterEvents()
    {
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}


public class ArrowSettingModel : ModelBase
{
    public string LangIdKey = "LangIdKey";

    /// <summary>
    /// Every read and write goes to AudioManager, so this value always matches what the audio code
    /// holds.
    /// </summary>
    public bool MusicOn
    {
        get { return SingletonUnity<AudioManager>.Instance.MusicOn; }
        set { SingletonUnity<AudioManager>.Instance.MusicOn = value; }
    }

    public bool SoundOn
    {
        get { return SingletonUnity<AudioManager>.Instance.SoundOn; }
        set { SingletonUnity<AudioManager>.Instance.SoundOn = value; }
    }

    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }

    protected override void OnInitModel()
    {
    }

    protected override void OnDisposeModel()
    {
    }
}
