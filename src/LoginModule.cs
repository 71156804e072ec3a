using GartaZa;
using PrivoVel.NetKit;
using UnityEngine;

/// <summary>
/// Signs the device in when NetworkManager starts: the ad SDK's init reports the attribution and
/// sends Login (ExtraEventHub), then the login request goes out. On success it announces the login
/// on the ad bus and asks ConfigManager (listening on ServerEventGroup) to load the config of the
/// login's setting.
/// </summary>
public class LoginModule : ManagerBase
{
    public LoginModule(bool a = true)
    {
        if (a)
        {
            Init();
        }
    }

    public sealed override void Init()
    {
        base.Init();
        EventDispatcher<ExtraEventHub, uint, object>.Instance.AddOnceListener(ServerMessageIds.Login, OnAttributionReady);
        RewardedAdManager.Init();
    }

    private void OnAttributionReady(object args)
    {
        LoginKit.Instance.LoginRequest(TCJPLYRM1xJTSDK.AppInfo.attribution, NetworkManager.haveSimCard, OnLoginResult);
    }

    /// <summary>
    /// LoginKit has already retried five times when this reports a failure, so the relogin tips are
    /// shown instead of the loading going on; its button sends the login again.
    /// </summary>
    private void OnLoginResult(bool success, PlayerLoginData data)
    {
        if (!success)
        {
            Debug.LogError("登录失败");
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.TipsViewUI_Open, (System.Action)(() => OnAttributionReady(null)));
            return;
        }
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.Login_Succeed, data);
        EventDispatcher<ServerEventGroup, uint, object>.Instance.Dispatch(ServerMessageIds.GetConfig, null);
    }
}
