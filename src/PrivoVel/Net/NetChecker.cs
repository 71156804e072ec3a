/*
 * Polls internet connectivity in a repeating coroutine that starts when this singleton component
 * is enabled and stops when it is disabled. The result goes into a nullable flag, which stays null
 * until the first round finishes. Each round checks Unity's reachability first, then either pings
 * IP targets or sends HTTP GETs, trying the last URL that worked before the full list. A change is
 * logged only when it differs from the previous logged state, and the round then waits the active
 * timeout before repeating. Callers read the flag through GetConnectionStatus or wait on it with
 * WaitUntilNetworkConnected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrivoVel.Common.Base;
using UnityEngine;
using UnityEngine.Networking;

namespace PrivoVel.Net
{
    /// <summary>
    /// 网络检查器 - 持续检测网络连接状态，仅在状态变化时打印日志
    /// </summary>
    public class NetChecker : SingletonMonoBehaviour<NetChecker>
    {
        #region 配置

        /// <summary>
        /// Values are in seconds. The active one serves as the per-request limit and also as the
        /// pause between rounds in CheckNetworkConnection.
        /// </summary>
        private const float DEFAULT_TIMEOUT = 5.0f;
        private const float PING_TIMEOUT = 2.0f;

        [SerializeField]
        private List<string> checkUrls = new List<string>
        {
            "https://www.baidu.com",
            "https://www.google.com"
        };

        [SerializeField]
        private bool usePingCheck = false;

        private readonly List<string> pingTargets = new List<string>
        {
            "8.8.8.8",
            "223.5.5.5",
            "1.1.1.1"
        };

        #endregion
        #region 状态

        private Coroutine checkCoroutine;
        private float timeout = DEFAULT_TIMEOUT;
        private bool isChecking;
        /// <summary>
        /// Starts as false, so a first result of false is never logged, while a first result of
        /// true is.
        /// </summary>
        private bool lastConnectState;
        /// <summary>
        /// Null or empty skips the fast path in CheckByHttp and goes straight to the full URL list.
        /// </summary>
        private string lastSuccessUrl;

        /// <summary>
        /// Null means no round has finished yet. Only the loop and the check coroutines write it,
        /// so a reader may briefly see the previous round's value.
        /// </summary>
        private bool? isConnect { get; set; }

        #endregion
        #region Unity生命周期

        void OnEnable()
        {
            Init();
        }

        void OnDisable()
        {
            Dispose();
        }

        #endregion
        #region 核心方法

        /// <summary>
        /// 持续等待直到网络连接可用（阻塞逻辑）
        /// </summary>
        public IEnumerator WaitUntilNetworkConnected(float timeout, float checkInterval, Action<bool> callback)
        {
            // Elapsed time is counted in interval steps, not real time. With timeout 5 and
            // interval 2 it goes 0, 2, 4, 6, so the wait can overshoot to 6 seconds.
            float elapsed = 0f;

            while (isConnect == null && elapsed < timeout)
            {
                yield return new WaitForSeconds(checkInterval);
                elapsed += checkInterval;
            }

            if (isConnect == null)
            {
                Log2.Net.Warning("网络检测初始化超时！");
                callback(false);
                yield break;
            }

            // This loop shares the elapsed budget with the first loop, so the whole wait,
            // initialisation included, is bounded by one timeout plus one interval.
            while (isConnect == false && elapsed < timeout)
            {
                Log2.Net.Warning($"网络异常，等待中... 已耗时: {elapsed:F1}s");
                yield return new WaitForSeconds(checkInterval);
                elapsed += checkInterval;
            }

            // Any other outcome reports false, including a state that is still false when time
            // runs out.
            bool success = isConnect == true;
            if (!success)
            {
                Log2.Net.Warning("网络连接等待超时！");
            }

            callback(success);
        }

        /// <summary>
        /// 获取当前网络连接状态
        /// </summary>
        public ConnectionStatus GetConnectionStatus()
        {
            // Maps the tri-state flag one-to-one; null is the case where no check has completed.
            return isConnect switch
            {
                true => ConnectionStatus.Connected,
                false => ConnectionStatus.Disconnected,
                null => ConnectionStatus.Uninitialized,
            };
        }

        #endregion
        #region 私有方法

        /// <summary>
        /// 初始化网络检查
        /// </summary>
        public void Init()
        {
            // Init is public, so a repeat call while the loop runs only refreshes the timeout and
            // never starts a second loop.
            timeout = usePingCheck ? PING_TIMEOUT : DEFAULT_TIMEOUT;

            if (checkCoroutine == null)
            {
                checkCoroutine = StartCoroutine(CheckNetworkConnection());
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void Dispose()
        {
            if (checkCoroutine != null)
            {
                // Resetting isChecking here matters: without it, a loop restarted by the next Init
                // would hit the guard at its top and exit at once.
                StopCoroutine(checkCoroutine);
                checkCoroutine = null;
            }
            isChecking = false;
        }

        /// <summary>
        /// 检查网络连接状态（协程）
        /// </summary>
        private IEnumerator CheckNetworkConnection()
        {
            while (true)
            {
                // Guards against a second loop running alongside this one; a loop that finds the
                // flag already set ends for good.
                if (isChecking) yield break;
                isChecking = true;

                // 检查Unity网络可达性
                if (!IsNetworkReachable())
                {
                    // No request is sent when the device reports no network.
                    isConnect = false;
                }
                else
                {
                    // 使用Ping或HTTP检查
                    yield return usePingCheck ? StartCoroutine(CheckByPing()) : StartCoroutine(CheckByHttp());
                }

                // 确定连接状态后再打印日志
                if (isConnect.HasValue)
                {
                    // 只有状态发生变化时才打印日志
                    if (lastConnectState != isConnect.Value)
                    {
                        // Logged only on a real change, so a steady state produces no repeated
                        // lines.
                        Log2.Net.Info($"网络状态变化: {isConnect}");
                        lastConnectState = isConnect.Value;
                    }
                }

                isChecking = false;
                // Real-time wait, so pausing via timeScale does not stall the checks.
                yield return new WaitForSecondsRealtime(timeout);
            }
        }

        /// <summary>
        /// 检查Unity网络可达性
        /// </summary>
        private bool IsNetworkReachable()
        {
            // In the editor the reachability test is skipped, and every round goes on to the ping
            // or HTTP check.
            if (Application.isEditor)
            {
                // Unity编辑器中始终返回true，需要特殊处理
                return true;
            }
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        /// <summary>
        /// 使用Ping检查网络
        /// </summary>
        private IEnumerator CheckByPing()
        {
            // All pings start together, and a round succeeds as soon as any one of them has
            // finished with a non-negative time.
            List<Ping> pings = pingTargets.Select(ip => new Ping(ip)).ToList();
            float startTime = Time.realtimeSinceStartup;
            bool hasSuccess = false;

            // 等待Ping完成
            while (Time.realtimeSinceStartup - startTime < timeout)
            {
                foreach (var ping in pings)
                {
                    if (ping.isDone && ping.time >= 0)
                    {
                        hasSuccess = true;
                        break;
                    }
                }

                if (hasSuccess) break;
                // Polls every 0.1 s, so a 2 s timeout gives roughly 20 polls before the round
                // gives up.
                yield return new WaitForSecondsRealtime(0.1f);
            }
            Debug.Log($"isconnected: {hasSuccess}");
            // False when no ping finished successfully within the timeout.
            isConnect = hasSuccess;

        }

        /// <summary>
        /// HTTP检查网络 - 优化版
        /// </summary>
        private IEnumerator CheckByHttp()
        {
            // 优化点1: 首先尝试上次成功的URL
            if (!string.IsNullOrEmpty(lastSuccessUrl))
            {
                UnityWebRequest quickCheck = UnityWebRequest.Get(lastSuccessUrl);
                // The cast truncates to whole seconds, so 5.0 becomes 5 and 2.0 becomes 2.
                quickCheck.timeout = (int)timeout;

                yield return quickCheck.SendWebRequest();

                if (quickCheck.result == UnityWebRequest.Result.Success)
                {
                    isConnect = true;
                    quickCheck.Dispose();
                    yield break;
                }
                else
                {
                    Log2.Net.Warning($"CheckNet 首选URL请求失败: {lastSuccessUrl}, 错误: {quickCheck.error}");
                    // Clearing the URL makes this round, and later ones, fall through to the full
                    // list until some URL succeeds again.
                    lastSuccessUrl = null; // 重置失败的首选URL
                    quickCheck.Dispose();
                }
            }

            // 优化点2: 准备所有请求但不立即等待
            var operations = new List<UnityWebRequestAsyncOperation>();
            var requests = new List<UnityWebRequest>();

            foreach (var url in checkUrls)
            {
                UnityWebRequest request = UnityWebRequest.Get(url);
                request.timeout = (int)timeout;
                // Every request is sent before any waiting, so the checks run in parallel.
                operations.Add(request.SendWebRequest());
                requests.Add(request);
            }

            // 优化点3: 等待任一请求成功
            yield return StartCoroutine(WaitForAnyRequestWithTimeout(operations));

            // 优化点5: 确保资源释放
            foreach (var request in requests)
            {
                // Runs after the wait, so requests still in flight after an early success are
                // disposed too.
                request.Dispose();
            }
        }

        /// <summary>
        /// 等待任一请求成功或全部请求结束，并记录结果
        /// </summary>
        private IEnumerator WaitForAnyRequestWithTimeout(List<UnityWebRequestAsyncOperation> ops)
        {
            // The loop stops once every request is done or any one has succeeded. With an empty
            // list it never runs, and the round reports not connected.
            while (ops.Any(op => !op.isDone))
            {
                if (ops.Any(op => op.isDone && op.webRequest.result == UnityWebRequest.Result.Success))
                {
                    break;
                }
                yield return null;
            }

            // 优化点4: 检查是否有成功请求
            var successfulOp = ops.FirstOrDefault(op =>
                op.isDone && op.webRequest.result == UnityWebRequest.Result.Success);

            if (successfulOp == null)
            {
                // 打印所有失败请求
                var failedOps = ops.Where(op => op.isDone);
                // This branch is reached only when no request succeeded, which means every
                // operation finished, so each failure is logged.
                foreach (var failedOp in failedOps)
                {
                    Log2.Net.Warning($"请求失败: {failedOp.webRequest.url}, 错误: {failedOp.webRequest.error}");
                }
            }

            isConnect = successfulOp != null;
            // Records the first successful operation in list order, or null when none succeeded.
            lastSuccessUrl = successfulOp?.webRequest.url; // 记录成功URL
        }


        /// <summary>
        /// 添加自定义检查URL
        /// </summary>
        public void AddCheckUrl(string url)
        {
            // Duplicates are ignored. The list is read afresh each HTTP round, so changes apply
            // from the next round.
            if (!checkUrls.Contains(url))
            {
                checkUrls.Add(url);
            }
        }

        /// <summary>
        /// 移除检查URL
        /// </summary>
        public void RemoveCheckUrl(string url)
        {
            if (checkUrls.Contains(url))
            {
                checkUrls.Remove(url);
            }
        }

        /// <summary>
        /// 添加Ping目标
        /// </summary>
        public void AddPingTarget(string ip)
        {
            // Duplicates are ignored. Targets are read when a ping round begins, so an edit takes
            // effect on the next round.
            if (!pingTargets.Contains(ip))
            {
                pingTargets.Add(ip);
            }
        }

        /// <summary>
        /// 移除Ping目标
        /// </summary>
        public void RemovePingTarget(string ip)
        {
            if (pingTargets.Contains(ip))
            {
                pingTargets.Remove(ip);
            }
        }

        /// <summary>
        /// 设置检查方式
        /// </summary>
        public void SetUsePingCheck(bool enablePing)
        {
            usePingCheck = enablePing;
            // The new timeout takes effect after the current wait, and a round already running
            // keeps its old mode.
            timeout = usePingCheck ? PING_TIMEOUT : DEFAULT_TIMEOUT;
        }

        #endregion
    }
}
