/*
 * Posts JSON requests to the configured host's /api/ endpoint as a singleton MonoBehaviour base
 * class. Awake runs Init, which starts the connectivity checker, hands the subclass's refresh and
 * reauth handlers to TokenManager, reads the config, and starts the WebSocket service in WebSocket
 * mode. On the coroutine path, a request is checked for initialization, waits for connectivity and
 * fetches a token. The path and body both go through the subclass's EncryptRequest, and the reply
 * is decrypted and unpacked into ApiResponse2<T>. The host stored by Init is shared state that
 * every URL and cipher call reads, so requests depend on Init having seen a non-null config.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using PrivoVel.Common.Base;

namespace PrivoVel.Net
{
    /// <summary>
    /// API请求核心类，提供基础的POST请求功能。
    /// 负责处理网络连接检测、Token验证、请求发送和响应解析。
    /// </summary>
    public abstract class NetCore<TC> : SingletonMonoBehaviour<TC> where TC : MonoBehaviour
    {
        /// <summary>
        /// Seconds assigned to UnityWebRequest.timeout for every built request.
        /// </summary>
        private const int DefaultTimeout = 15;

        private NetConfig _config;
        /// <summary>
        /// Stays false when GetNetConfig returns null, and then every coroutine request completes
        /// with Code -1.
        /// </summary>
        private bool _isModuleInitialized;

        /// <summary>
        /// Only feeds request IDs for log lines; the first ID issued is 1.
        /// </summary>
        private int _requestIDCounter;
        /// <summary>
        /// Also serves as the second argument to EncryptRequest and DecryptResponse, so the
        /// subclass cipher receives the host as given in the config, scheme included if present.
        /// </summary>
        private string _host;
        
        /// <summary>
        /// 解密字符串
        /// </summary>
        protected abstract string DecryptResponse(string enc, string host);

        /// <summary>
        /// 加密字符串
        /// </summary>
        protected abstract string EncryptRequest(string str, string host);

        /// <summary>
        /// The results are injected into TokenManager during Init, before the config is checked, so
        /// token flows are wired even when the config is missing.
        /// </summary>
        protected abstract TokenManager.RefreshHandler GetRefreshTokenHandler();
        protected abstract TokenManager.ReauthHandler GetReauthHandler();
        protected abstract NetConfig GetNetConfig();

        /// <summary>
        /// Unity生命周期方法，在对象唤醒时自动调用。
        /// 负责初始化网络模块、Token管理器和网络连接检测器。
        /// </summary>
        private void Awake()
        {
            Init();
        }

        /// <summary>
        /// 初始化NetworkKit模块。
        /// 按顺序初始化各个子模块：网络检测器、Token管理器，并验证配置。
        /// </summary>
        private void Init()
        {
            // 初始化各个子模块
            NetChecker.Instance.Init();
            // This runs before the null check below, so TokenManager always receives the handlers.
            TokenManager.Instance.InitHandlers (GetRefreshTokenHandler (), GetReauthHandler ());

            // 获取并验证配置
            _config = GetNetConfig();
            // Returning here leaves _host null and _isModuleInitialized false; the coroutine path
            // then refuses every request.
            if (_config == null)
            {
                Log2.Net.Error("网络配置为空,请检查！！！！", true);
                return;
            }
          
            // 初始化主机地址和模块状态

            _isModuleInitialized = true;
            _host = _config.RequestHost;
            Log2.Net.Info("Host is: " + _config.RequestHost, true);
            // A host given with its scheme (a local server) also answers the connectivity check.
            if (_host.Contains("://")) NetChecker.Instance.AddCheckUrl(_host + "/");
            
            // Only WebSocket mode starts the socket service; HTTP requests are built the same way
            // in either mode.
            if (_config.ConnMode == ConnectionKind.WebSocket)
            {
                WebSocketService.Instance.Init (GetWebSocketUrl ());
            }
        }

        /// <summary>
        /// 获取完整的API基础URL。
        /// </summary>
        /// <returns>完整的API基础URL（包含协议）</returns>
        private string GetApiUrl()
        {
            return (_host.Contains("://") ? _host : "https://" + _host) + "/api/";
        }
        
        /// <summary>
        /// 获取WebSocket URL。
        /// </summary>
        /// <returns>WebSocket的URL</returns>
        private string GetWebSocketUrl()
        {
            return (_host.Contains("://") ? _host.Replace("http", "ws") : "wss://" + _host) + "/ws/";
        }

        /// <summary>
        /// 发送API请求（协程方法）。
        /// 自动处理网络状态检测和认证。
        /// </summary>
        /// <param name="path">API请求路径（相对于基础URL）</param>
        /// <param name="requestData">请求体数据（将被序列化为JSON）</param>
        /// <param name="onCompleted">请求完成回调，返回解析后的数据对象</param>
        /// <param name="withToken">是否携带认证Token，true则自动获取并附加到请求头</param>
        /// <param name="headers">额外的HTTP请求头</param>
        protected IEnumerator RequestRoutine<T>(string path, object requestData = null, UnityAction<ApiResponse2<T>> onCompleted = null, bool withToken = true, 
            Dictionary<string, string> headers = null)
        {
            // The wrapper sets this flag only after the caller's callback returns, so WaitUntil
            // releases the enclosing coroutine after the response has been handled.
            bool finished = false;
            SendRequest<T>(path, requestData, response =>
            {
                onCompleted?.Invoke(response);
                finished = true;
            }, withToken, true, headers);

            yield return new WaitUntil(() => finished);
        }

        /// <summary>
        /// 发送API请求。
        /// 根据useCoroutine参数决定是否启动协程。
        /// </summary>
        /// <param name="path">API请求路径（相对于基础URL）</param>
        /// <param name="requestData">请求体数据（将被序列化为JSON）</param>
        /// <param name="onCompleted">请求完成回调，返回解析后的数据对象</param>
        /// <param name="withToken">是否携带认证Token，true则自动获取并附加到请求头</param>
        /// <param name="useCoroutine">是否使用协程进行请求，true=启动前置协程自动验证网络和Token；false=立即发送请求，不等待响应</param>
        /// <param name="headers">额外的HTTP请求头</param>
        protected void SendRequest<T>(string path, object requestData = null, UnityAction<ApiResponse2<T>> onCompleted = null, bool withToken = true, bool useCoroutine = true, 
            Dictionary<string, string> headers = null)
        {
            // 使用协程方式发送请求
            if (useCoroutine)
            {
                // Only this branch ever invokes onCompleted.
                StartCoroutine(SendRequestCoroutine(path, requestData, onCompleted, withToken, headers));
            }
            else
            {
                // The fire-and-forget overload ignores onCompleted, skips the initialization and
                // network checks, and reads the cached token directly rather than validating it.
                SendRequest(path, requestData, withToken, headers);
            }
        }

        /// <summary>
        /// 发送API请求的协程实现。
        /// </summary>
        /// <param name="path">API请求路径（相对于基础URL）</param>
        /// <param name="requestData">请求体数据（将被序列化为JSON）</param>
        /// <param name="onCompleted">请求完成回调，返回解析后的数据对象</param>
        /// <param name="withToken">是否携带认证Token，true则自动获取并附加到请求头</param>
        /// <param name="headers">额外的HTTP请求头</param>
        private IEnumerator SendRequestCoroutine<T>(string path, object requestData, UnityAction<ApiResponse2<T>> onCompleted, bool withToken, Dictionary<string, string> headers)
        {
            // Each early exit below answers with Code -1 and a message, so callers always get
            // exactly one callback on this path.
            var response = new ApiResponse2<T>();
            if (!_isModuleInitialized)
            {
                Log2.Net.Error("NetworkKit模块未完成初始化 请检查！！！ ", true);
                response.Code = -1;
                response.Msg = "NetworkKit module has not been initialized yet";
                onCompleted?.Invoke(response);
                yield break;
            }

            bool isNetworkOk = false; 
            // Passes a 15 s connectivity wait polled every 1 s; isNetworkOk stays false unless the
            // callback reports true.
            yield return NetChecker.Instance.WaitUntilNetworkConnected(timeout: 15f, checkInterval: 1f, callback: (isConnected) =>
            {
                isNetworkOk = isConnected;
            });

            if(!isNetworkOk)
            {
                response.Code = -1;
                response.Msg = "Network status abnormal.";
                onCompleted?.Invoke(response);
                yield break;
            }

            if (withToken)
            {
                string token = null;
                // GetToken may wait for a reauthentication in progress or run one itself; a null
                // or empty result ends the request without sending it.
                yield return TokenManager.Instance.GetToken( (t) => token = t);
                if(string.IsNullOrEmpty(token))
                {
                    response.Code = -1;
                    response.Msg = "Token acquisition failed.";
                    onCompleted?.Invoke(response);
                    yield break;
                }
                // When the caller supplied a dictionary, the token is written into that same
                // dictionary rather than a copy.
                headers ??= new Dictionary<string, string>();
                headers["x-token"] = token;
            }
            
            // Yielding the inner enumerator runs the send inside this coroutine, so its callback
            // fires before this coroutine ends.
            yield return SendRequest(path, requestData, onCompleted, headers);
        }
        
        /// <summary>
        /// 发送 API POST 请求。
        /// 自动添加必要的请求头，序列化请求数据，并处理响应。
        /// </summary>
        /// <param name="path">API路径（相对于基础URL）</param>
        /// <param name="requestData">请求数据对象（将被序列化为JSON）</param>
        /// <param name="onCompleted">请求完成回调，参数为解析后的响应对象</param>
        /// <param name="headers">额外的HTTP请求头</param>
        private IEnumerator SendRequest<T>(
            string path,
            object requestData,
            UnityAction<ApiResponse2<T>> onCompleted,
            Dictionary<string, string> headers)
        {
            int id = GenerateRequestID();
            // A null payload is serialized as an empty object rather than null.
            string jsonStr = JsonHelper2.ToJsonIndented(requestData ?? new object());
            UnityWebRequest request = BuildRequest(path, jsonStr, headers);

            Log2.Net.Info($"[Req:{id}] | Path: {path} | Body: {jsonStr}", true);

            yield return request.SendWebRequest();

            var response = new ApiResponse2<T>();

            // Transport or HTTP failures yield Code -1 with Unity's error text; the body is not
            // parsed.
            if (request.result != UnityWebRequest.Result.Success)
            {
                Log2.Net.Error($"[Resp:{id}] | Path: {path} | Error: {request.error}", true);
                response.Code = -1;
                response.Msg = request.error;
            }
            else
            {
                string downloadHandlerText = request.downloadHandler.text;
                // Blank bodies skip decryption and go straight to parsing.
                if (!downloadHandlerText.IsNullOrWhiteSpace())
                {
                    // The quotes are stripped before decrypting, so a JSON string literal such as
                    // "\"abc\"" reaches DecryptResponse as abc.
                    downloadHandlerText = DecryptResponse(NormalViewLogFormat(downloadHandlerText),_host);
                }
                
                ApiResponse2<object> responseObj = JsonHelper2.ToObject<ApiResponse2<object>>(downloadHandlerText);
                // Any parsed reply with code 0 counts as success; Msg is not copied and Code keeps
                // its default of 0.
                if (responseObj != null && responseObj.Code == 0)
                {
                    Log2.Net.Info($"[Resp:{id}] | Path: {path} | Result: {downloadHandlerText}", true);
                    
                    if (typeof(T) == typeof(string))
                    {
                        // For T string, Data is passed through ToString and becomes "" when the
                        // server sent no data, instead of being JSON-parsed.
                        response.Data = (T)(object)(responseObj.Data?.ToString() ?? "");
                    }
                    else
                    {
                        // Data was first parsed loosely as object, so it is reserialized and
                        // parsed again to reach the concrete T.
                        response.Data = JsonHelper2.ToObject<T>(
                            JsonConvert.SerializeObject(responseObj.Data));
                    }

                }
                else
                {
                    Log2.Net.Warning($"[Resp:{id}] | Path: {path} | Result: {downloadHandlerText}", true);
                    // Code -2 with "未知错误" marks a reply that did not parse to an object; otherwise
                    // the server's own code and message are passed on.
                    response.Code = responseObj?.Code ?? -2;
                    response.Msg = responseObj?.Msg ?? "未知错误";
                }
            }
            
            // The callback runs before Dispose, so the request object is still alive while it
            // executes.
            onCompleted?.Invoke(response);
            request.Dispose(); 
        }

        /// <summary>
        /// 构建 Unity 网络请求对象。
        /// </summary>
        /// <param name="path">请求路径（相对于基础URL）</param>
        /// <param name="jsonStr">已序列化的JSON字符串</param>
        /// <param name="headers">额外的HTTP请求头字典</param>
        /// <returns>已配置的UnityWebRequest对象</returns>
        private UnityWebRequest BuildRequest(string path, string jsonStr, Dictionary<string, string> headers = null)
        {
            // The API path is encrypted too and appended to the base URL, so the URL carries the
            // cipher output rather than the readable path.
            string title = EncryptRequest(path, _host);
            string content = EncryptRequest(jsonStr, _host);
            
            UnityWebRequest request = new UnityWebRequest(GetApiUrl() + title, UnityWebRequest.kHttpVerbPOST)
            {
                uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(content)),
                downloadHandler = new DownloadHandlerBuffer(),
                timeout = DefaultTimeout
            };

            SetupHeaders(request, headers);
            
            return request;
        }

        /// <summary>
        /// 设置请求头。
        /// </summary>
        /// <param name="request">Unity请求对象</param>
        /// <param name="headers">额外的请求头字典</param>
        private void SetupHeaders(UnityWebRequest request, Dictionary<string, string> headers)
        {
            // Set first, then overlaid by caller headers; entries whose value is null are skipped
            // below.
            request.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            if (headers == null)
            {
                return;
            }

            foreach (var kvp in headers.Where(kvp => kvp.Value != null))
            {
                request.SetRequestHeader(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// 生成请求ID（用于日志追踪）。
        /// </summary>
        private int GenerateRequestID()
        {
            // Interlocked keeps IDs unique even if called from more than one thread.
            return System.Threading.Interlocked.Increment(ref _requestIDCounter);
        }

        /// <summary>
        /// 去除响应文本首尾的引号
        /// </summary>
        private static string NormalViewLogFormat(string str)
        {
            // 移除首尾的引号字符
            if (!string.IsNullOrEmpty(str) && str.Length >= 2 && str[0] == '"' && str[str.Length-1]=='"')
            {
                // Needs at least two characters, so a lone quote is returned unchanged while
                // "\"\"" becomes an empty string.
                return str.Substring(1, str.Length - 2);
            }
            return str;
        }

        /// <summary>
        /// 发送API请求（无泛型版本）。
        /// </summary>
        /// <param name="path">API请求路径（相对于基础URL）</param>
        /// <param name="requestData">请求体数据（将被序列化为JSON）</param>
        /// <param name="withToken">是否携带认证Token，true则自动获取并附加到请求头</param>
        /// <param name="headers">额外的HTTP请求头</param>
        private void SendRequest(
            string path,
            object requestData = null,
            bool withToken = false,
            Dictionary<string, string> headers = null)
        {
            if (withToken)
            {
                headers ??= new Dictionary<string, string>();
                // Uses whatever token is cached or stored, possibly expired or null; a null value
                // is then dropped by SetupHeaders.
                headers["x-token"] =  TokenManager.Instance.Token;
            }
            
            int id = GenerateRequestID();
            string jsonStr = JsonHelper2.ToJsonIndented(requestData ?? new object());
            UnityWebRequest request = BuildRequest(path, jsonStr, headers);

            Log2.Net.Info($"[Req:{id}] | Path: {path} | Body: {jsonStr}", true);
            // No yield or callback follows, so the reply is never read and the caller learns
            // nothing about the outcome.
            request.SendWebRequest();
        }
    }
}
