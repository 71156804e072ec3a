/*
 * Shows the end-of-level popup. OnShow reads a LevelResult, fills in labels and buttons, and plays
 * the win effects. UpdateUI builds a rotating broadcast line, an exchange-task progress bar and,
 * when boost_array is set, a slot wheel of multipliers. The claim, multiply, ad and cash-out
 * handlers all pay through AddCoin, which is guarded by _isRewardPaid, dispatches GetReward with a
 * fly animation and closes the popup once that animation reports success. The wheel runs on
 * transition completion callbacks that re-arm each other: RunRandom shifts the labels in an idle
 * loop until DoubleRes speeds it up and switches it to a stopping mode.
 */
using DG.Tweening;
using GartaZa;
using Spine.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 游戏结算界面
/// </summary>
public class ArrowGameResultUI : UIBase
{
    ArrowGameResultModule _UILogic;
    GameEndPanel _UIView;
    /// <summary>
    /// Replaced in OnShow by LevelResult.ch_number, then forced back to 20 when
    /// GameHelper.IsGiftSwitch() is false. ClickBtnClaim pays this value and CallInterAdCoin pays
    /// twice it, so with the switch off those payouts are 20 and 40 whatever the level reported.
    /// </summary>
    private float _tempAwardNumber = 20;//奖励金额
    /// <summary>
    /// Only used for the btn_mult caption in OnShow; the wheel payout reads _levelResult.rate
    /// instead.
    /// </summary>
    private int _tempJrackerRate=10;//奖励倍数

    //是否赢了
    private bool _isWin;
    //是否通过了
    private bool _isLevelSuccess;
    //是否H5回调通过了
    private bool _isH5Reward;
    /// <summary>
    /// Both SetFx calls in OnShow receive this same field by ref, the second after the first, and
    /// OnHide invokes whatever it holds. UpdateUI nulls it, which is why OnShow calls UpdateUI
    /// before creating the win effects.
    /// </summary>
    private Action _actionSpine;
   
    /// <summary>
    /// Same object as the message passed to OnShow, not a copy, so the rate and ch_number changes
    /// made there when the gift switch is off are seen by whoever else holds it.
    /// </summary>
    private LevelResult _levelResult;
    private bool _isRewardPaid;
    /// <summary>
    /// Shared preview counter advanced by every StopTransition handler (the lambda in UpdateUI,
    /// RunRate and TextChange), each of which reads boost_array at this index modulo the array
    /// length.
    /// </summary>
    private int _boostPreviewIndex = 3;
    /// <summary>
    /// Counts OneSecondTick calls; it resets after passing 3, so the broadcast refreshes on every
    /// fourth tick.
    /// </summary>
    private int _broadcastTick;
    /// <summary>
    /// Grows by one per wheel step. It rotates which boost_array entry each slot shows and cycles
    /// each slot's type controller through 0, 1 and 2.
    /// </summary>
    private int _wheelOffset;
    /// <summary>
    /// 1 means the idle loop in RunRandom; DoubleRes sets 2, which makes RunRandom slow down and
    /// look for a stopping point.
    /// </summary>
    private int _wheelMode = 1;
    /// <summary>
    /// Stays null unless UpdateUI built the wheel. DoubleRes uses null to pay directly instead of
    /// spinning.
    /// </summary>
    private List<WheelItem> _gridItems;
    /// <summary>
    /// Scratch buffer of eight labels, one per slot, rebuilt on every RunRandom step.
    /// </summary>
    private List<int> _list = new List<int>();
   

    #region 继承方法

    public ArrowGameResultUI(ArrowGameResultModule uiLogic) : base(uiLogic)
    {
        uiName = "ArrowGameResultUI";
        _UILogic = uiLogic;
    }

    //资源路径
    protected override void ConfigureUI(UIConfig pathInfo)
    {
        // Popup layer with a UI mask and no open or close animation.
        pathInfo.packageName = "GameResult_08";
        pathInfo.assetName = "com_end"; 
        pathInfo.layerType = UILayer.Popup;
        pathInfo.isNeedOpenAnim = false;
        pathInfo.isNeedCloseAnim = false;
        pathInfo.isNeedUIMask = true;
    }

    protected override void OnInitialize()
    {
    }

