/*
 * Model exposing music and sound switches that read and write the AudioManager singleton directly,
 * so it keeps no copy of either flag; its lifecycle hooks are empty.
 */
using GartaZa;

public class PersonViewModel : ModelBase
{
    public bool MusicEnabled
    {
        get { return SingletonUnity<AudioManager>.Instance.MusicOn; }
        set { SingletonUnity<AudioManager>.Instance.MusicOn = value; }
    }

    public bool SoundEnabled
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

    protected override void OnDisposeModel()
    {
    }

    protected override void OnInitModel()
    {
    }

    public string LangIdKey = "LangIdKey";
}
