using GartaZa;

public class PersonViewModel : ModelBase
{
    /// <summary>
    /// Holds no value of its own; it reads and writes the shared audio manager's switch directly.
    /// </summary>
    public bool MusicEnabled
    {
        get { return SingletonUnity<AudioManager>.Instance.MusicOn; }
        set { SingletonUnity<AudioManager>.Instance.MusicOn = value; }
    }

    /// <summary>
    /// Writes go straight to the audio manager, so the change takes effect at once for every
    /// listener.
    /// </summary>
    public bool SoundEnabled
    {
        get { return SingletonUnity<AudioManager>.Instance.SoundOn; }
        set { SingletonUnity<AudioManager>.Instance.SoundOn = value; }
    }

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

    public string LangIdKey = "LangIdKey";
}
