/*
 * Shows a lucky wheel popup with a daily spin limit; each spin starts only after a rewarded video
 * ad succeeds. OnShow restores the stored reset day, zeroes the daily spin count on a new day,
 * collects the eight award widgets, subscribes to a once-a-second button refresh and wires up the
 * buttons. A click must pass the spinning, cooldown and pending-ad checks before it requests an
 * ad. On success the code picks a weighted slot, tweens the disc to it over spinDuration seconds,
 * plays the win animation and grants the reward 1.5 seconds later. Granting starts a cooldown of
 * wheelTimes[1] and adds one to the daily count, which is capped by wheelTimes[0].
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GartaZa;
using Spine;
using Spine.Unity;
using UnityEngine;

public class WheelViewUI : UIBase
{
    /// <summary>
    /// Per-slot chance weights that InitWheel copies from the configs; GetIndexByChanceList picks
    /// an index into this array.
    /// </summary>
    private readonly int[] weights = new int[8];
    private WheelViewUICtrl controller;
    private WheelView2 wheelModel;
    private List<CoinAward> awardSlots = new List<CoinAward>();
    private bool isSpinning;
    /// <summary>
    /// Stays false while a video ad request is pending, so further clicks cannot start a second
    /// request.
    /// </summary>
    private bool canRequestAd = true;
    private SkeletonAnimation wheelLightAnim;
    /// <summary>
    /// Filled by SetFx through ref; OnHide invokes it to release the wheel light effect.
    /// </summary>
    private Action fxReleaseAction;
    private List<TurntableConfig> turntableConfigs;
    private PrizeWheel wheelPanel;
    private float spinDuration = 7f;
    private DateTime lastResetDate;
    /// <summary>
    /// PlayerPrefs key that holds the last reset day in yyyy-MM-dd form.
    /// </summary>
    private const string LastResetDateKey = "Wheel_new_days";
    /// <summary>
    /// Holds the delayed call that ends a spin; GrantReward sets it back to null.
    /// </summary>
    private Tween spinDelayTween;

    public WheelViewUI(WheelViewUICtrl ctrl) : base(ctrl)
    {
        uiName = "WheelViewUI";
        controller = ctrl;
    }

    protected override void OnShow(object args)
    {
        LoadResetDate();
        ResetDailyCountIfNewDay();
        // The widgets award1 to award8 are appended in order, so awardSlots[i] pairs with
        // turntableConfigs[i] in RefreshAwards and InitWheel.
        var disc = wheelPanel.disc;
        awardSlots.Add(disc.award1);
        awardSlots.Add(disc.award2);
        awardSlots.Add(disc.award3);
        awardSlots.Add(disc.award4);
        awardSlots.Add(disc.award5);
        awardSlots.Add(disc.award6);
        awardSlots.Add(disc.award7);
        awardSlots.Add(disc.award8);
        // Called once a second while open. OnHide removes it again.
        SingletonUnity<HallManager>.Instance.OneSecondTick += RefreshSpinButton;
        // The configs must be loaded before RefreshAwards and InitWheel, which index them by slot.
        turntableConfigs = ConfigManager.GetConfig<TurntableConfig>();
        wheelLightAnim = SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(wheelPanel.light_parent, FxId.fx_wheel, ref fxReleaseAction);
        RefreshSpinButton();
        RefreshAwards();
        InitWheel();
    }

    private void LoadResetDate()
    {
        // With no stored value, today is saved, so the first open never resets the count; a stored
        // value not in yyyy-MM-dd form makes ParseExact throw FormatException.
        var text = PlayerPrefs.GetString(LastResetDateKey, "");
        if (!string.IsNullOrEmpty (text))
        {
            lastResetDate = DateTime.ParseExact(text, "yyyy-MM-dd", null);
            return;
        }
        lastResetDate = DateTime.Today;
        SaveResetDate();
    }

    private void ResetDailyCountIfNewDay()
    {
        var today = DateTime.Today;
        // Both values are at midnight, so they differ only when the stored day is not today; a day
        // stored earlier resets the daily count to 0 and saves today.
        if (lastResetDate != today)
        {
            GameData.ThisDayWatchSlyderVideoNum.Value = 0;
            lastResetDate = today;
            SaveResetDate();
        }
    }

    private void SaveResetDate()
    {
        PlayerPrefs.SetString(LastResetDateKey, lastResetDate.ToString("yyyy-MM-dd"));
        PlayerPrefs.Save();
    }

    private void InitWheel()
    {
        // The looping daiji animation plays while no spin is running; StartSpin and OnSpinStopped
        // replace it, and ShowIdleAfterReward restores it.
        wheelLightAnim.state.SetAnimation(0, "daiji", true);
        // Needs turntableConfigs to have at least awardSlots.Count entries, and no more than eight
        // award slots, the length of weights.
        for (var i = 0; i < awardSlots.Count; i++)
        {
            weights[i] = turntableConfigs[i].weight;
        }

        // The disc starts at rotation 0, so the target angles in StartSpin are measured from the
        // unrotated disc.
        wheelPanel.disc.rotation = 0f;
        ButtonUtil.SetClick(wheelPanel.btn_spin, OnSpinClicked, false, true);
        ButtonUtil.SetClick(wheelPanel.close, OnCloseClicked, false, true);
    }

    private void RefreshSpinButton()
    {
        // The button has three states: daily cap reached (state 2, which returns before the
        // countdown text is set), cooldown over (state 0, clickable) or cooling down (state 1,
        // disabled). For example, with wheelTimes[0] = 5, a count of 5 locks the button for the
        // rest of the day.
        if (GameData.ThisDayWatchSlyderVideoNum.Value >= GameHelper.GetCommonModel().wheelTimes[0])
        {
            wheelPanel.btn_spin.cont_state.selectedIndex = 2;
            wheelPanel.btn_spin.touchable = false;
            wheelPanel.btn_spin.enabled = false;
            wheelPanel.btn_spin.cont_spin.selectedIndex = 1;
            return;
        }

        if (GameHelper.GetNowTime() >= GameData.NextOpenWheelStampTime.Value)
        {
            wheelPanel.btn_spin.touchable = true;
            wheelPanel.btn_spin.enabled = true;
            wheelPanel.btn_spin.cont_spin.selectedIndex = 0;
            wheelPanel.btn_spin.cont_state.selectedIndex = 0;
        }
        else
        {
            wheelPanel.btn_spin.touchable = false;
            wheelPanel.btn_spin.enabled = false;
            wheelPanel.btn_spin.cont_spin.selectedIndex = 1;
            wheelPanel.btn_spin.cont_state.selectedIndex = 1;
        }

        // The countdown text comes from the WheelView2 model fetched in OnInitialize.
        wheelPanel.btn_spin.text_time.text = wheelModel.CountdownText;
    }

    private void RefreshAwards()
    {
        for (var i = 0; i < awardSlots.Count; i++)
        {
            var widget = awardSlots[i];
            var config = turntableConfigs [i];
            var wheel_item = config.wheel_item;
            var quantity = config.quantity;
            // With the gift switch off, item 102 is shown as item 101 with ten times the quantity,
            // so 0.5 becomes 5; GrantReward applies the same change, so the reward matches the
            // label.
            if (!GameHelper.IsGiftSwitch () && 102 == wheel_item)
            {
                wheel_item = 101;
                quantity *= 10f;
            }

            widget.text_num.text = wheel_item == 102 ? GameHelper.Get102Str ((decimal) quantity) : GameHelper.Get101Str((decimal) quantity);
            widget.status.selectedIndex = wheel_item == 102 ? 1 : 0;
        }

        // Shows the spins used today against the daily limit wheelTimes[0].
        var psd = GameData.ThisDayWatchSlyderVideoNum.Value;
        var num = GameHelper.GetCommonModel().wheelTimes[0];
        wheelPanel.limit.SetVar("times", psd.ToString()).FlushVars();
        wheelPanel.limit.SetVar("limit", num.ToString()).FlushVars();
    }

    private void OnSpinClicked()
    {
        if (isSpinning)
        {
            return;
        }

        // The cooldown is checked again because the button state is refreshed only once a second.
        if (GameHelper.GetNowTime() < GameData.NextOpenWheelStampTime.Value)
        {
            return;
        }

        if (canRequestAd)
        {
            // Reset to true in OnVideoAdResult whatever the ad outcome.
            canRequestAd = false;
            GameHelper.ShowVideoAd("reward_luckySpin", OnVideoAdResult);
        }
    }

    private void StartSpin()
    {
        wheelPanel.disc.rotation = 0f;
        wheelLightAnim.state.SetAnimation(0, "xuanzhuan", true);
        isSpinning = true;
        // Closing is blocked for the whole spin and allowed again in GrantReward.
        wheelPanel.close.touchable = false;
        wheelPanel.close.grayed = false;
        wheelPanel.btn_spin.touchable = false;
        // Picks a config index at random, in proportion to the weights.
        var index = GameUtils.GetIndexByChanceList(weights);
        var data = turntableConfigs[index];
        // Each of the eight slots spans 360 / 8 = 45 degrees, and 3600 is ten full turns; for Seq
        // 3 the target is 3600 - 90 = 3510 degrees.
        var z = 3600 - (data.Seq - 1) * 45;
        SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("wheel_spin", 0f, false, true);
        // The tween and the delayed call both last spinDuration, so OnSpinStopped fires as the
        // eased rotation ends.
        _ = DOTween.To(() => wheelPanel.disc.rotation, delegate(float value) { wheelPanel.disc.rotation = value; }, z, spinDuration).SetEase (Ease.OutQuad);
        spinDelayTween = DOVirtual.DelayedCall(spinDuration, delegate
        {
            OnSpinStopped(data, index);
        });
    }

    private void OnSpinStopped(TurntableConfig config, int index)
    {
        wheelLightAnim.state.SetAnimation(0, "zhongjiang", true);
        // The 1.5 second delay lets the zhongjiang animation play before the reward is granted.
        DOVirtual.DelayedCall(1.5f, delegate
        {
            GrantReward(config, index);
        });
    }

    private void GrantReward(TurntableConfig config, int index)
    {
        // Ends the spin lock and allows closing again; the button shows its cooldown look until
        // RefreshSpinButton below sets its real state.
        isSpinning = false;
        spinDelayTween = null;
        wheelPanel.close.touchable = true;
        wheelPanel.close.grayed = false;
        wheelPanel.btn_spin.cont_spin.selectedIndex = 1;
        wheelPanel.btn_spin.cont_state.selectedIndex = 1;
        var wheel_item = config.wheel_item;
        var quantity = config.quantity;
        if (!GameHelper.IsGiftSwitch() && 102 == wheel_item)
        {
            wheel_item = 101;
            quantity *= 10f;
        }

        var uicenterPosition = GameHelper.GetUICenterPosition(wheelPanel.point);
        var rewards = new RewardCollection();
        // The reward keeps the chosen config index, and its fly animation ends at the UI center of
        // the wheel point offset by (-150, -136).
        var v = new RewardEntry(wheel_item, (decimal) quantity, RewardSource.LuckyWheel, index)
        {
            endPosition = new Vector2(uicenterPosition.x - 150f, uicenterPosition.y - 136f)
        };
        rewards.AddReward(v);
        rewards.displayType = RewardDisplayType.ValueChange | RewardDisplayType.Dialog | RewardDisplayType.RewardFly;
        // When the reward display completes, the wheel goes back to its idle animation.
        rewards.AddCompleted(ShowIdleAfterReward);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewards);
        // The next spin opens wheelTimes[1] later, in the units GetNowTime returns.
        GameData.NextOpenWheelStampTime.Value = GameHelper.GetNowTime() + GameHelper.GetCommonModel().wheelTimes[1];
        // Counted only after a successful ad and a finished spin, so an ad that fails uses no
        // daily spin.
        GameData.ThisDayWatchSlyderVideoNum.Value++;
        RefreshSpinButton();
        RefreshAwards();
    }

    private void OnVideoAdResult(bool success)
    {
        if (success)
        {
            StartSpin();
        }

        canRequestAd = true;
    }

    private void ShowIdleAfterReward(bool completed)
    {
        wheelLightAnim.state.SetAnimation(0, "daiji", true);
    }

    private void OnCloseClicked()
    {
        CtrlCloseUI();
    }

    protected override void OnHide()
    {
        // Removes the handler added in OnShow so the tick stops updating this view. The FX release
        // action is cleared after use so it cannot run twice.
        SingletonUnity<HallManager>.Instance.OneSecondTick -= RefreshSpinButton;
        fxReleaseAction?.Invoke();
        fxReleaseAction = null;
        GameHelper.showGameUI = true;
    }

    protected override void BindView()
    {
        // OnShow and every handler use wheelPanel; if baseUI is not a PrizeWheel, the as cast
        // leaves it null.
        wheelPanel = baseUI as PrizeWheel;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Turntable_11";
        config.assetName = "com_wheel";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = true;
        config.isNeedCloseAnim = true;
        config.isNeedUIMask = true;
    }

    protected override void OnInitialize()
    {
        // The as cast gives null if the model stored under this name is not a WheelView2.
        wheelModel = ModelCenter<ModelKey>.Instance.GetModel("WheelViewModel") as WheelView2;
    }
}
