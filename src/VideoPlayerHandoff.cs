using System;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Lends one list row's video player to a popup: the player's object moves under the popup's
/// container and its picture shows in the popup's loader. Return gives the player back to the
/// parent it came from. One player is lent at a time.
/// </summary>
public static class VideoPlayerHandoff
{
    private static VideoPlayer lentPlayer;
    private static Transform homeParent;
    private static ImageLoader shownIn;

    /// <summary>
    /// May be called again for the same player (for example once its video is ready); the home
    /// parent is kept from the first call. A different player first returns the one lent before.
    /// With no player nothing is lent and onDone does not run.
    /// </summary>
    public static void TakeOver(VideoPlayer player, Transform container, ImageLoader loader, Action onDone)
    {
        if (player == null)
        {
            return;
        }
        if (lentPlayer != player)
        {
            Return();
            lentPlayer = player;
            homeParent = player.transform.parent;
        }
        player.transform.SetParent(container, false);
        shownIn = loader;
        // The render texture stays the player's; the pool releases it when the player goes back.
        if (loader != null && !loader.isDisposed && player.targetTexture != null)
        {
            loader.texture = new ImageLoadResult(player.targetTexture) { destroyMethod = TextureDestroyMode.None };
            loader.visible = true;
        }
        onDone?.Invoke();
    }

    /// <summary>
    /// Puts the lent player back under its home parent and takes its picture off the popup's
    /// loader. Does nothing when no player is lent.
    /// </summary>
    public static void Return()
    {
        // A player destroyed meanwhile compares equal to null and is only forgotten.
        if (lentPlayer != null)
        {
            lentPlayer.transform.SetParent(homeParent, false);
        }
        if (shownIn != null && !shownIn.isDisposed)
        {
            shownIn.texture = null;
        }
        lentPlayer = null;
        homeParent = null;
        shownIn = null;
    }
}
