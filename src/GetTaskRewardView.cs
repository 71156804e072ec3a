/*
 * Runs a task reward popup with a spinning multiplier wheel. OnShow reads the reward payload,
 * draws the target multiplier by weight in GetRandomBoost and starts the wheel in InitWheel, whose
 * spin transition calls OnSpinLoop each time it ends so the wheel keeps stepping. Claim pays the
 * base reward at once. The multiply button, through a free use or a rewarded video, switches
 * spinMode to a fast spin that slows down and pays the base reward times the target once that
 * multiplier shows in slot 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GartaZa;

public class GetTaskRewardView : UIBase
{
    private GetTaskRewardController controller;
    private LevelSuccessView view;
    private TaskRewardPanel panel;
    private Action onFxRelease;
    private int rewardAmount;
    /// <summary>
    /// InitWheel indexes boosts[3] directly with this starting value, so the payload needs at least
    /// four boosts.
    /// </summary>
    private int multIndex = 3;
    private List<int> visibleBoosts = new List<int>();

    /// <summary>
    /// 1 is the idle loop before multiplying; StartFastSpin sets 2, which sends OnSpinLoop into its
    /// slowing and stopping branch.
    /// </summary>
    int spinMode = 1;

    private List<WheelItem> slots;

    /// <summary>
    /// Step counter: on each step, slot i shows boosts[(rotation + i) % boosts.Length] with style
    /// (i + rotation) % 3.
    /// </summary>
    private int rotation;

    /// <summary>
    /// Drawn once per show; a finished fast spin pays rewardAmount times this value.
    /// </summary>
    int targetBoost;
    /// <summary>
    /// Parallel with weights: weights[i] is the relative chance that GetRandomBoost returns
    /// boosts[i].
    /// </summary>
    int[] boosts;
    int[] weights;

    public GetTaskRewardView(GetTaskRewardController owner) : base(owner)
    {
        uiName = "GetTaskRewardUI";
        controller = owner;
    }

    /// <summary>
    /// On failure nothing changes and both buttons stay usable.
    /// </summary>
    void OnVideoAdResult(bool success)
    {
        if (success)
        {
            StartFastSpin();
            panel.btn_claim.touchable = panel.btn_mult.touchable = false;
        }
    }

    /// <summary>
    /// Gives the multiply button an empty action, raises the spin transition to five times speed,
    /// and switches OnSpinLoop to the stopping branch.
    /// </summary>
    void StartFastSpin()
    {
        ButtonUtil.SetClick(panel.btn_mult, () => { }, false, true);
        ((WheelSlots)panel.wheel.GetChild("wheel_")).SpinTransition.timeScale = 5f;
        spinMode = 2;
    }

    protected override void RegisterListeners()
    {
    }

    /// <summary>
    /// A random value in [0, sum) lands in the first running total that exceeds it. With weights
    /// {1, 3} the sum is 4: a draw of 0 returns boosts[0], draws 1 to 3 return boosts[1]. If every
    /// weight is zero nothing matches and 0 is returned.
    /// </summary>
    public int GetRandomBoost()
    {
        int sum = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            sum += weights[i];
        }

        int rst = 0;

        int temp = UnityEngine.Random.Range(0, sum);
        int sum2 = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            sum2 += weights[i];
            if (temp < sum2)
            {
                return boosts[i];
            }
        }

        return rst;
    }

    protected override void UnregisterListeners()
    {
    }

    /// <summary>
    /// LargeRewardNum counts free multiplies already used and is saved at once; below FreeClaims
    /// the fast spin starts directly, otherwise a rewarded video must succeed first.
    /// </summary>
    void OnMultiplyClicked()
    {
        if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
        {
            StartFastSpin();
            SaveManager.GetSaveObject().LargeRewardNum += 1;
            SaveManager.SaveDataFunc();
            panel.btn_claim.touchable = panel.btn_mult.touchable = false;
        }
        else
        {
            GameHelper.ShowVideoAd("TaskReward", OnVideoAdResult);
        }
    }

    /// <summary>
    /// The spin transition's callback starts the stepping loop; the stop transition's callback
    /// advances the multiply title.
    /// </summary>
    void InitWheel()
    {
        ((WheelSlots)panel.wheel.GetChild("wheel_")).SpinTransition.Play(new ActionCallback(OnSpinLoop));
        ((WheelSlots)panel.wheel.GetChild("wheel_")).StopTransition.Play(new ActionCallback(OnStopPlayed));

        panel.btn_mult.title = (rewardAmount * boosts[multIndex]).ToString();

        slots = new List<WheelItem>()
        {
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot0,
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot1,
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot2,
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot3,
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot4,
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot5,
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot6,
            ((WheelSlots)panel.wheel.GetChild("wheel_")).Slot7,
        };

        for (int i = 0; i < slots.Count; i++)
        {
            // Three styles cycle by position; boosts wrap by modulo because there are eight slots.
            slots[i].type.selectedIndex = (i + rotation) % 3;
            slots[i].text_rate.text = "X" + boosts[i % boosts.Length].ToString();
        }
    }

    /// <summary>
    /// Replays the spin transition with itself as callback, so the wheel moves one position per
    /// run.
    /// </summary>
    void OnSpinLoop()
    {
        // Idle branch: constant speed, with the multiply title advanced through OnSlowStepPlayed.
        if (spinMode == 1)
        {
            rotation++;
            visibleBoosts.Clear();
            for (int i = 0; i < 8; i++)
            {
                visibleBoosts.Add(boosts[(rotation + i) % boosts.Length]);
            }
            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].type.selectedIndex = (i + rotation) % 3;
                slots[i].text_rate.text = "X" + visibleBoosts[i].ToString();
            }
            ((WheelSlots)panel.wheel.GetChild("wheel_")).StopTransition.Play(new ActionCallback(OnSlowStepPlayed));
            ((WheelSlots)panel.wheel.GetChild("wheel_")).SpinTransition.Play(new ActionCallback(OnSpinLoop));
            return;
        }
        rotation++;
        visibleBoosts.Clear();
        for (int i = 0; i < 8; i++)
        {
            visibleBoosts.Add(boosts[(rotation + i) % boosts.Length]);
        }
        // Slot 4's text still holds the previous step, since this step has not rewritten it yet,
        // and the check passes only after the scale drops under 2. With rewardAmount 50 and
        // targetBoost 3 the payout is 150.
        if (((WheelSlots)panel.wheel.GetChild("wheel_")).SpinTransition.timeScale < 2f && slots[4].text_rate.text == "X" + targetBoost)
        {
            UnityEngine.Debug.Log("开始领取2---------------" + rewardAmount + " " + targetBoost);
            int reward = rewardAmount * targetBoost;
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetTaskReward, reward);
            CtrlCloseUI();
            return;
        }
        for (int i = 0; i < slots.Count; i++)
        {
            slots[i].type.selectedIndex = (i + rotation) % 3;
            slots[i].text_rate.text = "X" + visibleBoosts[i].ToString();
        }

        ((WheelSlots)panel.wheel.GetChild("wheel_")).StopTransition.Play(new ActionCallback(OnStepPlayed));
        ((WheelSlots)panel.wheel.GetChild("wheel_")).SpinTransition.Play(new ActionCallback(OnSpinLoop));
        // Starting from 5, each step removes 0.3, so about ten steps run fast before the stop
        // check can pass; below 2 the scale no longer changes.
        if (((WheelSlots)panel.wheel.GetChild("wheel_")).SpinTransition.timeScale >= 2f)
        {
            ((WheelSlots)panel.wheel.GetChild("wheel_")).SpinTransition.timeScale -= 0.3f;
        }
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Tasks_13";
        config.assetName = "com_task_reward";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void OnHide()
    {
        // Releases the effect that SetFx handed out in OnShow.
        this.onFxRelease?.Invoke();
    }

    protected override void BindView()
    {
        panel = baseUI as TaskRewardPanel;
    }

    protected override void OnShow(object args)
    {
        // Without a payload nothing is set up: no wheel, no button actions.
        if (args == null)
        {
            return;
        }
        RewardData data = (RewardData)args;

        weights = data.weight;
        boosts = data.Boost;
        rewardAmount = data.rewards;

        // Drawn before the wheel starts, so where a fast spin will stop is fixed from the outset.
        targetBoost = GetRandomBoost();

        SingletonUnity<FXManager>.Instance.SetFx<Spine.Unity.SkeletonAnimation>(this.baseUI.GetChild("bg_parent") as AnimBase, FxId.fx_win, ref this.onFxRelease).state.SetAnimation(0, "out", true);
        InitWheel();

        int rewardNum = data.rewards;

        panel.text_award.text = rewardNum.ToString();
        panel.btn_claim.title = rewardNum.ToString();

        ButtonUtil.SetClick(panel.btn_claim, OnClaimClicked, false, true);
        // Shows the button state used while free multiplies remain; OnMultiplyClicked repeats the
        // same check on tap.
        if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
        {
            (panel.btn_mult as GetButton).state.selectedIndex = 1;
        }
        ButtonUtil.SetClick(panel.btn_mult, OnMultiplyClicked, false, true);

        if (SingletonUnity<AudioManager>.Instance.SoundOn)
        {
            SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("Victoriously", 0f, false, true);
        }
    }

    /// <summary>
    /// Pays only the base amount, with no multiplier, then sends the close message.
    /// </summary>
    void OnClaimClicked()
    {
        GameHelper.addInterAdnumber();
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetTaskReward, (object)rewardAmount);
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GetTaskRewardUI_Close, null);
    }

    /// <summary>
    /// Callback of the stop transition played in InitWheel.
    /// </summary>
    void OnStopPlayed()
    {
        multIndex++;
        // Uses the boosts length, like the other step handlers.
        panel.btn_mult.title = (rewardAmount * boosts[multIndex % boosts.Length]).ToString();
    }

    /// <summary>
    /// Chained from the idle branch of OnSpinLoop; formats the title through Get101Str rather than
    /// ToString.
    /// </summary>
    void OnSlowStepPlayed()
    {
        multIndex++;
        panel.btn_mult.title = GameHelper.Get101Str((decimal)rewardAmount * boosts[multIndex % boosts.Length]);
    }

    void OnStepPlayed()
    {
        multIndex++;
        panel.btn_mult.title = GameHelper.Get101Str((decimal)rewardAmount * boosts[multIndex % boosts.Length]);
    }
}
