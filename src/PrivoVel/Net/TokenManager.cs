/*
 * Keeps one auth token and its expiry, as Unix seconds on the server clock, in memory and in
 * PlayerPrefs, so a valid token survives an app restart. GetToken first waits briefly for any
 * reauthentication in progress. It returns a still-valid token immediately, and when under an hour
 * remains it launches at most one throttled background refresh. Otherwise it reauthenticates
 * through an injected handler. Both handlers must be set through InitHandlers before use; the
 * _isRefreshing and _isReauthenticate flags keep each flow from running twice at once. Every
 * successful token from either flow passes through UpdateTokenCache, which also records it in a
 * short history.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using PrivoVel.Common.Base;

namespace PrivoVel.Net
{
    /// <summary>
    /// Token管理器类，负责Token的获取、刷新和缓存。
    /// Token即将过期时在后台主动刷新，已过期时重新认证。
    /// Token保存到PlayerPrefs，应用重启后可继续使用有效Token。
    /// 数据传输委托给外部实现，本类只管理Token逻辑。
    /// </summary>
    public class TokenManager : SingletonMonoBehaviour<TokenManager>
    {
        private const string TokenKey = "JarvisToken";
        private const string TokenExpiresKey = "JarvisTokenExpiresAt";

        /// <summary>
        /// Minimum seconds of realtimeSinceStartup between two background refresh launches.
        /// </summary>
        private const float CheckSinceLastFrequency = 10f;
        /// <summary>
        /// Maximum number of tokens kept in _tokenHistories.
        /// </summary>
        private const int LOG_MAX_CAPACITY = 10;
        
        /// <summary>
        /// Zero means not yet loaded, so ExpiresAt rereads PlayerPrefs while it is zero.
        /// </summary>
        private long _tokenExpiresAt;
        private string _token;
        
        private bool _isRefreshing;
        /// <summary>
        /// Set for the whole reauth handler run; GetToken callers wait on it for at most 3 s.
        /// </summary>
        private bool _isReauthenticate;
        private float _lastCheckTime;

        private readonly List<string> _tokenHistories = new List<string>();

        /// <summary>
        /// 当前 Token（持久化到 PlayerPrefs）
        /// </summary>
        public string Token
        {
            get
            {
                // An empty cache triggers a PlayerPrefs read; a missing key leaves the value null.
                if (string.IsNullOrEmpty(_token))
                {
                    _token = PlayerPrefs.GetString(TokenKey, null);
                }
                return _token;
            }
            set
            {
                _token = value;
                if(!string.IsNullOrEmpty(value))
                {
                    PlayerPrefs.SetString(TokenKey, value);
                }
                else
                {
                    // Setting null or empty removes the stored key, so a later read does not
                    // restore an old token.
                    PlayerPrefs.DeleteKey(TokenKey);
                }
            }
        }

        public long ExpiresAt
        {
            get
            {
                // An unparsable stored value resets to 0, and a stored 0 is reread on every
                // access.
                if(_tokenExpiresAt == 0 && !long.TryParse(PlayerPrefs.GetString(TokenExpiresKey, "0"), out _tokenExpiresAt))
                {
                    _tokenExpiresAt = 0;
                }
                return _tokenExpiresAt;
            }
            set
            {
                _tokenExpiresAt = value; 
                PlayerPrefs.SetString(TokenExpiresKey, value.ToString());
            }
        }

        /// <summary>
        /// Token剩余有效时间（秒），负数表示已过期
        /// </summary>
        private long TokenRemainingTime => ExpiresAt - ServerClock.GetCurrentServerTime();

        /// <summary>
        /// Must run before any GetToken call that needs refresh or reauth; NetCore.Init calls it
        /// during Awake.
        /// </summary>
        public void InitHandlers (RefreshHandler refreshTokenHandler, ReauthHandler reauthenticateHandler)
        {
            _refreshTokenHandler = refreshTokenHandler;
            _reauthenticateHandler = reauthenticateHandler;
        }
        public delegate System.Collections.IEnumerator RefreshHandler(UnityAction<string, long> onCompleted);
        private RefreshHandler _refreshTokenHandler;

        public delegate System.Collections.IEnumerator ReauthHandler(UnityAction<string, long> onCompleted);
        private ReauthHandler _reauthenticateHandler;

        /// <summary>
        /// 获取有效Token（异步）
        /// 自动检测Token状态，必要时触发刷新流程
        /// </summary>
        public System.Collections.IEnumerator GetToken(UnityAction<string> callback)
        {
            // If a reauth is still running after the wait, the caller gets null rather than a
            // token that is about to change.
            yield return WaitUntilNotReAuth();
            if(_isReauthenticate)
            {
                callback?.Invoke(null);
                yield break;
            }
            
            if (IsTokenValid())
            {
                // The caller is answered with the current token first; any refresh below runs
                // afterwards in the background.
                callback?.Invoke(Token);
                
                if (NeedsRefresh() && ShouldCheckTime())
                {
                    // The timestamp is stamped before starting, so further calls within 10 s do
                    // not launch extra refreshes.
                    _lastCheckTime = Time.realtimeSinceStartup;
                    StartCoroutine(BackgroundCheckToken());
                }
                
                yield break;
            }
            
            // A failed or blank reauth reports null; on success the caller receives the freshly
            // cached token.
            yield return ReAuthenticate( success => 
                callback?.Invoke(success ? Token : null));
        }

        /// <summary>
        /// 重新认证
        /// </summary>
        private IEnumerator ReAuthenticate(UnityAction<bool> onCompleted )
        {
            // A second concurrent reauth or a missing handler reports failure at once without
            // waiting.
            if (_isReauthenticate || _reauthenticateHandler == null)
            {
                if(_reauthenticateHandler == null)
                {
                    Log2.Net.Error("未设置 ReauthenticateHandler 委托，请先调用 InitHandlers 进行注入！", true);
                }
                onCompleted?.Invoke(false);
                yield break;
            }

            // Raised before yielding to the handler so other GetToken calls wait instead of
            // starting their own login.
            _isReauthenticate = true;
            Log2.Net.Error("Token过期，开始重新登录流程", true);
            
            yield return _reauthenticateHandler((token,expiresAt)=>
            {
                // Blank tokens count as failure and leave the cache untouched; onCompleted fires
                // only if the handler invokes its completion.
                bool success = !token.IsNullOrWhiteSpace();
                if(success)
                {
                    UpdateTokenCache(token, expiresAt);
                }
                
                onCompleted?.Invoke(success);
            });
            // Cleared only after the handler coroutine finishes, so waiters see the new token once
            // this flag drops.
            _isReauthenticate = false;
        }

        private bool IsTokenValid()
        {
            // Example: ExpiresAt 10000 with server time 7000 leaves 3000 s, so the token is valid.
            return !string.IsNullOrEmpty(Token) && TokenRemainingTime > 0;
        }

        private bool NeedsRefresh()
        {
            // Under one hour (3600 s) remaining counts as due; the 3000 s example above would
            // trigger a background refresh.
            return TokenRemainingTime < 3600;
        }

        /// <summary>
        /// 更新Token缓存
        /// </summary>
        /// <param name="token">新的Token值</param>
        /// <param name="expiresAt">Token过期时间（Unix时间戳）</param>
        public void UpdateTokenCache(string token, long expiresAt)
        {
            Token = token;
            ExpiresAt = expiresAt;
            // Duplicates are kept; adding an 11th entry drops the oldest, so at most 10 remain.
            _tokenHistories.Add(token);
            if(_tokenHistories.Count > LOG_MAX_CAPACITY)
            {
                _tokenHistories.RemoveAt(0);
            }
        }

        /// <summary>
        /// 后台检测Token状态（协程方法）。
        /// </summary>
        private IEnumerator BackgroundCheckToken()
        {
            if(_isRefreshing || _refreshTokenHandler == null)
            {
                if(_refreshTokenHandler == null)
                {
                    Log2.Net.Error("未设置 RefreshTokenHandler 委托，请先调用 InitHandlers 进行注入！", true);
                }
                yield break;
            }

            _isRefreshing = true;
            
            const int maxRetries = 3;
            bool refreshSuccess = false;
            
            // Makes up to 3 attempts, waiting 1 s after each failure, the last one included. Two
            // failures followed by a success take 2 s of waiting plus handler time.
            for (int retry = 0; retry < maxRetries && !refreshSuccess; retry++)
            {
                Log2.Net.Info($"Token快过期了, 尝试刷新Token, 次数: {retry + 1}", true);
                yield return _refreshTokenHandler( (token,expiresAt)=>
                {
                    refreshSuccess = !token.IsNullOrWhiteSpace();
                    if(refreshSuccess)
                    {
                        UpdateTokenCache(token, expiresAt);
                    }
                });

                if (!refreshSuccess)
                {
                    yield return new WaitForSeconds(1f);
                }
            }

            // When every attempt fails, the old token stays cached and GetToken keeps returning it
            // until it expires.
            if (!refreshSuccess)
            {
                Log2.Net.Error("Token刷新失败", true);
            }
            _isRefreshing = false;
        }
        
        /// <summary>
        /// 等待认证状态解除（重新登录完成）
        /// </summary>
        private IEnumerator WaitUntilNotReAuth()
        {
            // Six 0.5 s polls cap the wait at 3 s; it returns at once when no reauth is running.
            const int maxRetries = 6;
            int retryCount = 0;
            while (_isReauthenticate && retryCount < maxRetries)
            {
                yield return new WaitForSeconds(0.5f);
                retryCount++;
            }
        }

        /// <summary>
        /// 判断是否需要进行后台检测（根据频率限制）。
        /// </summary>
        /// <returns>true表示可以进行后台检测</returns>
        private bool ShouldCheckTime()
        {
            // _lastCheckTime starts at 0, so the first refresh is allowed only after 10 s of real
            // time since startup.
            return !_isRefreshing && 
                   Time.realtimeSinceStartup - _lastCheckTime > CheckSinceLastFrequency;
        }

        /// <summary>
        /// 获取 Token 记录列表。
        /// </summary>
        /// <returns>按添加顺序排列的 Token 记录列表</returns>
        public List<string> GetTokenRecord()
        {
            // Returns the internal list itself, oldest first, so changes made by a caller alter
            // the stored history.
            return _tokenHistories;
        }
    }
}

#region 响应结构定义

/// <summary>
/// API 基础响应体。
/// 泛型类型T用于指定业务数据部分的类型。
/// </summary>
/// <typeparam name="T">业务数据的类型</typeparam>
public class ApiResponse2<T>
{
    [JsonProperty("code")]
    public int Code;
    
    [JsonProperty("msg")]
    public string Msg;
    
    [JsonProperty("data")]
    public T Data;
    
    /// <summary>
    /// Code 0 is the success value, matching the code-0 test in NetCore.SendRequest.
    /// </summary>
    public bool IsSuccess => Code == 0;
    
    /// <summary>
    /// Lets a caller write var (ok, data) = response.
    /// </summary>
    public void Deconstruct(out bool isSuccess, out T data)
    {
        isSuccess = IsSuccess;
        data = Data;
    }
}

/// <summary>
/// Token响应数据结构。
/// </summary>
public class TokenResponse
{
    [JsonProperty("token")]
    public string Token;
    
    /// <summary>
    /// Mapped from the JSON key expires_at.
    /// </summary>
    [JsonProperty("expires_at")]
    public long ExpiresAt;
}

#endregion
