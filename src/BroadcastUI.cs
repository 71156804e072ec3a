/*
 * Shows a top-layer broadcast banner that periodically displays a random name and amount from the
 * exchange display lists, and sends the same record through updateRecordList. OnShow places the
 * banner for the main or rain-play screen and runs fx, which starts the background effect and the
 * one-second tick. It then wires both record buttons and loads the lists, or takes the tick off
 * again if ExchangeRecordConfig is missing. Listeners for the hide/show and screen-open messages
 * toggle or move the banner, and UnregisterListeners removes them together with the tick.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GartaZa;
using Spine.Unity;
using UnityEngine;

public class BroadcastUI : UIBase
{
    private BroadcastModule _viewPanel;

    private BroadcastPanel _block;

    private BroadcastTextPanel cast_broadcast_text;

    private List<string> name_list;

    private List<string> money_list;

    private Action action;

    /// <summary>
    /// Starting at 11 makes the first broadcast fire after 10 ticks. After that, time runs from 0
    /// up to 21, so later broadcasts come every 21 ticks.
    /// </summary>
    private int time = 11;

    private bool isBroadShow = true;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="ctrl">控制器</param>
    public BroadcastUI(BroadcastModule ctrl) : base(ctrl)
    {
        uiName = "BroadcastUI";
        _viewPanel = ctrl;
    }

    private void UpdateBroadcast()
    {
        time++;
        if (time > 20)
        {
            time = 0;
            // name_list and money_list are filled only when ExchangeRecordConfig exists; without
            // it OnShow takes this handler off the tick again.
            int idx = UnityEngine.Random.Range(0, name_list.Count);
            int idx2 = UnityEngine.Random.Range(0, money_list.Count);
            Debug.Log(cast_broadcast_text.cast_text.text);
            string nameuse = name_list[idx];
            // Names longer than four characters are cut to four plus an ellipsis, so "abcdefg"
            // becomes "abcd...".
            if (nameuse.Length > 4)
            {
                nameuse = nameuse.Substring(0, 4) + "...";
            }
            // decimal.Parse throws on an entry that is not numeric. The formatted amount is what
            // gets displayed, while the record string below uses the raw list entry.
            string moneyuse = GameHelper.Get102Str(decimal.Parse(money_list[idx2]));

            string tes = string.Format(GameHelper.getDesByKey("makeup_4"), nameuse, moneyuse, ServerClock.GetCurrDateTime());
            cast_broadcast_text.cast_text.text = tes;
            // t0 plays now and t1 plays 3.5 seconds later; the true argument makes that delay
            // ignore the time scale.
            _block.t0.Play();
            DOVirtual.DelayedCall(3.5f, CastText, true);
            // Joins name, raw amount and server time with hyphens, for example "abcd...-100-"
            // followed by the time.
            string tex = nameuse + "-" + money_list[idx2] + "-" + ServerClock.GetCurrDateTime();
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.updateRecordList, tex);
        }
    }

    private void openmain(object args = null)
    {
        // Base height on the main screen. Another 68 is added when the safe area ends short of the
        // screen top, for example height 2400 with safe-area yMax 2332.
        _block.group_.y = 170;
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            _block.group_.y += 68;
        }
    }

    protected override void OnInitialize()
    {
    }

    private void fx()
    {
        // Tick subscription starts here and is removed in UnregisterListeners.
        SingletonUnity<HallManager>.Instance.OneSecondTick += UpdateBroadcast;
        // Attaches the fx_broad effect to the text background, loops its "animation" track 0 and
        // scales the background to 110%.
        SkeletonAnimation sp_ty;
        sp_ty = SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_block.broad_cast_text.bg_panel, FxId.fx_broad, ref action);
        sp_ty.state.SetAnimation(0, "animation", true);
        _block.broad_cast_text.bg_panel.scale = new Vector2(1.1f, 1.1f);
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.hideBroadCast, this.closebroad);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.showBroadCast, this.openbroad);
        EventDispatcher<UIEventType, uint, object>.Instance.RemoveListener(UiMessageIds.MainUI_Open, this.openmain);
        EventDispatcher<UIEventType, uint, object>.Instance.RemoveListener(UiMessageIds.RainPlayUI_Open, this.openrainplay);
        SingletonUnity<HallManager>.Instance.OneSecondTick -= UpdateBroadcast;
    }

    protected override void OnOpenAnimation()
    {
    }

    protected override void OnHide()
    {
    }

    /// <summary>
    /// 初始化UI选项
    /// </summary>
    /// <param name="op">ui参数</param>
    protected override void ConfigureUI(UIConfig op)
    {
        op.packageName = "ZM_Common_01";
        op.assetName = "com_broadcast1";

        op.layerType = UILayer.Highest;
        op.isNeedOpenAnim = false;
        op.isNeedCloseAnim = false;
        op.isNeedUIMask = false;
    }

    void CastText()
    {
        _block.t1.Play();
    }

    private void closebroad(object args = null)
    {
        Debug.Log("hide");
        isBroadShow = false;
        // Only hides the block; the tick keeps running and keeps replacing the text while it is
        // hidden.
        _block.visible = false;
    }

    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.hideBroadCast, this.closebroad);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.showBroadCast, this.openbroad);
        EventDispatcher<UIEventType, uint, object>.Instance.AddListener(UiMessageIds.MainUI_Open, this.openmain);
        EventDispatcher<UIEventType, uint, object>.Instance.AddListener(UiMessageIds.RainPlayUI_Open, this.openrainplay);
    }

    private void openrainplay(object args = null)
    {
        // Same notch rule as openmain, but with a base y of 350.
        _block.group_.y = 350;
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            _block.group_.y += 68;
        }
    }

    private void OpenRecordView()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RecordViewUI_Open, null);
    }

    private void openbroad(object args = null)
    {
        Debug.Log("show");
        isBroadShow = true;
        _block.visible = true;
    }

    protected override void BindView()
    {
        _block = baseUI as BroadcastPanel;
    }

    protected override void OnShow(object args)
    {
        // Centers a 1080-wide banner; a root width of 1200 gives x 60.
        _block.x = (AudioSettings.root.width - 1080) / 2;
        fx();
        // Chooses the position for whichever screen exists at open time. Later screen-open
        // messages move the banner again through the listeners.
        if (SingletonUnity<UIManager>.Instance.IsExistUI("RainPlayUI"))
        {
            openrainplay();
        }
        else
        {
            openmain();
        }
        cast_broadcast_text = _block.broad_cast_text;

        ButtonUtil.SetClick(_block.btn_record, OpenRecordView, false, true);
        ButtonUtil.SetClick(_block.broad_cast_text.btn_broad, OpenRecordView, false, true);

        // Removes the handler that fx just added, leaving the banner text static, and returns
        // before the lists are assigned.
        if (ConfigManager.GetConfig<ExchangeRecordConfig>() == null)
        {
            SingletonUnity<HallManager>.Instance.OneSecondTick -= UpdateBroadcast;
            return;
        }
        name_list = ExchangeDisplayLists.config_name_list;
        money_list = ExchangeDisplayLists.config_money_list;
    }
}
