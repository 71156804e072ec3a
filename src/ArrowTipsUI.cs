/*
 * Shows a popup tip dialog whose look comes from the int passed to Open, with a rewarded-video
 * button guarded by a per-state cooldown slot. OnShow blocks board touches, wires the buttons
 * through init, derives cdIndex from the state and subscribes UpdateTime to the one-second tick.
 * OnHide undoes the touch block and the tick subscription. UpdateTime compares the stored cooldown
 * end with the current time, then either locks the watch button and shows the time left, or
 * unlocks it.
 */
using System;
using GartaZa;
using UnityEngine;

public class ArrowTipsUI : UIBase
{
    private ArrowTipsModule _module;

    private TipsDialog _viewComponent;
    /// <summary>
    /// Index into GameData.NewWatchCd, set to state plus 5, so state 1 uses slot 6.
    /// </summary>
    private int cdIndex;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="ctrl">控制器</param>
    public ArrowTipsUI(ArrowTipsModule ctrl) : base(ctrl)
    {
        uiName = "ArrowTipsUI";
        _module = ctrl;
    }

    private void UpdateTime()
    {
        WatchButton wTBtn = _viewComponent.btn_watch;
        // The cooldown is active while the stored end value exceeds the current time converted to
        // int; for example, end 1000 and now 940 shows the difference of 60, formatted by
        // TimeFormat.
        if (GameData.NewWatchCd.Value[cdIndex] > Convert.ToInt32(GameHelper.GetNowTime(false)))
        {
            wTBtn.touchable = false;
            wTBtn.can.selectedIndex = 1;
            wTBtn.text.text = GameUtils.TimeFormat(GameData.NewWatchCd.Value[cdIndex] -
                                                   Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
        }
        else
        {
            _viewComponent.btn_watch.touchable = true;

            wTBtn.can.selectedIndex = 0;
            wTBtn.text.text = "Use Item";
        }
    }

    protected override void RegisterListeners()
    {
    }

    /// <summary>
    /// 初始化UI选项
    /// </summary>
    /// <param name="op">ui参数</param>
    protected override void ConfigureUI(UIConfig op)
    {
        op.packageName = "Arrow_game";
        op.assetName = "com_tips";

        op.layerType = UILayer.Popup;
        op.isNeedUIMask = true;
        op.isNeedOpenAnim = true;
        op.isNeedCloseAnim = true;
    }

    /// <summary>
    /// 窗口创建回调, 可以获取组件，或进行一些操作
    /// </summary>
    protected override void BindView()
    {
        _viewComponent = baseUI as TipsDialog;
    }

    protected override void OnOpenAnimation()
    {
        GameUtils.FadeIn(_viewComponent, 0.3f, 0f);
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnInitialize()
    {
    }

    /// <summary>
    /// 窗口关闭回调, 可以制作一些关闭效果
    /// </summary>
    protected override void OnHide()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
        GameUtils.FadeOut(_viewComponent, 0.3f, 0f);
        SingletonUnity<HallManager>.Instance.OneSecondTick -= UpdateTime;
    }

    private void init(int state)
    {
        void OnVideo(bool isSuccess)
        {
            if (isSuccess)
            {
                Debug.Log($"isSuccess tips state = {state} ");
                // Uses cdIndex, which OnShow sets after init runs; the click can only come
                // later, so the value is ready by then.
                GameHelper.SetWatchCd(cdIndex);
                // Sends the same state value that chose the dialog's look.
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UseProps, state);
                CtrlCloseUI();
            }
        }

        _viewComponent.state.selectedIndex = state;
        Debug.Log($"tips state = {state} ");
        ButtonUtil.SetClick(_viewComponent.btn_watch, () =>
        {
            // State 1 passes "deletePop" as the ad key; any other state passes "HintPop".
            GameHelper.ShowVideoAd(state == 1 ? "deletePop" : "HintPop", OnVideo);
        }, false, true);
        ButtonUtil.SetClick(_viewComponent.btn_close, CtrlCloseUI, false, true);
    }

    protected override void OnShow(object data)
    {
        // Blocks board touches while the dialog is open; OnHide sends true to allow them
        // again.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        // Without data, init is skipped, so no buttons are wired and cdIndex keeps 0, since the
        // module builds a new window for each open.
        if (data != null)
        {
            init((int) data);
            cdIndex = ((int) data) + 5;
        }

        // Must be removed again in OnHide, or the closed dialog would keep getting ticks.
        SingletonUnity<HallManager>.Instance.OneSecondTick += UpdateTime;
        UpdateTime();

        // The piggy-bank icon is only switched on here; nothing in this class hides it again.
        if (GameHelper.IsGiftSwitch() && ConfigManager.GetCommonConf().PiggyBankSwitch == 1)
        {
            _viewComponent.btn_watch.img_saveingpot.visible = true;
        }
    }
}