    protected override void BindView()
    {
        // _UIView is dereferenced without a null check everywhere below, so baseUI must be a
        // GameEndPanel.
        _UIView = baseUI as GameEndPanel;
    }

    protected override void OnShow(object message)
    {
        // Paired with the true dispatch in OnHide, so arrow touch input is off exactly while this
        // popup is shown.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        // A nonzero gap between the screen height and the top of the safe area means a top inset,
        // so the coin button is moved down 68 units; UpdateUI does the same for top_group.
        if (Screen.height - Screen.safeArea.yMax != 0)   //安全区
        {
            _UIView.btn_gold.y += 68;
        }
        ((MoneyDisplay)_UIView.top_money).btn_ch.title = GameHelper.getDesByKey("ch_out_1");
        if (GameHelper.IsGiftSwitch())
        {
            _UIView.switchgift.selectedIndex = 1;
        }

        _UIView.tips_text.text = GameHelper.getDesByKey("ww_condition_lv");
        // message must be a LevelResult: otherwise data is null and the next line throws.
        LevelResult data = message as LevelResult;
        _tempAwardNumber = data.ch_number;
        _tempJrackerRate = data.rate;
        _isWin = data.IsWin;
        _isLevelSuccess = data.IsLevelSuccess;
        _isH5Reward = data.IsH5Reward;

        _levelResult = data;
     
        // With the gift switch off, ch_number is truncated by the int cast (for example 37.6
        // becomes 37) and rate becomes 2, which are the values DoubleRes and RunRandom use.
        if (!GameHelper.IsGiftSwitch())
        {
            _levelResult.ch_number = (int)_levelResult.ch_number;
            _levelResult.rate = 2;
        }

        if (!GameHelper.IsGiftSwitch())
        {
            _tempAwardNumber = 20;
            _tempJrackerRate = 2;
            _UIView.btn_claim.title = Localization.GetContentParams("exchange_succ", new object[] { _tempAwardNumber });
        }
        else
        {
            _UIView.btn_claim.title = GameHelper.getChString((decimal)_tempAwardNumber);
        }


        // The victory sound needs a win and a stored soundVolume above 0; an unset preference
        // counts as 1.
        if (_isWin&&PlayerPrefs.GetFloat("soundVolume",1)>0)
        {
            //播放胜利音效
            SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("Victoriously", 0f, false, true);
        }
       

        // win_lose page 1 is the win layout, page 2 the loss layout with its description text.
        if (_isWin)
        {
            _UIView.win_lose.selectedIndex = 1;

        }
        else
        {
            _UIView.win_lose.selectedIndex = 2;
            _UIView.lab_lose_des.text = GameHelper.getDesByKey("game_resulte_1");
        }

        ButtonUtil.SetClick(_UIView.btn_restart, ClickGoOn, false, true);

        ((ClaimButton2)_UIView.com_arrow_end.btn_watchAd).state.selectedIndex = GameData.ArrowResultLevel.Value == 1 ? 1 : 0;
        ((ClaimButton2)_UIView.com_arrow_end.btn_watchAd).title = GameData.ArrowResultLevel.Value == 1 ? Localization.GetContent("free_revive") : Localization.GetContent("revive");
        ButtonUtil.SetClick(_UIView.com_arrow_end.btn_watchAd, ClickBtnWatchAd, false, true);//继续玩
        // The restart and back buttons do the same thing: open GameAgainUI and close this popup.
        ButtonUtil.SetClick(_UIView.com_arrow_end.btn_restart, ReClickBtnWatchAd, false, true);//再试一次
        ButtonUtil.SetClick(_UIView.com_arrow_end.btn_back, ClickBtnBack, false, true);

        _UIView.btn_mult.GetChild("title").text = Localization.GetContentParams(" redeem_success", new object[] { _tempJrackerRate });

        if (data.IsH5Reward)
        {
            _UIView.com_ch.visible = false;
        }

        // Runs before the win effects below so that its reset of _actionSpine does not drop the
        // callbacks SetFx stores.
        UpdateUI();


        // A win shows the level's award; a loss shows the current balance instead, Ticket when the
        // gift switch is on, Coin otherwise.
        if (_isWin)
        {
            if (GameHelper.IsGiftSwitch())
            {
                _UIView.text_award.text = GameHelper.Get102Str((decimal)_tempAwardNumber);
            }
            else
            {
                _UIView.text_award.text = ((int)_tempAwardNumber).ToString();
            }
            SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_UIView.bg_parent, FxId.fx_win, ref _actionSpine).state.SetAnimation(0, "out", true);
            SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_UIView.bg_parent_title, FxId.fx_winstar, ref _actionSpine).state.SetAnimation(0, "animation", false);
        }
        else if (GameHelper.IsGiftSwitch())
        {
            _UIView.text_award.text = GameHelper.Get102Str(GameData.Ticket.Value);
        }
        else
        {
            _UIView.text_award.text = GameData.Coin.Value.ToString();
        }

        _UIView.com_ch.btn_cash.title = GameHelper.getDesByKey("ch_out_1");
        // This is the same condition ClickBtnMult uses: while LargeRewardNum is below FreeClaims
        // the multiply button shows its free state and needs no ad.
        if (GameHelper.IsGiftSwitch())
        {
            if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
            {
                ((GetButton)_UIView.btn_mult).state.selectedIndex = 1;
            }
            else if (ConfigManager.GetCommonConf().PiggyBankSwitch == 1)
            {
                ((GetButton)_UIView.btn_mult).img_saveingpot.visible = true;
            }
        }
        // N0 groups digits with no decimals (12345 becomes "12,345"); N uses two decimals (12.5
        // becomes "12.50"), both in the current culture.
        _UIView.btn_gold.GetChild("text_gold").text = string.Format("{0:N0}", GameData.Coin.Value);
        _UIView.top_money.GetChild("text_gold").text = string.Format("{0:N}", GameData.Ticket.Value);

        ButtonUtil.SetClick(_UIView.btn_mult, ClickBtnMult, false, true);
        ButtonUtil.SetClick(_UIView.btn_claim, ClickBtnClaim, false, true);
    }

    /// <summary>
    /// On a win this only closes the popup. On a loss it also sets level state 3, reopens the game
    /// UI, sends the log and resets the game before closing.
    /// </summary>
    private void ClickGoOn()
    {
        //插屏曝光
        GameHelper.addInterAdnumber();
        if (!_isWin)
        {
            GameHelper.SetLevelstate(3);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Open, true);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.sendLog, false);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, false);
        }

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowGameResultUI_Close, null);
    }

    protected override void OnHide()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
        // Releases whatever the win effects stored in _actionSpine; nothing happens if no effect
        // was created.
        _actionSpine?.Invoke();
    }

    protected override void RegisterListeners()
    {
        // Must stay paired with UnregisterListeners, or the tick keeps calling OnBroadcastTick
        // after the popup is gone.
        SingletonUnity<HallManager>.Instance.OneSecondTick += OnBroadcastTick;
    }

    protected override void UnregisterListeners()
    {
        SingletonUnity<HallManager>.Instance.OneSecondTick -= OnBroadcastTick;
    }

    private void ClickBtnWatchAd()
    {
        // The free revive is used up by setting the value to 0. The return is needed: without it
        // the check below would see 0 and also show an ad.
        if (GameData.ArrowResultLevel.Value == 1)
        {
            GameData.ArrowResultLevel.Value = 0;
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, true);
            CtrlCloseUI();
            return;
        }
        // Any value other than 0 or 1 makes this button do nothing.
        if (GameData.ArrowResultLevel.Value == 0)
        {
            GameHelper.ShowVideoAd("gameResult", CallAdCallback);//回调广告事件
        }
    }

    private void CallAdCallback(bool obj)
    {
        // A failed or skipped ad leaves the popup open and the game unchanged.
        if (obj)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, true);
            CtrlCloseUI();
        }
    }

    private void ReClickBtnWatchAd()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GameAgainUI_Open, null);
        CtrlCloseUI();
    }

    private void ClickBtnBack()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GameAgainUI_Open, null);
        CtrlCloseUI();
    }

    /// <summary>
    /// Three paths: a free claim goes straight to the wheel through DoubleRes; a gift-switch claim
    /// past FreeClaims needs an ad and then CallAdCoin; with the switch off an ad leads to
    /// CallInterAdCoin, which pays double the award.
    /// </summary>
    private void ClickBtnMult()
    {

        if (GameHelper.IsGiftSwitch())
        {
            if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
            {
                // The buttons are rebound to empty handlers before paying; it is AddCoin's
                // _isRewardPaid flag that keeps the payout single if another handler still fires.
                ButtonUtil.SetClick(_UIView.com_ch.btn_cash, () => { }, false, true);
                ButtonUtil.SetClick(_UIView.btn_claim, () => { }, false, true);
                ButtonUtil.SetClick(_UIView.btn_mult, () => { }, false, true);
                DoubleRes();
            }
            else
            {
                GameHelper.ShowVideoAd("reward_lobby", CallAdCoin);
            }
        }
        else
        {
            GameHelper.ShowVideoAd("reward_lobby", CallInterAdCoin);
        }
    }

    private void ClickBtnClaim()
    {
        ButtonUtil.SetClick(_UIView.com_ch.btn_cash, () => { }, false, true);
        ButtonUtil.SetClick(_UIView.btn_claim, () => { }, false, true);
        ButtonUtil.SetClick(_UIView.btn_mult, () => { }, false, true);
        // Pays the plain award at once; the interstitial exposure is counted 2 seconds later.
        AddCoin(_tempAwardNumber);
        DOVirtual.DelayedCall(2f, () => { GameHelper.addInterAdnumber(); }, true);
    }

    private void CallAdCoin(bool obj)
    {
        if (obj)
        {
            ButtonUtil.SetClick(_UIView.com_ch.btn_cash, () => { }, false, true);
            ButtonUtil.SetClick(_UIView.btn_claim, () => { }, false, true);
            ButtonUtil.SetClick(_UIView.btn_mult, () => { }, false, true);
            DoubleRes();
        }
    }

    private void CallInterAdCoin(bool obj)
    {
        if (obj)
        {
            ButtonUtil.SetClick(_UIView.com_ch.btn_cash, () => { }, false, true);
            ButtonUtil.SetClick(_UIView.btn_claim, () => { }, false, true);
            ButtonUtil.SetClick(_UIView.btn_mult, () => { }, false, true);
            // With the gift switch off _tempAwardNumber is 20, so this pays 40 before AddCoin's
            // own handling.
            AddCoin(_tempAwardNumber * 2f);
        }
    }
    
    /// <summary>
    /// Pays out only once per screen. _isRewardPaid is set on the first call and never cleared here,
    /// so a second path (claim, ad, wheel, cash-out) reaching this adds nothing.
    /// </summary>
    private void AddCoin(float reward)
    {
        if (_isRewardPaid)
        {
            return;
        }
        _isRewardPaid = true;

        RewardCollection rewardFlys = new RewardCollection();
        // 101 is the currency id used when the gift switch is off, flying to the coin button;
        // otherwise 102 flies to top_money and the amount is first multiplied by the exchange
        // rate.
        int num2 = 101;
        Vector2 UICenterPosition2 = GameHelper.GetUICenterPosition(_UIView.btn_gold, true);
        if (GameHelper.IsGiftSwitch())
        {
            num2 = 102;
            UICenterPosition2 = GameHelper.GetUICenterPosition(_UIView.top_money, true);
            //四舍五入处理
            reward = (float)System.Math.Round((double)(reward * GameHelper.GetExchangeRateVo().Multi), 2);
        }

        // The fly always starts at btn_mult, whichever button triggered the payout, and ends 110
        // units left of and below the target's center.
        RewardEntry rewardFlyItem2 = new RewardEntry(num2, (decimal)reward, RewardSource.Play, 0) { startPosition = GameHelper.GetUICenterPosition(_UIView.btn_mult, true), endPosition = new Vector2(UICenterPosition2.x - 110, UICenterPosition2.y - 110) };

        rewardFlys.AddReward(rewardFlyItem2);

        rewardFlys.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        // When the fly finishes, RewardEnd closes the popup 0.7 seconds later, but only if it
        // reports success.
        rewardFlys.AddCompleted(RewardEnd);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewardFlys);

        // One second after the payout starts, the ticket label counts up from 0 to the new Ticket
        // balance; this happens for coin payouts too.
        DOVirtual.DelayedCall(1f, ResTicket, true);
    }

    private void RewardEnd(bool obj)
    {
        if (obj)
        {
            DOVirtual.DelayedCall(0.7f, ClickCloseRewards, true);
        }
    }

    private void ClickCloseRewards()
    {
        // The game is reset only when the level was passed; otherwise the popup just closes.
        if (_isLevelSuccess)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, false);
        }
        CtrlCloseUI();
    }

    ///增加门票
    private void ResTicket()
    {
        // Tweens a float from 0 to the balance over 1 second, calling GoldText with each
        // intermediate value.
        DOVirtual.Float(0, (float)GameData.Ticket.Value, 1, GoldText);
    }

    ///金币增加
    private void GoldText(float coin)
    {
        // Two fixed decimals, for example 12.3456 becomes "12.35".
        _UIView.top_money.GetChild("text_gold").text =  ((decimal)coin).ToString("0.00");
    }

    //判定界面
    private void UpdateUI()
    {
        if (Screen.height - Screen.safeArea.yMax != 0)   //安全区
        {
            _UIView.top_group.y += 68;
        }
        // Cleared here so OnShow's later SetFx calls start from an empty callback.
        _actionSpine = null;

        if (GameHelper.IsGiftSwitch())     //当送集卡配置打开时，领取页面
        {

            string broadCastText;

            //一个区间的数据，获得一组
            int indexNum = Random.Range(0, ExchangeDisplayLists.config_name_list.Count);
            // Name and amount are picked independently; Random.Range with int bounds excludes the
            // upper bound, and an empty list would give index 0 and make the lookup throw.
            int indexMoney = Random.Range(0, ExchangeDisplayLists.config_money_list.Count);

            broadCastText = string.Format(GameHelper.getDesByKey("makeup_5"), ExchangeDisplayLists.config_name_list[indexNum], ExchangeDisplayLists.config_money_list[indexMoney]);
            _UIView.com_ch.broad.cast_text.text = broadCastText;

            // Returning here also skips the wheel setup, so _gridItems stays null and DoubleRes
            // later pays directly.
            if (GameData.MakeupTaskHistory.Value.Count == 0)
            {
                return;
            }

            var makeupTaskData = GameData.MakeupTaskHistory.Value.Last();
            // taskConfig is used below without a null check, so the last history entry's tableId
            // must exist in MakeupConfig.
            var taskConfig = ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(a => a.id == makeupTaskData.tableId);

            // Both buttons lead to ClickButton; only the cash button resets the game afterwards.
            ButtonUtil.SetClick(_UIView.com_ch.btn_cash, () => ClickButton(makeupTaskData, true), false, true);

            ButtonUtil.SetClick(_UIView.top_money.GetChild("btn_ch"), () => ClickButton(makeupTaskData, false), false, true);

            // Stages are checked in order: tickets, then watched videos, then levels; the bar's
            // full width is 656. For example 30 tickets of 120 needed give width 164 and the text
            // 30/120.
            if ((float)GameData.Ticket.Value < taskConfig.item_need)
            {
                string des = string.Format(GameHelper.getDesByKey("makeup_2"), taskConfig.item_need);
                _UIView.com_ch.ch_text.text = des;
                if ((float)GameData.Ticket.Value > taskConfig.item_need)
                {
                    _UIView.com_ch.progress.width = 656;
                    _UIView.com_ch.progress_text.text = GameHelper.Get102Str((decimal)taskConfig.item_need) + "/" + GameHelper.Get102Str((decimal)taskConfig.item_need);
                }
                else
                {
                    _UIView.com_ch.progress.width = 656 * ((float)GameData.Ticket.Value / taskConfig.item_need);
                    _UIView.com_ch.progress_text.text = GameHelper.Get102Str(GameData.Ticket.Value) + "/" + GameHelper.Get102Str((decimal)taskConfig.item_need);
                }
                Debug.Log((float)GameData.Ticket.Value);
            }
            else if (makeupTaskData.videoCount < taskConfig.ad_need)
            {
                string des = string.Format(GameHelper.getDesByKey("makeup_1"), taskConfig.ad_need);
                _UIView.com_ch.ch_text.text = des;
                if (makeupTaskData.videoCount > taskConfig.ad_need)
                {
                    _UIView.com_ch.progress.width = 656;
                    _UIView.com_ch.progress_text.text = taskConfig.ad_need + "/" + taskConfig.ad_need;
                }
                else
                {
                    _UIView.com_ch.progress.width = 656 * ((float)makeupTaskData.videoCount / taskConfig.ad_need);
                    _UIView.com_ch.progress_text.text = makeupTaskData.videoCount + "/" + taskConfig.ad_need;
                }
            }
            else if (GameHelper.GetLevel() <= taskConfig.levels_need)
            {
                string des = string.Format(GameHelper.getDesByKey("makeup_3"), taskConfig.levels_need);
                _UIView.com_ch.ch_text.text = des;
                _UIView.com_ch.progress.width = 656 * (GameHelper.GetLevel() - 1) / taskConfig.levels_need;
                _UIView.com_ch.progress_text.text = ((GameHelper.GetLevel() - 1)).ToString() + "/" + taskConfig.levels_need;

            }
            else
            {
                //跳级判定
                var task = ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(p => p.id == makeupTaskData.tableId + 1);
                // When no task with the next id exists, the current task is measured again.
                if (task == null)
                {
                    task = taskConfig;
                }

                string des = string.Format(GameHelper.getDesByKey("makeup_2"), task.item_need);
                _UIView.com_ch.ch_text.text = des;

                // Tickets are counted past the current task's need: with 150 tickets, 120 needed
                // now and 200 next, the bar shows 30/200 and is 98.4 wide.
                if ((float)(GameData.Ticket.Value - (decimal)taskConfig.item_need) < task.item_need)
                {
                    //第三个进度任务
                    string des1 = string.Format(GameHelper.getDesByKey("makeup_2"), task.item_need);
                    _UIView.com_ch.ch_text.text = des1;
                    _UIView.com_ch.progress.width = 656 * ((float)(GameData.Ticket.Value - (decimal)taskConfig.item_need) / task.item_need);
                    _UIView.com_ch.progress_text.text = GameHelper.Get102Str((GameData.Ticket.Value - (decimal)taskConfig.item_need)) + "/" + GameHelper.Get102Str((decimal)task.item_need);
                }
                else if (makeupTaskData.videoCount < task.ad_need)
                {
                    //第二个进度任务
                    string des1 = string.Format(GameHelper.getDesByKey("makeup_1"), task.ad_need);
                    _UIView.com_ch.ch_text.text = des1;
                    if (makeupTaskData.videoCount > task.ad_need)
                    {
                        _UIView.com_ch.progress.width = 656;
                        _UIView.com_ch.progress_text.text = task.ad_need + "/" + task.ad_need;
                    }
                    else
                    {
                        _UIView.com_ch.progress.width = 656 * ((float)makeupTaskData.videoCount / task.ad_need);
                        _UIView.com_ch.progress_text.text = makeupTaskData.videoCount + "/" + task.ad_need;
                    }
                }
                else if (GameHelper.GetLevel() <= task.levels_need)
                {
                    //第一个进度任务
                    string des1 = string.Format(GameHelper.getDesByKey("makeup_3"), task.levels_need);
                    _UIView.com_ch.ch_text.text = des1;
                    _UIView.com_ch.progress.width = 656f * (GameHelper.GetLevel() - 1) / task.levels_need;
                    _UIView.com_ch.progress_text.text = ((GameHelper.GetLevel() - 1)).ToString() + "/" + task.levels_need;
                }
                else
                {
                    string des1 = string.Format(GameHelper.getDesByKey("makeup_3"), task.levels_need);
                    _UIView.com_ch.ch_text.text = des1;
                    _UIView.com_ch.progress.width = 656f * (GameHelper.GetLevel() - 1) / task.levels_need;
                    if (GameHelper.GetLevel() > task.levels_need)
                    {
                        _UIView.com_ch.progress.width = 656;
                        _UIView.com_ch.progress_text.text = task.levels_need + "/" + task.levels_need;
                    }
                    else
                    {
                        _UIView.com_ch.progress.width = 590f * (GameHelper.GetLevel() - 1) / task.levels_need;
                        _UIView.com_ch.progress_text.text = ((GameHelper.GetLevel() - 1)).ToString() + "/" + task.levels_need;
                    }
                }

            }

            // Only reached when the task history is not empty, so the wheel exists only in that
            // case.
            if (_levelResult.boost_array != null && GameHelper.IsGiftSwitch())
            {
                //循环动画
                var wheel = _UIView.wheel.GetChild("wheel_") as WheelSlots;

                // Each finished spin calls RunRandom, which plays the spin again, so this starts
                // the idle loop; each finished stop transition advances the preview amount on
                // btn_mult.
                wheel.SpinTransition.Play(RunRandom);
                wheel.StopTransition.Play(() =>
                {
                    _boostPreviewIndex++;
                    _UIView.btn_mult.title = "(" + GameHelper.getChString((decimal)_levelResult.ch_number * (decimal)_levelResult.boost_array[_boostPreviewIndex % _levelResult.boost_array.Length]) + ")";
                });
                // _boostPreviewIndex starts at 3, so the first label uses boost_array[3]. This needs at least
                // 4 entries. The stop handler then steps it modulo the array length.
                _UIView.btn_mult.title = "(" + GameHelper.getChString((decimal)_levelResult.ch_number * (decimal)_levelResult.boost_array[_boostPreviewIndex]) + ")";

                // Exactly eight slots, matching the eight labels RunRandom builds in _list.
                _gridItems = new List<WheelItem>()
                {
                wheel.Slot0,
                wheel.Slot1,
                wheel.Slot2,
                wheel.Slot3,
                wheel.Slot4,
                wheel.Slot5,
                wheel.Slot6,
                wheel.Slot7,
                };


                for (int i = 0; i < _gridItems.Count; i++)
                {
                    //奖励倍数动画
                    _gridItems[i].type.selectedIndex = (i + _wheelOffset) % 3;
                    // The first labels wrap around boost_array; with [1,2,3,5] the slots read X1
                    // X2 X3 X5 X1 X2 X3 X5.
                    _gridItems[i].text_rate.text = "X" + _levelResult.boost_array[i % _levelResult.boost_array.Length].ToString();
                }
            }
          
        }
    }

    private void ClickButton(ExchangeOrder makeupTaskData, bool resetGame)
    {
        ButtonUtil.SetClick(_UIView.btn_claim, () => { }, false, true);
        ButtonUtil.SetClick(_UIView.btn_mult, () => { }, false, true);
        ButtonUtil.SetClick(_UIView.com_ch.btn_cash, () => { }, false, true);
        ButtonUtil.SetClick(_UIView.top_money.GetChild("btn_ch"), () => { }, false, true);
        // On a win the award is paid first and the confirm screen opens 2 seconds later, and
        // resetGame has no effect on this path.
        if (_isWin)
        {
            AddCoin(_tempAwardNumber);
            DOVirtual.DelayedCall(2f, () => OpenMakeupConfirm(makeupTaskData), true);
            return;
        }
        // On a loss nothing is paid: level state 3 is set, the confirm screen opens, this popup
        // closes, and the game resets if asked.
        GameHelper.addInterAdnumber();
        GameHelper.SetLevelstate(3);
        UIDispatcher.Dispatch(UiMessageIds.MakeupConfirmUI_Open, makeupTaskData);
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowGameResultUI_Close, null);
        if (resetGame)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, false);
        }
    }

    private void OpenMakeupConfirm(ExchangeOrder makeupTaskData)
    {
        GameHelper.addInterAdnumber();
        UIDispatcher.Dispatch(UiMessageIds.MakeupConfirmUI_Open, makeupTaskData);
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowGameResultUI_Close, null);
    }

    private void OnBroadcastTick()
    {
        _broadcastTick++;
        if (_broadcastTick > 3)
        {
            _broadcastTick = 0;
            // The text swap happens in RefreshBroadcast, between FirstTransition finishing and
            // SecondTransition starting.
            _UIView.com_ch.broad.FirstTransition.Play(RefreshBroadcast);
        }
    }

    private void RefreshBroadcast()
    {
        int indexNum = Random.Range(0, ExchangeDisplayLists.config_name_list.Count);
        int indexMoney = Random.Range(0, ExchangeDisplayLists.config_money_list.Count);
        string broadCastText = string.Format(GameHelper.getDesByKey("makeup_5"), ExchangeDisplayLists.config_name_list[indexNum], ExchangeDisplayLists.config_money_list[indexMoney]);
        _UIView.com_ch.broad.cast_text.text = broadCastText;
        _UIView.com_ch.broad.SecondTransition.Play();
    }

    private void RunRate()
    {
        // Stop handler for the idle loop; it does the same as TextChange.
        _boostPreviewIndex++;

        _UIView.btn_mult.title = "(" + GameHelper.getChString((decimal)_levelResult.ch_number * (decimal)_levelResult.boost_array[_boostPreviewIndex % _levelResult.boost_array.Length]) + ")";
    }
   
    //翻倍事件
    private void DoubleRes()
    {
        // Without a wheel the payout is ch_number × rate at once, for example 0.5 × 3 = 1.5 before
        // any exchange rate.
        if (_gridItems == null)
        {
            AddCoin(_levelResult.ch_number * _levelResult.rate);
            return;
        }
        var wheel = _UIView.wheel.GetChild("wheel_") as WheelSlots;
        // Does not pay: it speeds the spin to five times and switches RunRandom to stopping mode,
        // where the payout happens.
        wheel.SpinTransition.timeScale = 5f;
        _wheelMode = 2;
    }

    // 控制转动步伐
    private void RunRandom()
    {
        if (_wheelMode == 1)
        {
            // Each step shifts the labels by one: with [1,2,3,5] and offset 1 the slots read 2 3 5
            // 1 2 3 5 1.
            _wheelOffset++;
            //每次转动后，粘贴列表
            _list.Clear();

            for (int i = 0; i < 8; i++)
            {
                _list.Add(_levelResult.boost_array[(_wheelOffset + i) % _levelResult.boost_array.Length]);
            }

            for (int i = 0; i < _gridItems.Count; i++)
            {
                //奖励倍数动画
                _gridItems[i].type.selectedIndex = (i + _wheelOffset) % 3;
                _gridItems[i].text_rate.text = "X" + _list[i].ToString();
            }
            //循环动画
            var loopWheel = _UIView.wheel.GetChild("wheel_") as WheelSlots;

            // Both transitions are played again so the idle loop keeps going until _wheelMode
            // changes.
            loopWheel.StopTransition.Play(RunRate);
            loopWheel.SpinTransition.Play(RunRandom);
            return;
        }

        //计算应该停止的点
        _wheelOffset++;
        _list.Clear();
        for (int i = 0; i < 8; i++)
        {
            _list.Add(_levelResult.boost_array[(_wheelOffset + i) % _levelResult.boost_array.Length]);
        }

        // The speed starts at 5 and drops by 0.3 per step: 5.0, 4.7 … 2.3, 2.0, so it falls below
        // 2.2 after ten steps. Slot 4's text is read before this step rewrites the labels, so it
        // is the value left by the spin that just finished.
        if ((_UIView.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale < 2.2f && _gridItems[4].text_rate.text == "X" + _levelResult.rate.ToString())
        {
            var reward = _levelResult.ch_number * _levelResult.rate;
            if (GameHelper.IsGiftSwitch())
            {
                // Both branches pay the same amount; with the gift switch on, AddCoin applies the
                // exchange rate.
                AddCoin(reward);
            }
            else
            {
                AddCoin(reward);
            }

            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshMakeupData, null);
            // Each wheel payout, free or after an ad, uses up one free claim, which feeds the
            // LargeRewardNum < FreeClaims checks, and is saved at once.
            SaveManager.GetSaveObject().LargeRewardNum++;

            SaveManager.SaveDataFunc();

            // Returning without replaying the transitions is what stops the wheel.
            return;
        }

        for (int i = 0; i < _gridItems.Count; i++)
        {
            //奖励倍数动画
            _gridItems[i].type.selectedIndex = (i + _wheelOffset) % 3;
            _gridItems[i].text_rate.text = "X" + _list[i].ToString();
            Debug.Log((_UIView.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale);
        }

        var wheel = _UIView.wheel.GetChild("wheel_") as WheelSlots;

        // Both transitions are replayed so the next step can slow down further or stop.
        wheel.StopTransition.Play(TextChange);
        wheel.SpinTransition.Play(RunRandom);
        // The spin speed only drops here, until it is below the 2.2 threshold, and then holds.
        // After that it can only stop once slot 4 matches the rate. If the rate never appears in
        // boost_array, the wheel spins on.
        if (wheel.SpinTransition.timeScale >= 2.2f)
            wheel.SpinTransition.timeScale = wheel.SpinTransition.timeScale - 0.3f;
    }

    private void TextChange()
    {
        // Stop handler in stopping mode; it advances the same preview counter as RunRate.
        _boostPreviewIndex++;

        _UIView.btn_mult.title = "(" + GameHelper.getChString((decimal)_levelResult.ch_number * (decimal)_levelResult.boost_array[_boostPreviewIndex % _levelResult.boost_array.Length]) + ")";
    }

    #endregion
}
