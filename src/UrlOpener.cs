using UnityEngine;

public static class UrlOpener
{
    public static void OpenURL(string url) => Application.OpenURL(url);
}
