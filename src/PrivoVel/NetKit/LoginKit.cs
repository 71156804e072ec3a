/*
 * Logs the device in and repeats that login when needed. LoginRequest builds a DeviceInfo from the
 * channel, SIM flag, package name and app version, keeps it in loginRequest, and runs
 * LoginCoroutine. LoginCoroutine makes up to five attempts, five seconds apart. Each attempt
 * stores its result in loginSuccess and loginData through OnLoginResult, and the loop reads those
 * fields after the attempt. On success, OnLoginSuccess starts the services that need a login;
 * ReauthenticateOnExpiration replays the stored request without that step.
 */
using System.Collections;
using UnityEngine;

namespace PrivoVel.NetKit
{
    public class LoginKit : Common.Base.SingletonMonoBehaviour<LoginKit>
    {
        private string channel;
        private bool haveSimCard;
        private bool loginSuccess;
        private PlayerLoginData loginData;
        private DeviceInfo loginRequest;
        private string packageName;

        public string Channel
        {
            get { return channel; }
        }

        public void LoginRequest(string channel, bool haveSimCard,
            UnityEngine.Events.UnityAction<bool, PlayerLoginData> onCompleted)
        {
            packageName = ConfigAssets.GameConfigAsset.packageName;
            // A null or empty channel becomes "organic", the same default LogReporter uses for
            // attribution.
            this.channel = string.IsNullOrEmpty(channel) ? "organic" : channel;
            this.haveSimCard = haveSimCard;

            loginRequest = new DeviceInfo
            {
                DeviceID = DeviceIdentity.GetDeviceID("TestUser001"),
                AppVersion = Application.version,
                PackName = packageName,
                Channel = this.channel,
                Sim = this.haveSimCard ? true : false
            };

            // OnLoginSuccess runs before onCompleted, so callers find the clock, token and
            // heartbeat already set up.
            StartCoroutine(LoginCoroutine(loginRequest, (suc, data) =>
            {
                if (suc) OnLoginSuccess(data);
                onCompleted?.Invoke(suc, data);
            }));
        }

        public IEnumerator ReauthenticateOnExpiration(UnityEngine.Events.UnityAction<bool> onCompleted)
        {
            // Only LoginRequest sets loginRequest, so calling this before it reports failure at
            // once.
            if (loginRequest == null)
            {
                Log2.NetKit.Error("登录数据为空，重新登录失败",true);
                onCompleted?.Invoke(false);
                yield break;
            }

            yield return LoginCoroutine(loginRequest, (suc, data) =>
            {
                onCompleted?.Invoke(suc);
            });
        }

        private IEnumerator LoginCoroutine(DeviceInfo request,
            UnityEngine.Events.UnityAction<bool, PlayerLoginData> onCompleted)
        {
            // Attempts for i from 0 to 4: five requests and four 5-second waits, 20 seconds of
            // waiting before giving up.
            for (var i = 0; i <= 4; i++)
            {
                if (i > 0)
                {
                    Log2.NetKit.Warning($"登录失败，重试第 {i} 次...",true);
                    yield return new WaitForSeconds(5f); // 失败重试间隔
                }

                yield return SendLoginRequest(request);

                // Read after the request coroutine finishes, it holds whatever OnLoginResult last
                // stored.
                if (loginSuccess)
                {
                    onCompleted?.Invoke(true, loginData);
                    yield break;
                }
            }

            Log2.NetKit.Error("登录最终失败", true);
            onCompleted?.Invoke(false, null);
        }

        private IEnumerator SendLoginRequest(DeviceInfo request)
        {
            yield return NetKit.Instance.PostAsync<PlayerLoginData>("login", request, OnLoginResult, false, null);
        }

        private void OnLoginResult(ApiResponse2<PlayerLoginData> response)
        {
            // These fields are also what CurrentLoginResult and IsAuthenticated expose.
            loginSuccess = response.IsSuccess;
            loginData = response.Data;
        }

        private void OnLoginSuccess(PlayerLoginData loginModel)
        {
            Log2.NetKit.Info("登录成功，处理登录后逻辑",true);
            ServerClock.Init(loginModel.LoginTime);
            PrivoVel.Net.TokenManager.Instance.UpdateTokenCache(loginModel.Token, loginModel.ExpiresAt);
            // Applies the server's DebugLog flag; LogReporter otherwise stays enabled.
            LogReporter.Init(loginModel.DebugLog);
            if (ConfigAssets.NetworkConfigAsset.connectionMode == ConnectionKind.WebSocket) Net.WebSocketService.Instance.BindToken(loginModel.Token);
            // StartHeartbeat ignores repeat calls, so a second login does not start another
            // heartbeat loop.
            HeartbeatKit.Instance.StartHeartbeat();
            StartCoroutine(TrackingService.NoSentTrackProcessing());
        }

        public PlayerLoginData CurrentLoginResult
        {
            get { return loginData; }
        }

        public bool IsAuthenticated
        {
            get { return loginSuccess; }
        }
    }
}
