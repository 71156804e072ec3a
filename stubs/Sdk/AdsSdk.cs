// Stand-in for the TCJPLYRM1xJTSDK ads SDK (not the real SDK): always ready; every ad reports finished on the next frame and logs a line.
using System;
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
        Action<int> iosParam;

        public void RegistIosParam(Action<int> onParam) => iosParam = onParam;

        // Reports the attribution parameter (0 = organic) and a successful config on the next frame.
        public void Init(string appKey, string channel, Action<bool, string> onConfig)
            => NextFrame(() => { iosParam?.Invoke(0); onConfig?.Invoke(true, "{}"); });

        public bool IsVideoReady() => true;
        public bool IsInterReady() => true;

        public void ShowRewardVideo(string placement, Action<bool> onReward, Action onClose = null)
        {
            NextFrame(() => { Debug.Log("Ads: reward video " + placement + " shown, finished: rewarded"); onReward?.Invoke(true); onClose?.Invoke(); });
        }

        public void ShowInter(string placement, Action onClose = null)
        {
            NextFrame(() => { Debug.Log("Ads: interstitial " + placement + " shown, closed"); onClose?.Invoke(); });
        }

        static void NextFrame(Action action)
        {
            Action<float> once = null;
            once = dt => { EngineLoop.Tickers -= once; action(); };
            EngineLoop.Tickers += once;
        }
    }
}
