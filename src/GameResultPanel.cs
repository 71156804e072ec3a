/*
 * Runs the end-of-level result popup: it shows the win or lose state, binds the claim, revive and
 * restart buttons, fills a cash-out progress panel and, in gift mode, drives a multiplier wheel.
 * OnShow reads a LevelResult into fields, calls InitMakeupTask to build the progress panel and the
 * wheel, and then binds the claim buttons. The plain claim, the ad-doubled claim and the wheel
 * stop all end in ClaimReward, which pays out at most once per instance because of
 * isRewardClaimed. ClaimReward's completion callback closes the popup after a short delay. While
 * the panel is shown, a one-second tick rotates a broadcast line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GartaZa;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;


//逻辑控制部分
public class GameResultPanel : UIBase
{
    /// <summary>
    /// Set in BindView by an `as` cast of baseUI, and read by every other method, so BindView has
    /// to run before OnShow.
    /// </summary>
    private GameEndPanel _view;
    private LevelSuccessController model;
    /// <summary>
    /// Collects cleanup delegates that FXManager.SetFx appends through ref, and OnHide invokes them
    /// all at once.
    /// </summary>
    private Action _onHideAction;
    private bool isWin;
    /// <summary>
    /// Copied from IsLevelSuccess. CloseAfterReward uses it to decide whether to dispatch
    /// reset_game before closing.
    /// </summary>
    private bool isNextLevel = false;

    private bool isReturnArrow = false;

    private LevelResult levelResult;

    /// <summary>
    /// Counts OneSecondTick calls. OnSecondTick resets it once it passes 3, so the broadcast
    /// refreshes every fourth tick.
    /// </summary>
    private int times = 0;

    public GameResultPanel(LevelSuccessController model) : base(model)
    {
        // uiName and ConfigureUI together tell UIBase which package asset to load for this panel.
        uiName = "GameResultUI";
        this.model = model;
    }

    /// <summary>
    /// Opens as a popup with a mask behind it and with no open or close animation.
    /// </summary>
    protected override void ConfigureUI(UIConfig a)
    {
        a.packageName = "GameResult_08";
        a.assetName = "com_end";
        a.layerType = UILayer.Popup;
        a.isNeedOpenAnim = false;
        a.isNeedCloseAnim = false;

        a.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        _view = baseUI as GameEndPanel;
    }

    protected override void RegisterListeners()
    {
        // Paired with UnregisterListeners. Without the matching removal, OnSecondTick would keep
        // touching _view after the panel closes.
        SingletonUnity<HallManager>.Instance.OneSecondTick += OnSecondTick;
    }

    protected override void UnregisterListeners()
    {
        SingletonUnity<HallManager>.Instance.OneSecondTick -= OnSecondTick;
    }

    /// <summary>
    /// Re-enables arrow touch, which OnShow disabled, and then runs the effect cleanup gathered in
    /// _onHideAction.
    /// </summary>
    protected override void OnHide()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
        _onHideAction?.Invoke();
    }

    /// <summary>
    /// Defaults that OnShow overwrites from the LevelResult. In non-gift mode they are then forced
    /// to 20 and 2.
    /// </summary>
    private float count_num = 20;
    private int count_rate = 10;

    /// <summary>
    /// Callback for the revive video ad. Only a successful view resets the game and closes the
    /// popup, and a failed or skipped ad leaves it open.
    /// </summary>
    private void OnReviveAdResult(bool state)
    {
        if (state)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, true);
            CtrlCloseUI();
        }
    }

    /// <summary>
    /// Fills the view from a LevelResult and binds every button. The cast assumes data is a
    /// LevelResult, because data1 is read without a null check. levelResult keeps the same object as
    /// data1, so the overrides below change the caller's LevelResult too.
    /// </summary>
    protected override void OnShow(object data)
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        // A nonzero gap between the screen height and the safe area's top means a notch or inset,
        // so the gold button moves down 68 units.
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            _view.btn_gold.y += 68f;
        }

        ((MoneyDisplay)_view.top_money).btn_ch.title = GameHelper.getDesByKey("ch_out_1");

        if (GameHelper.IsGiftSwitch())
        {
            _view.switchgift.selectedIndex = 1;
        }
        //初始化
        _view.tips_text.text = GameHelper.getDesByKey("ww_condition_lv");
        // data1, levelResult and the fields below all come from this one object, so every later
        // method reads the values taken here.
        LevelResult data1 = data as LevelResult;
        count_num = data1.ch_number;
        count_rate = data1.rate;
        isWin = data1.IsWin;
        isNextLevel = data1.IsLevelSuccess;
        isReturnArrow = data1.IsH5Reward;
        levelResult=data1;
        //非赚金时
        if (!GameHelper.IsGiftSwitch())
        {
            // Outside gift mode, ch_number is passed through an int cast and rate is fixed at 2.
            levelResult.ch_number=(int)levelResult.ch_number;
            levelResult.rate = 2;
        }

        if (!GameHelper.IsGiftSwitch())
        {
            // Non-gift mode ignores the data's amount, so the claim button reads "Claim(20)" and
            // OnClick_end pays 20.
            count_num = 20;
            count_rate = 2;
            _view.btn_claim.title = "Claim(" + count_num + ")";
        }
        else
        {
            _view.btn_claim.title = "Claim(" + GameHelper.getChString((decimal)count_num) + ")";
        }

        if (isWin)
        {
            // Plays the victory sound only when the stored soundVolume is above 0. A missing key
            // counts as 1.
            if (PlayerPrefs.GetFloat("soundVolume", 1) > 0)
                SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("Victoriously", 0f, false, true);
        }

        if (isWin)
        {
            // Selects page 1 of win_lose for a win and page 2 for a loss, and only the loss page
            // gets a description text.
            _view.win_lose.selectedIndex = 1;
        }
        else
        {
            _view.win_lose.selectedIndex = 2;
            _view.lab_lose_des.text = GameHelper.getDesByKey("game_resulte_1");
        }

        ButtonUtil.SetClick(_view.btn_restart, OnRestartClick, false, true);
 
        ((ClaimButton2)_view.com_arrow_end.btn_watchAd).state.selectedIndex=GameData.ArrowResultLevel.Value==1?1:0;
        ((ClaimButton2)_view.com_arrow_end.btn_watchAd).title = GameData.ArrowResultLevel.Value==1?"Free Revive":"Revive";
        ButtonUtil.SetClick(_view.com_arrow_end.btn_watchAd, () =>
        {
            // The free revive clears the flag to 0 before resetting, so the next result shows the
            // ad-based revive. A value of 0 shows a video ad, and any other value does nothing.
            if (GameData.ArrowResultLevel.Value == 1)
            {
                GameData.ArrowResultLevel.Value = 0;
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, true);
                CtrlCloseUI();
            }
            else if (GameData.ArrowResultLevel.Value == 0)
            {
                GameHelper.ShowVideoAd("gameResult", OnReviveAdResult);
                
            }
        }, false, true);
        // Both the restart and back buttons of the arrow end view open GameAgainUI and close this
        // popup.
        ButtonUtil.SetClick(_view.com_arrow_end.btn_restart, OnAgainClick, false, true);
        ButtonUtil.SetClick(_view.com_arrow_end.btn_back, OnHomeClick, false, true);
        // Uses count_rate, so in non-gift mode this always reads "Claim X2".
        _view.btn_mult.GetChild("title").text = "Claim X" + count_rate;
        // H5 reward results hide the cash-out progress panel.
        if (data1.IsH5Reward)
        {
            _view.com_ch.visible = false;
            
            
        }

        // This call resets _onHideAction to null, so it has to run before the SetFx calls below.
        // Those calls add their cleanup to _onHideAction through ref, and OnHide invokes it.
        InitMakeupTask();

        // A win shows the amount earned this level, and a loss shows the current balance (Ticket
        // in gift mode, otherwise Coin).
        if (isWin)
        {
            if (GameHelper.IsGiftSwitch())
                _view.text_award.text = GameHelper.Get102Str((decimal)count_num);
            else
                _view.text_award.text = ((int)count_num).ToString();
            // The "out" animation loops for as long as the popup is open, and the star animation
            // plays once. Both effects are released through _onHideAction.
            SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_view.bg_parent, FxId.fx_win, ref _onHideAction)
                .state.SetAnimation(0, "out", true);
            SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_view.bg_parent_title, FxId.fx_winstar, ref _onHideAction)
                .state.SetAnimation(0, "animation", false);
        }
        else
        {
            if (GameHelper.IsGiftSwitch())
                _view.text_award.text = GameHelper.Get102Str(GameData.Ticket.Value);
            else
                _view.text_award.text = GameData.Coin.Value.ToString();
        }

        _view.com_ch.btn_cash.title = GameHelper.getDesByKey("ch_out_1");
        //处理双倍金币按钮
        if (GameHelper.IsGiftSwitch())
        {
            // While LargeRewardNum is below FreeClaims, the multiplier button shows its free
            // state, and OnClaimClick spins the wheel without an ad on the same test.
            if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
            {
                ((UiComponent)_view.btn_mult as GetButton).state.selectedIndex = 1;
            }
            else
            {
                if (ConfigManager.GetCommonConf().PiggyBankSwitch == 1)
                    (_view.btn_mult.GetChild("img_saveingpot") as UiImage).visible = true;
            }
        }

        // N0 adds group separators and no decimals, for example 12345 becomes "12,345" under an
        // invariant-like culture.
        _view.btn_gold.GetChild("text_gold").text = string.Format("{0:N0}", GameData.Coin.Value);
        _view.top_money.GetChild("text_gold").text = GameData.Ticket.Value.ToString();
        // Bound after InitMakeupTask, which only binds btn_cash and btn_ch.
        ButtonUtil.SetClick(_view.btn_mult, OnClaimClick, false, true);
        ButtonUtil.SetClick(_view.btn_claim, OnClick_end, false, true);
    }
    
    /// <summary>
    /// Picks a random name and a random amount, formats them into the makeup_5 text and plays the
    /// second broadcast transition. It runs as the completion of FirstTransition, so the text
    /// changes between the two transitions. An empty list makes Random.Range return 0 and the
    /// indexing throw.
    /// </summary>
    void UpdateMakeupTaskData()
    {
        //数据获取
        int taskIndex = UnityEngine.Random.Range(0, ExchangeDisplayLists.config_name_list.Count);
        int taskIndex2 = UnityEngine.Random.Range(0, ExchangeDisplayLists.config_money_list.Count);
        string taskContent2 = string.Format(GameHelper.getDesByKey("makeup_5"), ExchangeDisplayLists.config_name_list[taskIndex], ExchangeDisplayLists.config_money_list[taskIndex2]);
        _view.com_ch.broad.cast_text.text = taskContent2;
        _view.com_ch.broad.SecondTransition.Play();
    }

    /// <summary>
    /// times goes 1, 2, 3, 4, and on the fourth tick it resets to 0 and starts the broadcast
    /// transition.
    /// </summary>
    private void OnSecondTick()
    {
        times++;
        if (times > 3)
        {
            times = 0;
            _view.com_ch.broad.FirstTransition.Play(UpdateMakeupTaskData);
        }
    }

    /// <summary>
    /// Sets up the cash-out panel for the last exchange order, binds its buttons and then prepares
    /// the wheel. In non-gift mode it only adjusts the layout and clears _onHideAction.
    /// </summary>
    void InitMakeupTask()
    {
        // The same notch offset that OnShow applies to btn_gold, here applied to the top group.
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            _view.top_group.y += 68f;
        }

        _onHideAction = null;
        

        // The return also skips the wheel setup, which needs gift mode anyway.
        if (!GameHelper.IsGiftSwitch())
            return;
        int taskIndex = UnityEngine.Random.Range(0, ExchangeDisplayLists.config_name_list.Count);
        int taskIndex2 = UnityEngine.Random.Range(0, ExchangeDisplayLists.config_money_list.Count);
        string taskContent2 = string.Format(GameHelper.getDesByKey("makeup_5"), ExchangeDisplayLists.config_name_list[taskIndex], ExchangeDisplayLists.config_money_list[taskIndex2]);
        _view.com_ch.broad.cast_text.text = taskContent2;
        // With no exchange history, the progress panel and both cash-out buttons are left
        // untouched, and only the wheel is set up.
        if (GameData.MakeupTaskHistory.Value.Count == 0)
            goto init_wheel;
        // The most recent order is the task in progress. conf_task is its config row, and it is
        // null when no row has that tableId, in which case the reads below throw.
        ExchangeOrder makeupTaskData = GameData.MakeupTaskHistory.Value.Last();
        // The ??= below creates the delayed callback only on the first win-path click and reuses
        // it afterward.
        TweenCallback var_end = null;
        var conf_task =
            ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(a => a.id == makeupTaskData.tableId);
        ButtonUtil.SetClick(_view.com_ch.btn_cash, () =>
        {
            // Every handler in this file returns early when GetCloseResult is false.
            if (!GameHelper.GetCloseResult()) return;
            // Rebinds the claim buttons to empty handlers, so no second claim can start while the
            // reward animates.
            ButtonUtil.SetClick(_view.btn_claim, () => { }, false, true);
            ButtonUtil.SetClick(_view.btn_mult, () => { }, false, true);
            ButtonUtil.SetClick(_view.com_ch.btn_cash, () => { }, false, true);
            ButtonUtil.SetClick(_view.top_money.GetChild("btn_ch"), () => { }, false, true);
            // On a win the reward is paid first, and the confirm screen opens 2 seconds later. On
            // a loss it opens at once after the level state is set to 3.
            if (isWin)
            {
                ClaimReward(count_num);
                DOVirtual.DelayedCall(2, var_end ??= () =>
                {
                    GameHelper.addInterAdnumber();
                    UIDispatcher.Dispatch(UiMessageIds.MakeupConfirmUI_Open, makeupTaskData);
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LevelSuccessUI_Close, null);
                });
            }
            else
            {
                GameHelper.addInterAdnumber();
                if (!isWin)
                    GameHelper.SetLevelstate(3);
                UIDispatcher.Dispatch(UiMessageIds.MakeupConfirmUI_Open, makeupTaskData);
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LevelSuccessUI_Close, null);
            }
        }, false, true);

        // The cash button in the top bar opens the confirm screen directly, without paying the
        // level reward.
        ButtonUtil.SetClick(_view.top_money.GetChild("btn_ch"), () =>
        {
            GameHelper.addInterAdnumber();
            UIDispatcher.Dispatch(UiMessageIds.MakeupConfirmUI_Open, makeupTaskData);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LevelSuccessUI_Close, null);
        }, false, true);

        //比较大小动态生成进度显示
        if ((float)GameData.Ticket.Value < conf_task.item_need)
        {
            
            // Stage 1: the balance is below item_need. The bar is 656 units wide at full, so a
            // balance of 30 against 120 gives 164 units and the text "30/120".
            string makeup2 = string.Format(GameHelper.getDesByKey("makeup_2"), conf_task.item_need);
            _view.com_ch.ch_text.text = makeup2;
            if ((float)GameData.Ticket.Value > conf_task.item_need)
            {
                _view.com_ch.progress.width = 656;
                _view.com_ch.progress_text.text = GameHelper.Get102Str((decimal)conf_task.item_need) + "/" + GameHelper.Get102Str((decimal)conf_task.item_need);
            }
            else
            {
                _view.com_ch.progress.width = 656 * ((float)GameData.Ticket.Value / conf_task.item_need);
                _view.com_ch.progress_text.text = GameHelper.Get102Str(GameData.Ticket.Value) + "/" + GameHelper.Get102Str((decimal)conf_task.item_need);
            }

            // Logs the balance that the bar was computed from.
            Debug.Log((float)GameData.Ticket.Value);
        }
        else if (makeupTaskData.videoCount < conf_task.ad_need)
        {
            // Stage 2: the balance target is met but not enough ads have been watched. For
            // example, 2 of 5 gives a bar of 262.4 and the text "2/5".
            var content = string.Format(GameHelper.getDesByKey("makeup_1"), conf_task.ad_need);
            _view.com_ch.ch_text.text = content;
            if (makeupTaskData.videoCount > conf_task.ad_need)
            {
                _view.com_ch.progress.width = 656f;
                _view.com_ch.progress_text.text =
                    conf_task.ad_need.ToString() + "/" + conf_task.ad_need.ToString();
            }
            else
            {
                _view.com_ch.progress.width = 656f * ((float)makeupTaskData.videoCount / (float)conf_task.ad_need);
                _view.com_ch.progress_text.text =
                    makeupTaskData.videoCount.ToString() + "/" + conf_task.ad_need.ToString();
            }
        }
        else if (GameHelper.GetLevel() <= conf_task.levels_need)
        {
            // Stage 3: the ad target is met and the current level is still at or below
            // levels_need. Progress counts completed levels, which is GetLevel() - 1.
            var makeup1 = string.Format(GameHelper.getDesByKey("makeup_3"),conf_task.levels_need);
            _view.com_ch.ch_text.text = makeup1;
            
            // At level 4 with levels_need 10, the text reads "3/10" and the bar is about three
            // tenths of 656.
            _view.com_ch.progress.width = 656 * (GameHelper.GetLevel() - 1) / conf_task.levels_need;
            _view.com_ch.progress_text.text = (GameHelper.GetLevel() - 1).ToString() +
                                              "/" + conf_task.levels_need.ToString();
        }
        else
        {
            //获取下一个task
            var nextMakeupTask = ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(a => a.id == makeupTaskData.tableId + 1) ??
                                 conf_task;
            
            
            
            // Every target of the current task is met, so the panel shows the next task by id + 1,
            // or the same row if there is none. Its stages repeat the ones above.
            string makeup2 = string.Format(GameHelper.getDesByKey("makeup_2"), nextMakeupTask.item_need);
            _view.com_ch.ch_text.text = makeup2;
            // The next task counts the balance left over after the current need. A balance of 150
            // with a current need of 100 and a next need of 200 shows "50/200" and 164 units.
            if ((float)(GameData.Ticket.Value - (decimal)conf_task.item_need) < nextMakeupTask.item_need)
            {
                
                string makeup3 = string.Format(GameHelper.getDesByKey("makeup_2"), nextMakeupTask.item_need);
                _view.com_ch.ch_text.text = makeup3;

                _view.com_ch.progress.width = 656 *
                                              ((float)(GameData.Ticket.Value - (decimal)conf_task.item_need) /
                                               nextMakeupTask.item_need);
                _view.com_ch.progress_text.text =
                    GameHelper.Get102Str(GameData.Ticket.Value - (decimal)conf_task.item_need) + "/" + GameHelper.Get102Str((decimal)nextMakeupTask.item_need);
            }
            else if (makeupTaskData.videoCount < nextMakeupTask.ad_need)
            {
                // Ad stage for the next task, using the same videoCount as the current order.
                var makeup4 = string.Format(GameHelper.getDesByKey("makeup_1"), nextMakeupTask.ad_need);
                _view.com_ch.ch_text.text = makeup4;
                if (makeupTaskData.videoCount > nextMakeupTask.ad_need)
                {
                    _view.com_ch.progress.width = 656;
                    _view.com_ch.progress_text.text =
                        nextMakeupTask.ad_need.ToString() + "/" + nextMakeupTask.ad_need.ToString();
                }
                else
                {
                    // For example, 3 videos against an ad_need of 4 gives 656 × 0.75 = 492.
                    _view.com_ch.progress.width = 656f * ((float)makeupTaskData.videoCount / (float)nextMakeupTask.ad_need);
                    _view.com_ch.progress_text.text =
                        makeupTaskData.videoCount.ToString() + "/" + nextMakeupTask.ad_need.ToString();
                }
            }
            else if (GameHelper.GetLevel() <= nextMakeupTask.levels_need)
            {
                
                // Level stage for the next task. GetLevel() - 1 is cast to float before dividing,
                // so the ratio keeps its fraction.
                string makeup5 = string.Format(GameHelper.getDesByKey("makeup_3"), nextMakeupTask.levels_need);
                _view.com_ch.ch_text.text = makeup5;

                _view.com_ch.progress.width = 656 * (((float)GameHelper.GetLevel() - 1) / nextMakeupTask.levels_need);
                _view.com_ch.progress_text.text = (GameHelper.GetLevel() - 1).ToString() +
                                                  "/" + nextMakeupTask.levels_need.ToString();
            }
            else
            {
                
                // The last fallback, reached when the level is already above the next task's
                // levels_need.
                string makeup6 = string.Format(GameHelper.getDesByKey("makeup_3"), nextMakeupTask.levels_need);
                _view.com_ch.ch_text.text = makeup6;

                _view.com_ch.progress.width = 656 * (((float)GameHelper.GetLevel() - 1) / nextMakeupTask.levels_need);
                // When the level is above levels_need, the bar is full and the text shows
                // need/need. Otherwise it shows completed levels over need.
                if (GameHelper.GetLevel() > nextMakeupTask.levels_need)
                {
                    _view.com_ch.progress.width = 656;
                    _view.com_ch.progress_text.text = nextMakeupTask.levels_need.ToString() +
                                                      "/" + nextMakeupTask.levels_need.ToString();
                }
                else
                {
                    _view.com_ch.progress.width = 590 * (((float)GameHelper.GetLevel() - 1) / nextMakeupTask.levels_need);
                    _view.com_ch.progress_text.text = (GameHelper.GetLevel() - 1).ToString() +
                                                      "/" + nextMakeupTask.levels_need.ToString();
                }
            }
        }

        // The wheel is built only in gift mode and only when the result carries a boost_array.
        init_wheel:
        if (levelResult.boost_array != null && GameHelper.IsGiftSwitch())
        {
            (_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(OnSpinLoop);
            (_view.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(() =>
            {
                boostPreviewIndex++;
                // boostPreviewIndex starts at 3 and goes up on each stop, so the preview cycles through
                // boost_array. For example, with a length of 4 the first stop previews index 0.
                _view.btn_mult.title = "(" + GameHelper.getChString((decimal)levelResult.ch_number * levelResult.boost_array[boostPreviewIndex % levelResult.boost_array.Length]) +
                                      ")";
            });
            // The first preview uses boostPreviewIndex 3. For example, with boost_array {1,2,3,5}
            // and ch_number 10 the title shows getChString(50).
            _view.btn_mult.title = "(" + GameHelper.getChString((decimal)levelResult.ch_number * levelResult.boost_array[boostPreviewIndex % levelResult.boost_array.Length]) + ")";
            
            // The eight slots are collected once here. OnSpinLoop treats items[4] as the slot that
            // decides the payout.
            items = new List<WheelItem>()
            {
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot0,
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot1,
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot2,
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot3,
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot4,
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot5,
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot6,
                (_view.wheel.GetChild("wheel_") as WheelSlots).Slot7,

            };
            for (int i = 0; i < items.Count; i++)
            {
                // Slot styles cycle through 3 types shifted by rateTimes. Rates repeat
                // boost_array, so with length 3 the slots read a,b,c,a,b,c,a,b.
                items[i].type.selectedIndex = (i + rateTimes) % 3;
                items[i].text_rate.text = "X" + levelResult.boost_array[i % levelResult.boost_array.Length];
            }
        }
    }

    /// <summary>
    /// Pays a reward at most once, because isRewardClaimed blocks later calls. Coins (item 101) fly
    /// to the gold button, and in gift mode item 102 flies to the top money bar instead. The
    /// completion callback then closes the popup.
    /// </summary>
    private void ClaimReward(float amount)
    {
        if (isRewardClaimed) return;
        isRewardClaimed = true;
        RewardCollection rewards = new RewardCollection();
        int itemId = 101;
        Vector2 target = GameHelper.GetUICenterPosition(_view.btn_gold, true);
        if (GameHelper.IsGiftSwitch())
        {
            itemId = 102;
            target = GameHelper.GetUICenterPosition(_view.top_money, true);
        }

        // The float amount becomes a decimal. The reward starts at the multiplier button and lands
        // 110 units left of and below the target's center.
        RewardEntry entry = new RewardEntry(itemId, (decimal)amount, RewardSource.Play, 0)
        {
            startPosition = GameHelper.GetUICenterPosition(_view.btn_mult, true),
            endPosition = new Vector2(target.x - 110f, target.y - 110f)
        };
        rewards.AddReward(entry);
        // Requests both a value change and the fly animation for this reward.
        rewards.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        rewards.AddCompleted(OnRewardCompleted);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewards);
        // After 1 second, counts the top money text from 0 up to the Ticket balance over 1 second,
        // through for_all.
        DOVirtual.DelayedCall(1f, () =>
        {
            DOVirtual.Float(0, (float)GameData.Ticket.Value, 1, for_all);
        }, true);
    }

    /// <summary>
    /// Only a completed reward closes the popup, and otherwise it stays open.
    /// </summary>
    private void OnRewardCompleted(bool success)
    {
        if (success)
        {
            // The 0.7 second delay lets the fly animation finish before the panel closes.
            DOVirtual.DelayedCall(0.7f, CloseAfterReward, true);
        }
    }

    /// <summary>
    /// Resets the game for the next level only when the result marked the level as a success, and
    /// then closes the popup.
    /// </summary>
    private void CloseAfterReward()
    {
        if (isNextLevel)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, false);
        }

        CtrlCloseUI();
    }


    /// <summary>
    /// Called each time a spin pass finishes, and it re-queues itself. In idle mode (wheelMode
    /// 1) it keeps rotating the rates indefinitely. After StartStopSpin it slows down by 0.3 per
    /// pass until it is below 2.2, and the stop condition pays out.
    /// </summary>
    private void OnSpinLoop()
    {
        if (wheelMode == 1)
        {
            // rateTimes moves the window over boost_array. With length 4 and rateTimes 5, the
            // indices are 1,2,3,0,1,2,3,0.
            rateTimes++;
            newBoost.Clear();
            for (int i = 0; i < 8; i++)
            {
                newBoost.Add(levelResult.boost_array[(rateTimes + i) % levelResult.boost_array.Length]);
            }

            for (int i = 0; i < items.Count; i++)
            {
                items[i].type.selectedIndex = (i + rateTimes) % 3;
                items[i].text_rate.text ="X" + newBoost[i].ToString();
            }

            (_view.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(() =>
            {
                boostPreviewIndex++;
                _view.btn_mult.title = "(" + GameHelper.getChString((decimal)levelResult.ch_number * levelResult.boost_array[boostPreviewIndex % levelResult.boost_array.Length]) + ")";
            });
            (_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(OnSpinLoop);
        }
        else
        {
            // Stopping mode rebuilds the window in the same way, but checks for a payout before it
            // updates the slots.
            rateTimes++;
            newBoost.Clear();
            for (int i = 0; i < 8; i++)
            {
                newBoost.Add(levelResult.boost_array[(rateTimes + i) % levelResult.boost_array.Length]);
            }

            // Stops once the speed is below 2.2 and slot 4 still shows "X" plus the result's rate
            // from the previous pass. Starting at 5 and losing 0.3 per pass, the speed is about
            // 2.0 after ten passes.
            if ((_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale < 2.2f &&
                items[4].text_rate.text == "X" + levelResult.rate)
            {
                // The payout is the base amount times the result's rate, for example 10 × 3 = 30.
                float add = levelResult.ch_number * levelResult.rate;
                if (GameHelper.IsGiftSwitch())
                {
                    ClaimReward(add);
                }
                else
                {
                    ClaimReward(add);
                }

                // Each paid wheel spin adds one to LargeRewardNum and saves it, which counts
                // toward the FreeClaims limit. The return re-queues nothing, so the loop ends.
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshMakeupData, null);
                SaveManager.GetSaveObject().LargeRewardNum += 1;
                SaveManager.SaveDataFunc();
                

                return;
            }


            // The slot update happens after the stop check, so the next pass tests the text set
            // here.
            for (int i = 0; i < items.Count; i++)
            {
                items[i].type.selectedIndex = (i + rateTimes) % 3;
                items[i].text_rate.text = "X" + newBoost[i];
                Debug.Log((_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale);
            }


            (_view.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(() =>
            {
                boostPreviewIndex++;
                _view.btn_mult.title = "(" + GameHelper.getChString((decimal)levelResult.ch_number * levelResult.boost_array[boostPreviewIndex % levelResult.boost_array.Length]) + ")";
            });
            (_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(OnSpinLoop);
            // The slowdown applies only while the speed is at or above 2.2, so it settles just
            // below that threshold.
            if ((_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale >= 2.2f)
                (_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale =
                    (_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale - 0.3f;
        }
    }


    /// <summary>
    /// Tween callback for the balance count-up. It shows two decimals, for example 7.5 becomes
    /// "7.50".
    /// </summary>
    private void for_all(float coin)
    {
        _view.top_money.GetChild("text_gold").text = ((decimal)coin).ToString("0.00");
    }

    /// <summary>
    /// Shared by every claim path through ClaimReward, so only the first payout goes through.
    /// </summary>
    bool isRewardClaimed = false;


    /// <summary>
    /// After a loss it sets level state 3, opens the game UI, sends a log event and resets the
    /// game. A win only closes through LevelSuccessUI_Close.
    /// </summary>
    private void OnRestartClick()
    {
        if (!GameHelper.GetCloseResult()) return;
        GameHelper.addInterAdnumber();
        if (!isWin)
        {
            GameHelper.SetLevelstate(3);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Open, true);
            //改变关卡
            
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.sendLog, false);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game,
                false);
        }

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LevelSuccessUI_Close, null);
    }


    /// <summary>
    /// There are three paths: in gift mode, a free wheel spin while under FreeClaims, or an
    /// ad-gated spin after that; outside gift mode, an ad-gated double reward.
    /// </summary>
    private void OnClaimClick()
    {

        if (!GameHelper.GetCloseResult()) return;
        if (GameHelper.IsGiftSwitch())
        {
            if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
            {
                ButtonUtil.SetClick(_view.com_ch.btn_cash, () => { }, false, true);
                ButtonUtil.SetClick(_view.btn_claim, () => { }, false, true);
                ButtonUtil.SetClick(_view.btn_mult, () => { }, false, true);
                StartStopSpin();
            }
            else
            {
                GameHelper.ShowVideoAd("reward_lobby", OnWheelAdResult);
            }
        }
        else
        {
            GameHelper.ShowVideoAd("reward_lobby", OnDoubleAdResult);
        }
    }

    /// <summary>
    /// 1 means the wheel spins idly, and 2 means StartStopSpin has begun slowing it toward a
    /// payout.
    /// </summary>
    int wheelMode = 1;
    /// <summary>
    /// The offset that rotates slot styles and rates on each pass. It is only incremented, so it
    /// keeps growing across passes.
    /// </summary>
    int rateTimes = 0;

    /// <summary>
    /// Switches the wheel into stopping mode at 5x speed. The slowdown and payout happen in
    /// OnSpinLoop.
    /// </summary>
    private void StartStopSpin()
    {
        (_view.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale = 5f;
        wheelMode = 2;
    }

    /// <summary>
    /// Filled in InitMakeupTask. OnSpinLoop indexes it, so the wheel must be set up before a spin
    /// pass runs.
    /// </summary>
    List<WheelItem> items = null;
    /// <summary>
    /// Reused list holding the eight rates shown in the current pass.
    /// </summary>
    List<int> newBoost = new List<int>();

    /// <summary>
    /// The non-gift multiplier. A watched ad pays twice count_num, for example 20 becomes 40.
    /// </summary>
    private void OnDoubleAdResult(bool state)
    {
        if (state)
        {
            ButtonUtil.SetClick(_view.com_ch.btn_cash, () => { }, false, true);
            ButtonUtil.SetClick(_view.btn_claim, () => { }, false, true);
            ButtonUtil.SetClick(_view.btn_mult, () => { }, false, true);
            ClaimReward(count_num * 2f);
        }
    }


    /// <summary>
    /// After a watched ad, starts the same wheel stop as the free path.
    /// </summary>
    private void OnWheelAdResult(bool state)
    {
        if (state)
        {
            ButtonUtil.SetClick(_view.com_ch.btn_cash, () => { }, false, true);
            ButtonUtil.SetClick(_view.btn_claim, () => { }, false, true);
            ButtonUtil.SetClick(_view.btn_mult, () => { }, false, true);
            StartStopSpin();
        }
    }


    /// <summary>
    /// Behaves the same as OnAgainClick: it opens GameAgainUI and closes this popup.
    /// </summary>
    private void OnHomeClick()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GameAgainUI_Open, null);
        CtrlCloseUI();
    }

    private void OnAgainClick()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GameAgainUI_Open, null);
        CtrlCloseUI();
    }
    

    /// <summary>
    /// Pays the base amount and counts an interstitial ad opportunity 2 seconds later. Closing is
    /// left to OnRewardCompleted.
    /// </summary>
    private void OnClick_end()
    {
        if (!GameHelper.GetCloseResult()) return;
        ButtonUtil.SetClick(_view.com_ch.btn_cash, () => { }, false, true);
        ButtonUtil.SetClick(_view.btn_claim, () => { }, false, true);
        ButtonUtil.SetClick(_view.btn_mult, () => { }, false, true);
        ClaimReward(count_num);
        DOVirtual.DelayedCall(2f, () =>
        {
            GameHelper.addInterAdnumber();
        }, true);
    }

    /// <summary>
    /// Used by the title preview on each StopTransition. It is only incremented and is shared
    /// between OnShow and OnSpinLoop.
    /// </summary>
    int boostPreviewIndex = 3;
}
