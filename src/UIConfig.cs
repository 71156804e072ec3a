using UnityEngine;

/// <summary>
/// What a screen asks for when it opens: the package item its view is built from, its layer, and
/// whether it wants open/close animations, a mask behind it and a per-frame update. Filled by
/// UIBase.ConfigureUI. The statics are the toolkit-wide button click sound (FguiHelper).
/// </summary>
public class UIConfig
{
    public string packageName;
    public string assetName;
    public UILayer layerType = UILayer.Normal;
    public bool isNeedOpenAnim;
    public bool isNeedCloseAnim;
    public bool isNeedUIMask;
    public bool isTickUpdate;

    public static SoundClip buttonSound;
    public static float buttonSoundVolumeScale = 1f;

    public class SoundClip
    {
        public AudioClip nativeClip;
    }
}

/// <summary>
/// The screen layers under the toolkit root, bottom to top.
/// </summary>
public enum UILayer
{
    Background,
    Bottom,
    Normal,
    Popup,
    Tips,
    Loading,
    Animation,
    Highest
}
