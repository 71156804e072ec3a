/// <summary>
/// Static helpers for UI code: resolving a package resource into an ImageLoader URL (the loader is
/// left unchanged when the lookup returns null, and the URL is returned either way), playing the
/// configured click sound when one exists, and registering global timers.
/// </summary>
public static class FguiHelper
{
	public static string SetGLoaderUrl(ImageLoader gLoader, string pkgName, string resName)
	{
		string url = ObjectFactory.GetItemURL(pkgName, resName);
		if (url != null)
		{
			gLoader.url = url;
		}
		return url;
	}

	public static void PlayClickSound()
	{
		if (UIConfig.buttonSound != null && UIConfig.buttonSound.nativeClip != null)
		{
			GartaZa.AudioManager.Instance.PlayOneShotSound(UIConfig.buttonSound.nativeClip, UIConfig.buttonSoundVolumeScale);
		}
	}

	public static void AddFguiTimer(float interval, int repeat, ObjectCallback callback, object callbackParam)
	{
		GlobalTimers.Instance.Add(interval, repeat, callback, callbackParam);
	}
}
