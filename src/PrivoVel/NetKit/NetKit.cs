/*
 * Specializes the NetCore networking base for this game by supplying request encryption, response
 * decryption, host configuration and two token-recovery handlers, and adds thin Post wrappers.
 * Encryption and host choice both depend on GameConfigAsset.IsRelease, so non-release builds send
 * plain text to debugHost. Token refresh posts to tokenRefresh, while reauthentication defers to
 * LoginKit; both report a null token and a zero expiry on failure.
 */
using PrivoVel.Common.Base;
using PrivoVel.Net;
using static PrivoVel.Net.TokenManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

namespace PrivoVel.NetKit
{
    public class NetKit : NetCore<NetKit>
    {
        public void Init()
        {
            Log2.NetKit.Info("NetworkKit Init！！！！！", true);
        }

        /// <summary>
        /// Outside release builds the body is sent as plain text; in release builds
        /// StringCipher.Encrypt receives the text together with requestId.
        /// </summary>
        protected override string EncryptRequest(string planText, string requestId)
        {
            if (ConfigAssets.GameConfigAsset.IsRelease == false)
            {
                return planText;
            }
            return StringCipher.Encrypt(planText, requestId);
        }

        /// <summary>
        /// This uses the same IsRelease check as EncryptRequest, so responses are decrypted only in
        /// builds where requests are encrypted.
        /// </summary>
        protected override string DecryptResponse(string encryptData, string requestId)
        {
            if (ConfigAssets.GameConfigAsset.IsRelease == false)
            {
                return encryptData;
            }
            return StringCipher.Decrypt(encryptData, requestId);
        }

        /// <summary>
        /// Token refresh runs ReauthenticateNakama as a routine that reports the new token and
        /// expiry through its callback.
        /// </summary>
        protected override RefreshHandler GetRefreshTokenHandler()
        {
            return new RefreshHandler(ReauthenticateNakama);
        }

        protected override ReauthHandler GetReauthHandler()
        {
            // After the relogin succeeds, the token and expiry are read from LoginKit's
            // CurrentLoginResult; on failure the callback gets a null token and an expiry of 0.
            return new ReauthHandler(onCompleted => LoginKit.Instance.ReauthenticateOnExpiration(success =>
            {
                if (success)
                {
                    var loginResult = LoginKit.Instance.CurrentLoginResult;
                    onCompleted?.Invoke(loginResult.Token, loginResult.ExpiresAt);
                }
                else
                {
                    onCompleted?.Invoke(null, 0);
                }
            }));
        }

        protected override NetConfig GetNetConfig()
        {
            // The host comes from the release or debug entry according to IsRelease, and the
            // connection mode is copied unchanged.
            var networkcfg = ConfigAssets.NetworkConfigAsset;
            return new NetConfig
            {
                RequestHost = ConfigAssets.GameConfigAsset.IsRelease ? networkcfg.releaseHost : networkcfg.debugHost,
                ConnMode = networkcfg.connectionMode
            };
        }

        //重新登录接口
        private IEnumerator ReauthenticateNakama(UnityAction<string, long> onCompleted)
        {
            // Posts to tokenRefresh with no body and the default withToken of true, then unwraps
            // TokenInfo on success.
            return PostAsync<TokenInfo>("tokenRefresh", null, data =>
            {
                if (data.IsSuccess)
                {
                    var token = data.Data.Token;
                    var expires_at = data.Data.ExpiresAt;
                    onCompleted?.Invoke(token, expires_at);
                }
                else
                {
                    onCompleted?.Invoke(null, 0);
                }
            });
        }

        // 拓展方法
        public IEnumerator PostAsync<T>(string path, object requestData = null, UnityAction<ApiResponse2<T>> onCompleted = null, bool withToken = true, Dictionary<string, string> headers = null)
        {
            // Returns the routine without running it, so the caller must drive it, for example as
            // a coroutine.
            return RequestRoutine<T>(path, requestData, onCompleted, withToken, headers);
        }
        public void Post(string path, object requestData = null, UnityAction<ApiResponse2<object>> onCompleted = null, bool withToken = true, bool useCoroutine = true, Dictionary<string, string> headers = null)
        {
            // Untyped variant, which leaves the response data as object.
            SendRequest<object>(path, requestData, onCompleted, withToken, useCoroutine, headers);
        }
        public void Post<T>(string path, object requestData = null, UnityAction<ApiResponse2<T>> onCompleted = null, bool withToken = true,bool useCoroutine = true, Dictionary<string, string> headers = null)
        {
            // Typed variant; useCoroutine and headers are forwarded unchanged to SendRequest.
            SendRequest<T>(path, requestData, onCompleted, withToken, useCoroutine, headers);
        }

    }
}
