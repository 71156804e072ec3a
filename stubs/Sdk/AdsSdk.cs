// Stand-in for the TCJPLYRM1xJTSDK ads SDK (not the real SDK): always ready; every ad reports finished on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TCJPLYRM1xJTSDK
{
    public static class AppInfo
    {
        public static string attribution;
    }

    public class TCJPLYRM1xJTSDKManager
    {
        public static TCJPLYRM1xJTSDKManager Instance { get; } = new TCJPLYRM1xJTSDKManager();
        public static readonly List<string> Shown = new List<string>();
        Action<int> iosParam;

        public void RegistIosParam(Action<int> onParam) => iosParam = onParam;

        // Reports the attribution parameter (0 = organic) and a successful config on the next frame.
        public void Init(string appKey, string channel, Action<bool, string> onConfig)
            => NextFrame(() => { iosParam?.Invoke(0); onConfig?.Invoke(true, "{}"); });

        public bool IsVideoReady() => true;
        public bool IsInterReady() => true;

        public void ShowRewardVideo(string placement, Action<bool> onReward, Action onClose = null)
        {
            Shown.Add("video " + placement);
            NextFrame(() => { onReward?.Invoke(true); onClose?.Invoke(); });
        }

        public void ShowInter(string placement, Action onClose = null)
        {
            Shown.Add("inter " + placement);
            NextFrame(() => onClose?.Invoke());
        }

        static void NextFrame(Action action)
        {
            Action<float> once = null;
            once = dt => { EngineLoop.Tickers -= once; action(); };
            EngineLoop.Tickers += once;
        }
    }
}
