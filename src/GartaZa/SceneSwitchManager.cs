/*
 * Runs a caller's callback after a short delay, using coroutines started on this manager's own
 * component. SwitchInitialScene waits one frame and then calls it. SwitchScene waits on the
 * TimeConstants wait object, forces a full garbage collection, blocks until pending finalizers
 * finish, and then calls it. Both pass param through unchanged, and each call starts its own
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

namespace GartaZa
{
    public sealed class SceneSwitchManager : BaseUnityManager<SceneSwitchManager>
    {
        /// <summary>
        /// 是否输出调试日志
        /// </summary>
        private const bool _isPrintLog = false;

        /// <summary>
        /// Receives the same param object that was given to SwitchInitialScene or SwitchScene.
        /// </summary>
        public delegate void SceneLoadCallback(object param);

        #region 公共方法

        /// <summary>
        /// 跳转初始化场景
        /// </summary>
        /// <param name="idx">目标场景索引</param>
        /// <param name="loadHandler">加载完成回调</param>
        public void SwitchInitialScene(int idx, SceneLoadCallback loadHandler, object param)
        {
            StartCoroutine(DelayedCallbackCoroutine(idx, loadHandler, param));
        }

        /// <summary>
        /// 切换到指定场景
        /// </summary>
        /// <param name="idx">预留参数</param>
        /// <param name="loadHandler">加载完成回调</param>
        public void SwitchScene(int idx, SceneLoadCallback loadHandler, object param)
        {
            StartCoroutine(LoadSceneCoroutine(idx, loadHandler, param));
        }

        #endregion

        #region 私有协程

        IEnumerator DelayedCallbackCoroutine(int idx, SceneLoadCallback loadHandler, object param)
        {
            // A plain float is not a wait instruction, so Unity resumes the coroutine on the next
            // frame rather than after 0.01 seconds.
            yield return 0.01f;

            // A null handler is accepted, and the coroutine then just ends.
            if (loadHandler != null)
            {
                loadHandler(param);
            }
        }

        IEnumerator LoadSceneCoroutine(int idx, SceneLoadCallback loadHandler, object param)
        {
            yield return TimeConstants.WaitFor100ms;

            // 1. 释放不再使用的资源
            GC.Collect();
            // 2. 等待GC完成
            GC.WaitForPendingFinalizers();
            // WaitForPendingFinalizers blocks the main thread, so the callback runs in the same
            // frame, after the collection and all queued finalizers are done.
            if (loadHandler != null)
            {
                loadHandler(param);
            }
        }

        #endregion
    }
}
