/*
 * Extension methods on ListItemBase that pass fade-in, fade-out and click setup straight to
 * GameUtils, plus a SafeKill helper for DOTween tweens.
 */
using System;

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class ButtonUtil
{
    
    /// <summary>
    /// obj 淡入
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="duration"></param>
    /// <param name="delay"></param>
    public static ITweener FadeIn(this ListItemBase obj, float duration = 0.3f, float delay = 0)
    {
        return GameUtils.FadeIn(obj, duration, delay);
    }

    /// <summary>
    /// obj 淡出
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="duration"></param>
    /// <param name="delay"></param>
    public static ITweener FadeOut(this ListItemBase obj,float duration=0.3f,float delay=0)
    {
        return GameUtils.FadeOut(obj, duration, delay);
    }

    public static void SetClick(this ListItemBase button, Action action, bool isNetworkCheck = false, bool isQuickClickCheck = true)
    {
        // The two flags are passed on unchanged; by default the network check is off and the
        // quick-click check is on.
        GameUtils.InitGButton(button, action,isNetworkCheck, isQuickClickCheck);
    }

    public static void SafeKill(this Tween tween)
    {
        // Kill runs only on a tween that exists and is still active, so a null or already finished
        // tween is left alone.
        if (tween != null && tween.IsActive())
        {
            tween.Kill();
        }
    }
}
