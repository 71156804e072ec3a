/*
 * Loading screen whose progress bar on a 0 to 100 scale is driven by DOTween tweens kept in
 * CurProgress. OnShow applies the saved language, dispatches the background open message, resets
 * the bar and starts a coroutine that tweens it toward 98 over 12 seconds. Hot-fix progress events
 * kill that tween and set the bar value directly, and a reconnection event starts the slow tween
 * again from wherever the bar is. CheckAgree, called by the controller, swaps in a 0.1 second
 * tween to 100 and then closes the view through the controller while isAllow is true.
 */
using System;
using System.Collections;
using DG.Tweening;
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

public class LoadingView3 : UIBase
{
    LoadingController ctrl;
    LiveUnlockModel model;
    LoadingView view;
    protected ProgressBar progressBarComponent;
    private bool isAllow = true;

    protected int pendingValue;
    Tweener CurProgress;
    /// <summary>
    /// 协程里 进度条工作
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetProgress()
    {
        // The slow tween stops at 98, so only the final tween in CheckAgree reaches 100.
        CurProgress = DOTween.To(() => view.com_pb.value, x => view.com_pb.value = x, 98, 12f);
        yield return CurProgress;
    }
    public void CheckAgree()
    {
        // Killed first so the slow tween and the finishing tween do not both write the bar value.
        CurProgress.Kill();
        CurProgress = DOTween.To(() => view.com_pb.value, x => view.com_pb.value = x, 100, 0.1f).OnComplete(() =>
        {
            if (isAllow == false) return;
            ctrl.CloseUI();
        });        
    }
    protected override void OnShow(System.Object args)
    {
        string language = LocalConfig.ReadString("LangIdKey");
        // A missing or blank stored language falls back to "en".
        if (StringUtil.IsNullOrWhiteSpace(language))
        {
            language = "en";
        }
        SingletonUnity<UIManager>.Instance.SetSwitchLanguage(language);
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenBgUI_Open, null);

        view.com_pb.max = 100;
        view.com_pb.value = 0;

        CoroutineHost.StartCoroutine(SetProgress());
    }
    protected override void OnHide()
    {
        // Stops the running tween so it no longer writes to the bar once the view is hidden.
        CurProgress.Kill();
    }
    protected override void BindView()
    {
        view = baseUI as LoadingView;
    }

    public LoadingView3(LoadingController _ctrl) : base(_ctrl)
    {
        uiName = "LoadingUI";
        ctrl = _ctrl;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Loading_25";
        config.assetName = "com_loading";
        config.layerType = UILayer.Loading;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = false;
    }

    private void UpdateHotFixMax(System.Object obj)
    {
        if (obj != null)
        {
            int _max = (int)obj;
        }
    }
    private void UpdateHotFixProgress(System.Object obj)
    {
        if (obj != null)
        {
            CurProgress.Kill();
            
            int curHotFixIndex = (int)obj;
            // The int is used as the bar value on the 0 to 100 scale set in OnShow, so 40 shows
            // the bar at 40 percent.
            view.com_pb.value = curHotFixIndex;           
            return;                        
        }
    }

    void Net_reconnection(System.Object args = null)
    {
        // Starts a new slow tween from the bar's current value, so a bar left at 40 by hot-fix
        // progress climbs toward 98 again.
        CoroutineHost.StartCoroutine(SetProgress());
    }

    protected override void OnInitialize()
    {
    }

    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UpdateHotFixMax, UpdateHotFixMax);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UpdateHotFixProgress, UpdateHotFixProgress);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Network_reconnection, Net_reconnection);
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UpdateHotFixMax, UpdateHotFixMax);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UpdateHotFixProgress, UpdateHotFixProgress);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Network_reconnection, Net_reconnection);
    }
}

#endregion
