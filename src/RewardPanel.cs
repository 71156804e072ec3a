/*
 * Shows a popup with one reward entry's value and a choice: collect it at 1x, or spin a slot-style
 * wheel of multipliers. UpdateRewardShow sets the labels and loads the boost and weight tables for
 * the entry's source from config. It then draws a target multiplier by weight and starts the
 * wheel's SpinTransition, whose completion callback OnSpinLoop replays it every cycle. The
 * multiply button starts a claim either at once, while free claims remain, or after a rewarded
 * video; this sets mult to 2 and the spin speed to 5. Each later loop slows the wheel until slot 4
 * shows the target, then grants the reward at that multiplier, closes the popup and counts the
 * claim in save data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GartaZa;
using System.Linq;
using Spine.Unity;
using DG.Tweening;
using Spine;

public class RewardPanel : UIBase
{
    private GenericModel _rewardModel;

    private RewardUI _showData;

    private RewardDialog _reward;

    private System.Action OpenEndCallback;
    private Tween delayTween;

    /// <summary>
    /// Reward amount from getRewardValue(0), set only after the target is drawn; the multiply
    /// button's preview titles multiply it by one boost entry.
    /// </summary>
    private decimal baseAmount;
    /// <summary>
    /// Multiplier table for the entry's source; it stays null for sources without a table, and
    /// those disable the multiply button.
    /// </summary>
    private int[] boost;
    /// <summary>
    /// The wheel's eight slots, Slot0 to Slot7 in order; OnSpinLoop relabels each slot and reads
    /// slot 4 to decide when to stop.
    /// </summary>
    private List<WheelItem> item_list;
    /// <summary>
    /// Rotation offset, raised once per loop; slot c shows boost[(wheel_index + c) % boost.Length]
    /// and style (c + wheel_index) % 3.
    /// </summary>
    private int wheel_index;
    /// <summary>
    /// Multiplier drawn by weight in UpdateRewardShow and passed to GetReward when the wheel lands
    /// on it.
    /// </summary>
    private int _targetBoost;

    /// <summary>
    /// Index into boost for the preview amount; each StopTransition completion adds one, and reads
    /// wrap it by boost.Length.
    /// </summary>
    int boostPreviewIndex = 3;
    List<int> boosts = new List<int>();
    /// <summary>
    /// Spin mode: 1 while idling, 2 once a multiplied claim has started.
    /// </summary>
    int mult = 1;

    public RewardPanel(RewardUI param) : base(param)
    {
        this.uiName = "RewardUI";
        _showData = param;
    }

    private void OnGetMultiRate()
    {
        // Only entries still at exactly 1 get a rate, so a rate already set is kept; Play entries
        // take the quiz rate and all other origins the video rate.
        foreach (var data in _showData.rewardInfo.GetRewardDataList().Where(data => data.multiRate == decimal.One))
        {
            data.multiRate = data.origin == RewardSource.Play ? GameHelper.GetQuizRate() : GameHelper.GetVideoRate();
        }
    }

    protected override void BindView()
    {
        _reward = this.baseUI as RewardDialog;
    }

    protected override void OnInitialize()
    {
        _rewardModel = ModelCenter<ModelKey>.Instance.GetModel("RewardModel") as GenericModel;
    }

    private void OnCloseClick()
    {
        if (_showData.rewardInfo.condition == RewardCondition.AD)
        {
            GameHelper.ShowInterstitial("interstitial_skipDouble");
        }

        _showData.GetReward(1);
        CtrlCloseUI();
    }

    protected override void OnShow(object a)
    {
        // SetDarkThough(false) here and SetDarkThough(true) in OnHide bracket the popup's lifetime
        // while an H5UI is open.
        if (SingletonUnity<UIManager>.Instance.IsExistUI("H5UI"))
        {
            DontConfuse.WebviewManager.Instance.SetDarkThough(false);
        }

        OnGetMultiRate();
        UpdateRewardShow();
        ButtonUtil.SetClick(_reward.btn_null, () =>
        {
        }, false, true);
    }

    protected override void OnOpenAnimation()
    {
        GameUtils.FadeIn(_reward, 0.3f, 0f);
        if (GetType(0) == RewardSource.H5Icon)
        {
            uiMask.touchable = false;
        }
    }

    private void OnMultiClick()
    {
        // The multiply is free while the saved LargeRewardNum is under FreeClaims; the count rises
        // only when a multiplied claim finishes in OnSpinLoop.
        if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
        {
            DoFreeMulti();
            // Both buttons lock, so a 1x collect can't run while the wheel is settling.
            _reward.btn_collect.touchable = _reward.btn_multi.touchable = false;
        }
        else
        {
            GameHelper.ShowVideoAd("RewardBox", OnVideoAdResult);
        }
    }

    void OnVideoAdResult(bool success)
    {
        // A failed ad leaves both buttons active, so the player can still collect at 1x.
        if (success)
        {
            DoFreeMulti();
            _reward.btn_collect.touchable = _reward.btn_multi.touchable = false;
        }
    }

    public void Set101(decimal ch = -1m)
    {
        if (ch < decimal.Zero)
        {
            ch = GameHelper.Get101();
        }
    }

    private void ShowCoinEffect()
    {

    }

    private void SetStr()
    {

    }

    private decimal getRewardValue(int index = 0)
    {
        if (GameHelper.IsGiftSwitch())
        {
            // With the gift switch on, the value is divided by the exchange rate's Multi; for
            // example, 500 with Multi 100 gives 5.
            return GetCurReward(index).value / (decimal)GameHelper.GetExchangeRateVo().Multi;
        }
        return GetCurReward(index).value;
    }

    private RewardEntry GetCurReward(int index = 0)
    {
        // Every caller here passes 0, so the reward data list needs at least one entry.
        return this._showData.rewardInfo.GetRewardDataList()[index];
    }

    private RewardSource GetType(int index = 0)
    {
        return GetCurReward(index).origin;
    }

    private int GetIndex(int index = 0)
    {
        return GetCurReward(index).index;
    }

    void DoFreeMulti()
    {
        // Swaps the multiply handler for an empty one, so further taps do nothing.
        ButtonUtil.SetClick(_reward.btn_multi, () =>
        {
        }, false, true);
        (_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale = 5f;
        // mult only switches OnSpinLoop to its stopping branch; the multiplier granted is
        // _targetBoost.
        mult = 2;
    }

    protected override void OnHide()
    {
        if (SingletonUnity<UIManager>.Instance.IsExistUI("H5UI"))
        {
            DontConfuse.WebviewManager.Instance.SetDarkThough(true);
        }
        delayTween?.Kill();
        GameUtils.FadeOut(_reward, 0.3f, 0f);
    }

    protected override void ConfigureUI(UIConfig p)
    {
        p.packageName = "ZM_Reward_10";
        p.assetName = "com_reward";
        p.layerType = UILayer.Popup;
        p.isNeedOpenAnim = true;
        p.isNeedCloseAnim = true;
        p.isNeedUIMask = true;
    }

    /// <summary>
    /// Runs each time SpinTransition completes and replays it with itself as the callback. The
    /// wheel keeps cycling until the mult == 2 branch grants the reward and returns without
    /// replaying.
    /// </summary>
    private void OnSpinLoop()
    {
        if (mult == 1)
        {
            wheel_index++;
            boosts.Clear();
            for (int b = 0; b < 8; b++)
            {
                // Eight consecutive boost entries from wheel_index, wrapping; for example, boost
                // length 5 and wheel_index 3 gives indices 3,4,0,1,2,3,4,0.
                boosts.Add(boost[(wheel_index + b) % boost.Length]);
            }
            for (int c = 0; c < item_list.Count; c++)
            {
                item_list[c].type.selectedIndex = (c + wheel_index) % 3;
                item_list[c].text_rate.text = "X" + boosts[c];
            }
            string src = "(";
            // This amount is computed before the callback raises boostPreviewIndex, so the title
            // uses the old index. For example, baseAmount 10, boost [1,2,3,5,10] and index 3 give
            // 50, and the index becomes 4.
            string rewards = GameHelper.getChString(baseAmount * boost[boostPreviewIndex % boost.Length]);
            (_reward.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(() =>
            {
                boostPreviewIndex = boostPreviewIndex + 1;
                _reward.btn_multi.title = src + rewards + ")";
            });
            (_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(OnSpinLoop);
            return;
        }

        wheel_index++;
        boosts.Clear();
        for (int f = 0; f < 8; f++)
        {
            boosts.Add(boost[(wheel_index + f) % boost.Length]);
        }
        // The wheel stops only once its speed is under 2 and slot 4's label, set on the previous
        // loop, reads the target, such as X3 for _targetBoost 3.
        if ((_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale < 2f && item_list[4].text_rate.text == "X" + _targetBoost)
        {
            _showData.GetReward(_targetBoost);
            CtrlCloseUI();
            // The count is saved at once, and it uses up one free multiply for the next
            // OnMultiClick check.
            SaveManager.GetSaveObject().LargeRewardNum++;
            SaveManager.SaveDataFunc();
            // The close event goes out 1.5 s later on unscaled time, after this panel has closed.
            DOVirtual.DelayedCall(1.5f, () =>
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RewardboxUI_Close, null);
            }, true);
            return;
        }
        for (int g = 0; g < item_list.Count; g++)
        {
            item_list[g].type.selectedIndex = (g + wheel_index) % 3;
            item_list[g].text_rate.text = "X" + boosts[g];
        }
        string prefix = "(";
        (_reward.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(() =>
        {
            boostPreviewIndex = boostPreviewIndex + 1;
            _reward.btn_multi.title = prefix + GameHelper.getChString(baseAmount * boost[boostPreviewIndex % boost.Length]) + ")";
        });
        (_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(OnSpinLoop);
        // Slows the wheel by 0.3 per loop while the speed is at or above 2, so from 5 it takes
        // about ten loops (4.7, 4.4, …) before the stop check can pass.
        if ((_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale >= 2f)
            (_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale = (_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale - 0.3f;
    }

    private void UpdateRewardShow()
    {
        Debug.Log(GetType(0));
        SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("reward_show", 0f, false, true);
        if (GetType(0) == RewardSource.H5Icon)
        {
            uiMask.touchable = false;
        }
        decimal multi_value = getRewardValue(0);
        ((GiftClaimButton)_reward.btn_collect).is_gift.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;
        // The win effect starts 0.2 s later on unscaled time and loops its "out" animation.
        DOVirtual.DelayedCall(0.2f, () =>
        {
            SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_reward.fx_place, FxId.gamwin, ref OpenEndCallback).state.SetAnimation(0, "out", true);
        }, true);

        _reward.is_gift.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;
        ButtonUtil.SetClick(_reward.btn_multi, OnMultiClick, false, true);

        ButtonUtil.SetClick(_reward.btn_collect, OnCloseClick, false, true);

        if (GameHelper.IsGiftSwitch())
        {
            _reward.text_num.text = GameHelper.Get102Str(multi_value);
            _reward.btn_collect.title = GameHelper.Get102Str(multi_value);
        }
        else
        {
            _reward.text_num.text = GameHelper.Get101Str(multi_value);
            _reward.btn_collect.title = GameHelper.Get101Str(multi_value);
        }
        ShowCoinEffect();
        SetStr();
        Set101(-1);

        int[] weight = null;
        Debug.Log(GetIndex(0));
        // Only these three sources load tables, each looked up by the entry's index field.
        if (GetType(0) == RewardSource.Passview)
        {
            boost = ConfigManager.GetConfig<PassportRewardConfig>()[GetIndex(0)].Boost;
            weight = ConfigManager.GetConfig<PassportRewardConfig>()[GetIndex(0)].weight;
        }
        else if (GetType(0) == RewardSource.SignIn)
        {
            boost = ConfigManager.GetConfig<SignDailyRewardConfig>()[GetIndex(0)].Boost;
            weight = ConfigManager.GetConfig<SignDailyRewardConfig>()[GetIndex(0)].weight;
        }
        else if (GetType(0) == RewardSource.LuckyWheel)
        {
            boost = ConfigManager.GetConfig<TurntableConfig>()[GetIndex(0)].Boost;
            weight = ConfigManager.GetConfig<TurntableConfig>()[GetIndex(0)].weight2;
        }
        // Without tables the wheel never starts, so OnSpinLoop never runs with a null item_list.
        if (weight == null || boost == null)
        {
            _reward.btn_multi.touchable = false;
            return;
        }

        // weight is only set for Passview, SignIn or LuckyWheel; other sources return above
        // with the multiplier disabled. A zero sum leaves _targetBoost at 0.
        int _weightSum = 0;
        foreach (var w in weight)
        {
            _weightSum += w;
        }

        // Int Range excludes the max, so rand runs from 0 to sum-1. For example, weights
        // [50,30,20] and rand 65 pass 50 and stop at 80, picking boost[1].
        var rand = UnityEngine.Random.Range(0, _weightSum);
        int _nowWeight = 0;
        for (int i = 0; i < weight.Length; i++)
        {
            _nowWeight += weight[i];
            if (rand < _nowWeight)
            {
                _targetBoost = boost[i];
                break;
            }
        }

        baseAmount = multi_value;
        // SpinTransition starts here with OnSpinLoop as its callback, but item_list is filled only
        // below, so the first loop must not run before this method returns.
        string src = "(";
        (_reward.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(OnSpinLoop);
        (_reward.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(() =>
        {
            boostPreviewIndex = boostPreviewIndex + 1;
            // Wraps by boost.Length, like the later loops. boost[4] below still needs at least
            // five entries.
            string str = GameHelper.getChString(baseAmount * boost[boostPreviewIndex % boost.Length]);
            _reward.btn_multi.title = src + str + ")";
        });
        // The starting title uses boost[4] until the first StopTransition callback replaces it.
        _reward.btn_multi.title = src + GameHelper.getChString(baseAmount * boost[4]) + ")";
        List<WheelItem> _item = new List<WheelItem>();
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot0);
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot1);
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot2);
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot3);
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot4);
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot5);
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot6);
        _item.Add((_reward.wheel.GetChild("wheel_") as WheelSlots).Slot7);
        item_list = _item;


        // Initial labels omit the wheel_index offset that OnSpinLoop adds.
        for (int i = 0; i < item_list.Count; i++)
        {
            item_list[i].type.selectedIndex = (i + wheel_index) % 3;
            item_list[i].text_rate.text = "X" + boost[i % boost.Length];
        }

        // Same free-claim test as OnMultiClick; it sets the multiply button's state controller to
        // 1.
        if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
        {
            (_reward.btn_multi as GetButton).state.selectedIndex = 1;
        }
    }
}
