/*
 * Wraps the TCJPLYRM1xJTSDK manager behind static calls for SDK setup, rewarded videos and
 * interstitials. Init registers an iOS callback that sets AppInfo.attribution and dispatches the
 * login message, then starts the SDK. ShowVideo stores the caller's callback and placement in
 * static fields and sends two tracking events. It shows the rewarded video only when the SDK
 * reports one ready, and after the video closes it may chain an interstitial. The interstitial
 * methods all rest on the same IsInterReady check.
 */
using DG.Tweening;
using TCJPLYRM1xJTSDK;
using UnityEngine;
using UnityEngine.Events;

public class RewardedAdManager
{
    /// <summary>
    /// When true, ShowVideo reports success at once, with no tracking events and no ad shown.
    /// </summary>
    public static bool IsOpenAd = false;

    /// <summary>
    /// Shared by every ShowVideo call and read only when the delayed callback runs, so a second
    /// request made before the first ad reports gets the first ad's result too.
    /// </summary>
    public static UnityAction<bool> onVideoAdCompleted = null;
    static string placementI = "";

    public static void Init()
    {
        // An abParam of 0 maps to "organic" and any other value to "non_organic", so the login
        // dispatch waits until the SDK delivers this value.
        TCJPLYRM1xJTSDKManager.Instance.RegistIosParam((abParam) =>
        {
            AppInfo.attribution = abParam == 0 ? "organic" : "non_organic";
            Debug.Log($"ios ab param : {abParam}  attribution=== {AppInfo.attribution}");
            EventDispatcher<ExtraEventHub, uint, object>.Instance.Dispatch(ServerMessageIds.Login, null);
        });
        // OnGameConfigResult only logs, so the config result has no effect on ad state.
        TCJPLYRM1xJTSDKManager.Instance.Init(null, null, OnGameConfigResult);
    }

    /// <summary>
    /// InitAdSdk, InitAdSdkAlt and InitAdSdkAgain each run the whole of Init again, including the
    /// iOS callback registration.
    /// </summary>
    public static void InitAdSdk()
    {
        Init();
    }

    public static void InitAdSdkAlt()
    {
        Init();
    }

    public static void InitAdSdkAgain()
    {
        Init();
    }

    internal static void OnGameConfigResult(bool success, string configJson)
    {
        Debug.Log($"************* game config result : {success}, config : {configJson}");
    }

    /// <summary>
    /// 播放激励广告
    /// </summary>
    /// <param name="placement">触发点</param>
    /// <param name="onCompleted">回调</param>
    public static void ShowVideo(string placement = "DefaultVideo", UnityAction<bool> onCompleted = null)
    {
        // Both are assigned before the IsOpenAd check, so even the bypass path replaces the
        // previous callback.
        onVideoAdCompleted = onCompleted;
        placementI = placement;
        if (IsOpenAd)
        {
            onVideoAdCompleted?.Invoke(true);
            return;
        }
        else
        {

            // Counted before the readiness check, so requests that end with no ready ad are still
            // tracked.
            TrackingService.SendEvent(VideoEvents.Event, VideoEvents.VideoEventKeys.watch_ad_people, 1);
            TrackingService.SendEvent(VideoEvents.Event, VideoEvents.VideoEventKeys.Rewarded_videos_trigger_number, 1);
        }
        if (CheckRewardedReady())
        {
            // The reward result reaches the caller 0.1 s later through a DOTween delayed call. The
            // close handler runs after 0.2 s.
            TCJPLYRM1xJTSDKManager.Instance.ShowRewardVideo(placementI, (isSuccess) => DOVirtual.DelayedCall(0.1f, () =>
            {
                onVideoAdCompleted?.Invoke(isSuccess);
            }), () => DOVirtual.DelayedCall(0.2f, () =>
            {
                Debug.Log("激励广告关闭");
                if (GameHelper.IsGiftSwitch() && !SaveManager.GetSaveObject().is_get_removead)
                {
                    // Random.Range(int, int) returns 0 to 99, so rewardinsertion works as a
                    // percent: 30 gives a 30% chance, 0 never shows, and 100 or more always shows.
                    if (UnityEngine.Random.Range(0, 100) < GameHelper.GetCommonModel().rewardinsertion)
                    {
                        TrackingService.SendEvent(GameEvents2.Event, GameEvents2.ShopEvents.afterRewardAdShow, 1);
                        GameHelper.ShowInterstitial("AfterReward");
                    }
                }
            }));
        }
        else
        {
            // With no ready video the caller hears false synchronously, before ShowVideo returns.
            onVideoAdCompleted?.Invoke(false);
        }
    }

    public static void PlayRewardedVideo(string placement = "DefaultVideo", UnityAction<bool> onCompleted = null)
    {
        ShowVideo(placement, onCompleted);
    }

    public static void ShowRewardedVideoAd(string placement = "DefaultVideo", UnityAction<bool> onCompleted = null)
    {
        ShowVideo(placement, onCompleted);
    }

    /// <summary>
    /// IsInterstitialReadyA to D return the same value as CheckInterstitialReady.
    /// </summary>
    public static bool IsInterstitialReadyA()
    {

        return TCJPLYRM1xJTSDKManager.Instance.IsInterReady();
    }

    public static bool IsInterstitialReadyB()
    {
        return TCJPLYRM1xJTSDKManager.Instance.IsInterReady();
    }

    public static bool IsInterstitialReadyC()
    {
        return TCJPLYRM1xJTSDKManager.Instance.IsInterReady();
    }

    public static bool IsInterstitialReadyD()
    {
        return TCJPLYRM1xJTSDKManager.Instance.IsInterReady();
    }

    /// <summary>
    /// 检查激励广告是否 已经准备好
    /// </summary>
    /// <returns></returns>
    public static bool CheckRewardedReady()
    {

        return TCJPLYRM1xJTSDKManager.Instance.IsVideoReady();
    }

    public static bool CheckInterstitialReady()
    {
        return TCJPLYRM1xJTSDKManager.Instance.IsInterReady();
    }

    public static void ShowInterstitial(string placement = "DefaultInterstitial", UnityAction<bool> onCompleted = null)
    {

        if (CheckInterstitialReady())
        {
            Debug.Log("广告已经准备好，播放");
            // The SDK's close callback carries no result, so a shown interstitial always reports
            // true after 0.1 s, while a not-ready one reports false at once.
            TCJPLYRM1xJTSDKManager.Instance.ShowInter(placement, () => DOVirtual.DelayedCall(0.1f,
                () => { onCompleted?.Invoke(true); }));
        }
        else
        {
            Debug.Log("广告未准备好，不播放");
            onCompleted?.Invoke(false);
        }
    }
}
