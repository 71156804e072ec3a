/*
 * Keeps per-bundle load state and parent reference counts for Unity asset bundles, plus a static
 * scheduler that starts a coroutine on LiveVideoManager.Instance. An AssetBundleEntry is built in
 * the loading state with its own name as its first reference. Callers either queue a callback on
 * ONLoaded while the bundle is loading, or get the bundle at once when it is loaded. A
 * load-completion method fires that queue and then clears it. Unload stamps and delays are stored
 * and read back as elapsed seconds. A static list shared by every entry records loaded bundle
 * names between a start call and a stop call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GartaZa;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// All Request methods share _probeCallCount, which is only ever incremented, so once a method's
/// threshold is reached each later call to it starts another coroutine. ProbeTimeLimit is never
/// assigned and stays 0, so the time test compares against seconds since startup: RequestCleanup
/// fires after 30 s even on its first call.
/// </summary>
static class CleanupScheduler
{
	#pragma warning disable CS0414
	private const int MaxProbeCalls = 30;
	private const int FrameDampThreshold = 10;
	private static readonly float ProbeTimeLimit;
	private static int _probeCallCount;
	#pragma warning restore CS0414
	public static void RequestCleanup()
	{
		_probeCallCount++;
		if (_probeCallCount >= FrameDampThreshold ||
			Time.realtimeSinceStartup - ProbeTimeLimit > 30.0f)
		{
			// LiveVideoManager.Instance must be non-null here, or the call throws before any
			// coroutine starts.
			LiveVideoManager.Instance.StartCoroutine(
				PerformCleanup());
		}
	}
	public static void RequestCleanupSoon()
	{
		_probeCallCount++;
		// Because the counter is shared, the second call to any Request method overall already
		// meets the threshold of 2.
		if (_probeCallCount >= 2 || Time.realtimeSinceStartup - ProbeTimeLimit > 4955.0f)
		{
			LiveVideoManager.Instance.StartCoroutine(PerformCleanup());
		}
	}
	public static void RequestCleanupLazily()
	{
		_probeCallCount++;
		if (_probeCallCount >= 70 || Time.realtimeSinceStartup - ProbeTimeLimit > 1636.0f)
		{
			LiveVideoManager.Instance.StartCoroutine(PerformCleanup());
		}
	}
	public static void RequestCleanupOnBudget()
	{
		_probeCallCount++;
		if (_probeCallCount >= 31 || Time.realtimeSinceStartup - ProbeTimeLimit > 9459.0f)
		{
			LiveVideoManager.Instance.StartCoroutine(PerformCleanup());
		}
	}
	/// <summary>
	/// Yields a single frame and then ends.
	/// </summary>
	private static IEnumerator PerformCleanup()
	{
		yield return null;
	}
	public static void RequestCleanupNow()
	{
		_probeCallCount++;
		// After the increment the counter is at least 1, so the -41 comparison is met and the
		// coroutine starts on this call.
		if (_probeCallCount >= -41 || Time.realtimeSinceStartup - ProbeTimeLimit > 2424.0f)
		{
			LiveVideoManager.Instance.StartCoroutine(PerformCleanup());
		}
	}
}
/// <summary>
/// ReferenceCount tracks the distinct lowercased parent names held in parentABNameList, and the
/// methods below change the two together.
/// </summary>
public class AssetBundleEntry
{
	#pragma warning disable CS0414
	private static bool _trackingEnabled = false;
	#pragma warning restore CS0414
	public string assetBundleName;
	public List<string> parentABNameList;
	public AssetBundle LoadedBundle { get; internal set; }
	public long assetBundleSize;
	public int GetReferenced()
	{
		return ReferenceCount;
	}
	public int ReferenceCount { get; set; }
	public void UpdateWaitUnloadCurrentTime()
	{
		// Stores the current UTC time as whole Unix seconds, which the elapsed-time getters
		// subtract.
		waitUnloadCurrentTime =
			new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds();
	}
	public static string[] OnStopStatisticsCacheAssetList()
	{
		_trackingEnabled = false;
		// GetRange and ToArray copy the names, so the returned array is unaffected by the Clear
		// that follows.
		string[] list =
			StatisticsCacheAssetList.GetRange(0,
				StatisticsCacheAssetList.Count).ToArray();
		StatisticsCacheAssetList.Clear();
		return list;
	}
	//资源状态
	public AssetBundleState assetBundleState;
	//资源加载成功后的回调
	public AssetBundleLoadedCallback ONLoaded;
	public long waitUnloadCurrentTime;
	public Action<Action<bool>> unloadAction;
	public Action<bool> unloadCompletedAction;
	public int waitUnloadTime;
	public void RunUnloadAction()
	{
		// Hands the stored completion callback to the stored unload action; with no action set,
		// nothing runs and the completion callback is never called.
		unloadAction?.Invoke(unloadCompletedAction);
	}
	public void SetWaitUnloadTime(int time)
	{
		waitUnloadTime = time;
	}
	public float LoadStartTime { get; set; }
	public long GetUnloadElapsedSeconds()
	{
		// Example: stamped at 1000 and read at 1030 gives 30. Before any stamp,
		// waitUnloadCurrentTime is 0, so the result is the whole current Unix time.
		return new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds() -
			waitUnloadCurrentTime;
	}
	public void ApplyBundleSize(long size)
	{
		// Zero or negative sizes are ignored, leaving the earlier size in place.
		if (size > 0)
		{
			assetBundleSize = size;
		}
	}
	public void RecordUnloadTime()
	{
		waitUnloadCurrentTime =
			new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds();
	}
	public void SetUnloadDelay(int time)
	{
		waitUnloadTime = time;
	}
	public long ReadBundleSize()
	{
		return assetBundleSize;
	}
	public static void BeginStatisticsRecording()
	{
		_trackingEnabled = true;
		// Starting a recording discards names left from an earlier one.
		StatisticsCacheAssetList.Clear();
	}
	public long MeasureIdleSeconds()
	{
		return new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds() -
			waitUnloadCurrentTime;
	}
	public void StoreBundleSize(long size)
	{
		if (size > 0)
		{
			assetBundleSize = size;
		}
	}
	public void callRes(string parentAbName, UnityAction<AssetBundle> action)
	{
		// While loading, the action is queued on ONLoaded and no parent reference is added; only
		// the loaded branch calls Referenced. In STATE_NONE the action is dropped and never
		// called.
		switch (assetBundleState)
		{
			case AssetBundleState.STATE_LOADING:
				ONLoaded += a => action(a);
				break;
			case AssetBundleState.STATE_LOADED:
			{
				Referenced(parentAbName);
				action(LoadedBundle);
				break;
			}
			case AssetBundleState.STATE_NONE:
				break;
			default:
				break;
		}
	}
	public long GetWaitUpdateTimeTD()
	{
		return new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds() -
			waitUnloadCurrentTime;
	}
	public void ApplyUnloadDelay(int time)
	{
		waitUnloadTime = time;
	}
	public AssetBundleEntry(string bundleName, UnityAction<AssetBundle> onCompletedLoaded)
	{
		parentABNameList = new List<string>();
		assetBundleName = bundleName;
		assetBundleState = AssetBundleState.STATE_LOADING;
		// The bundle counts as its own first parent, so ReferenceCount starts at 1.
		Referenced(bundleName);
		LoadStartTime = Time.realtimeSinceStartup;
		if (onCompletedLoaded != null)
			ONLoaded += a => onCompletedLoaded(a);
	}
	/// <summary>
	/// Same branches and effects as callRes.
	/// </summary>
	public void WaitForLoadedBundle(string parentAbName, UnityAction<AssetBundle> action)
	{
		switch (assetBundleState)
		{
			case AssetBundleState.STATE_LOADING:
				ONLoaded += a => action(a);
				break;
			case AssetBundleState.STATE_LOADED:
			{
				Referenced(parentAbName);
				action(LoadedBundle);
				break;
			}
			case AssetBundleState.STATE_NONE:
				break;
			default:
				break;
		}
	}
	public long ComputeIdleSeconds()
	{
		return new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds() - waitUnloadCurrentTime;
	}
	public void RemoveParentReference(string parentAbName)
	{
		// The name is not lowercased here, so only an already-lowercase name matches.
		// Referenced("UI_Main") stores "ui_main", and RemoveParentReference("UI_Main") then leaves
		// the count unchanged.
		if (parentABNameList.Contains(parentAbName))
		{
			ReferenceCount -= 1;
			parentABNameList.Remove(parentAbName);
		}
	}
	public void AssignBundleSize(long size)
	{
		if (size > 0)
		{
			assetBundleSize = size;
		}
	}
	public void SetUnloadDelayTime(int time)
	{
		waitUnloadTime = time;
	}
	public void QueueLoadedBundleCallback(string parentAbName, UnityAction<AssetBundle> action)
	{
		switch (assetBundleState)
		{
			case AssetBundleState.STATE_LOADING:
				ONLoaded += a => action(a);
				break;
			case AssetBundleState.STATE_LOADED:
			{
				Referenced(parentAbName);
				action(LoadedBundle);
				break;
			}
			case AssetBundleState.STATE_NONE:
				break;
			default:
				break;
		}
	}
	public void CompleteBundleLoad(string parentAbName, AssetBundle assetBundle)
	{
		// State is set to loaded before ONLoaded runs, so a callback that calls callRes gets the
		// bundle at once. Clearing ONLoaded afterwards makes each queued action run only once.
		// assetBundle must be non-null because its name is read.
		Referenced(parentAbName);
		LoadedBundle = assetBundle;
		assetBundleState = AssetBundleState.STATE_LOADED;
		ONLoaded?.Invoke(assetBundle);
		ONLoaded = null;
		MaybeTrackAsset(assetBundle.name);
	}
	public void AssignUnloadAction(Action<Action<bool>> action, Action<bool> onCompletedAction)
	{
		unloadAction = action;
		unloadCompletedAction = onCompletedAction;
	}
	public void StampUnloadTime()
	{
		waitUnloadCurrentTime =
			new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds();
	}
	public void SetAssetBundleSize(long size)
	{
		if (size > 0)
		{
			assetBundleSize = size;
		}
	}
	/// <summary>
	/// Same steps and order as CompleteBundleLoad.
	/// </summary>
	public void FinishBundleLoad(string parentAbName, AssetBundle assetBundle)
	{
		Referenced(parentAbName);
		LoadedBundle = assetBundle;
		assetBundleState = AssetBundleState.STATE_LOADED;
		ONLoaded?.Invoke(assetBundle);
		ONLoaded = null;
		MaybeTrackAsset(assetBundle.name);
	}
	public long GetSize()
	{
		return assetBundleSize;
	}
	public void TrackParentReference(string parentAbName)
	{
		// Lowercasing makes "UI" and "ui" one parent, so a repeated parent does not raise the
		// count twice.
		parentAbName = parentAbName.ToLower();
		if (!parentABNameList.Contains(parentAbName))
		{
			ReferenceCount += 1;
			parentABNameList.Add(parentAbName);
		}
	}
	public void AddParentReference(string parentAbName)
	{
		parentAbName = parentAbName.ToLower();
		if (!parentABNameList.Contains(parentAbName))
		{
			ReferenceCount += 1;
			parentABNameList.Add(parentAbName);
		}
	}
	public void UnReferenced(string parentAbName)
	{
		// As in RemoveParentReference, the name is compared without lowercasing.
		if (parentABNameList.Contains(parentAbName))
		{
			ReferenceCount -= 1;
			parentABNameList.Remove(parentAbName);
		}
	}
	public void InvokeUnloadAction()
	{
		unloadAction?.Invoke(unloadCompletedAction);
	}
	public void SetUnloadAction(Action<Action<bool>> action, Action<bool> onCompletedAction)
	{
		unloadAction = action;
		unloadCompletedAction = onCompletedAction;
	}
	public void RegisterParentAbName(string parentAbName)
	{
		parentAbName = parentAbName.ToLower();
		if (!parentABNameList.Contains(parentAbName))
		{
			ReferenceCount += 1;
			parentABNameList.Add(parentAbName);
		}
	}
	public static string[] FlushStatisticsCacheAssetList()
	{
		_trackingEnabled = false;
		string[] list =
			StatisticsCacheAssetList.GetRange(0,
				StatisticsCacheAssetList.Count).ToArray();
		StatisticsCacheAssetList.Clear();
		return list;
	}
	public static void StartStatisticsRecording()
	{
		_trackingEnabled = true;
		StatisticsCacheAssetList.Clear();
	}
	public static void OnStartStatisticsCacheAssetList()
	{
		_trackingEnabled = true;
		StatisticsCacheAssetList.Clear();
	}
	public void Unload(bool isThorough)
	{
		// The entry's state is left as it was, so after an unload a call like callRes in the
		// loaded state hands null to its action. isThorough is passed straight to
		// AssetBundle.Unload.
		CleanReferenced();
		if (LoadedBundle != null)
		{
			LoadedBundle.Unload(isThorough);
		}
		LoadedBundle = null;
	}
	/// <summary>
	/// Shared by every entry; MaybeTrackAsset adds to it only between a start call and a stop call.
	/// </summary>
	public static List<string> StatisticsCacheAssetList = new List<string>();
	public long GetAssetBundleSizeBytes()
	{
		return assetBundleSize;
	}
	public int GetWaitUnloadTime()
	{
		return waitUnloadTime;
	}
	public void onLoaded(string parentAbName, AssetBundle assetBundle)
	{
		// Same steps and order as CompleteBundleLoad.
		Referenced(parentAbName);
		LoadedBundle = assetBundle;
		assetBundleState = AssetBundleState.STATE_LOADED;
		ONLoaded?.Invoke(assetBundle);
		ONLoaded = null;
		MaybeTrackAsset(assetBundle.name);
	}
	public long GetSecondsSinceUnloadStamp()
	{
		return new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds() -
			waitUnloadCurrentTime;
	}
	public void CleanReferenced()
	{
		// Only the count is reset. parentABNameList keeps its names, so a later Referenced with a
		// name already in the list does not raise the count again.
		ReferenceCount = 0;
	}
	public void Referenced(string parentAbName)
	{
		parentAbName = parentAbName.ToLower();
		if (!parentABNameList.Contains(parentAbName))
		{
			ReferenceCount += 1;
			parentABNameList.Add(parentAbName);
		}
	}
	public void ApplyUnloadAction(Action<Action<bool>> action, Action<bool> onCompletedAction)
	{
		unloadAction = action;
		unloadCompletedAction = onCompletedAction;
	}
	public static string[] TakeStatisticsCacheAssetList()
	{
		_trackingEnabled = false;
		string[] list =
			StatisticsCacheAssetList.GetRange(0,
				StatisticsCacheAssetList.Count).ToArray();
		StatisticsCacheAssetList.Clear();
		return list;
	}
	public static string[] DrainStatisticsCacheAssetList()
	{
		_trackingEnabled = false;
		string[] list =
			StatisticsCacheAssetList.GetRange(0,
				StatisticsCacheAssetList.Count).ToArray();
		StatisticsCacheAssetList.Clear();
		return list;
	}
	private void MaybeTrackAsset(string assetName)
	{
		if (!_trackingEnabled)
			return;
		// Duplicate names are skipped, so a bundle loaded twice during one recording appears once.
		if (!StatisticsCacheAssetList.Contains(assetName))
			StatisticsCacheAssetList.Add(assetName);
	}
	public long QueryBundleSize()
	{
		return assetBundleSize;
	}
}
