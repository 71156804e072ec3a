/*
 * Keeps makeup (exchange order) tasks and saving-pot entries moving in response to game,
 * preference and ad events, and applies rewarded currency to the saved totals. Init wires every
 * handler to the event dispatchers. From then on, game start, ad completions and reward messages
 * drive all changes. Daily login bonuses and ad bonuses lower an entry's queue position
 * (inlineNum), never below the common config's inlineMin and never beyond the per-entry caps in
 * MakeupConfig or Makeup2Config. New makeup orders are appended one at a time, only after the
 * newest order has reached Inline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GartaZa;
using PrivoVel.NetKit;
using PrivoVel.Common.Base;

public class MakeupTaskManager : ManagerBase
{
    public Action UpdateSecondEvent;

    Action rewardCurrency101FlyOverAction;
    Action rewardCurrency111FlyOverAction;
    private long uid;

    /// <summary>
    /// Passing false skips Init, so no event listeners are registered until Init is called
    /// separately.
    /// </summary>
    public MakeupTaskManager(bool init = true)
    {
        if (init)
        {
            Init();
        }
    }

    /// <summary>
    /// Runs the base setup first, then subscribes the handlers. Without this, none of the
    /// event-driven logic below ever runs.
    /// </summary>
    public sealed override void Init()
    {
        base.Init();
        RegisterEvents();
    }

    private void RegisterEvents()
    {
        EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.Game_StartBefore, OnGameStartBefore);
        EventDispatcher<PrefEventGroup<int>, string, EventArg<int>>.Instance.AddListener("Preferences_currency101", OnCurrencyReward101Fly);
        EventDispatcher<PrefEventGroup<decimal>, string, EventArg<decimal>>.Instance.AddListener("Preferences_playReawrd111", OnPlayReward111Change);
        EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.GameNewDays, OnOpenBox);
        EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.Module_GiftSwitchChange, OnModuleGiftSwitchChangeCallback);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.RefreshADTask, OnUpdateADTask);
        EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.WatchVideoFinish, OnWatchAD);
        EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.WatchIntVideoFinish, OnWatchIntVideoFinish);
        EventDispatcher<PrefEventGroup<bool>, string, EventArg<bool>>.Instance.AddListener("Preferences_isShowRewardFly101", OnRewardFly101Change);
        EventDispatcher<PrefEventGroup<bool>, string, EventArg<bool>>.Instance.AddListener("Preferences_isShowRewardFly111", OnCurrencyRewardFly111);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.ProcessReward, OnProcessReward);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.RefreshMakeupData, OnRefreshMakeupData);
    }

    /// <summary>
    /// Both flags come from a bool preference change: isUp is the old value and isNone is the new
    /// one. Completion is dispatched only when the flag goes from true to false. For example, old
    /// true and new false dispatches Update111Completed for id 111. Any other id or transition does
    /// nothing.
    /// </summary>
    private void OnCurrencyChange(int id, bool isUp , bool isNone)
    {
        if (isUp == true)
        {
            if (isNone == false)
            {
                switch (id)
                {
                    case 101:
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101Completed, null);
                        break;
                    case 102:
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update102Completed, null);
                        break;
                    case 111:
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update111Completed, null);
                        break;


                }
            }
        }
    }
    

    #region 响应
    /// <summary>
    /// Runs before a game starts. Stored currencies of -1 become 0 so later additions start from
    /// zero. The sign-in record is cleared when the streak is not continuous. An empty player name
    /// falls back to the login model's invite code. The reward-fly flags for 101 and 102 are reset
    /// before the makeup data is checked.
    /// </summary>
    private void OnGameStartBefore(object obj)
    {
        if (GameData.Coin.Value == -1)
        {
            GameData.Coin.Value = 0;
        }

        if (GameData.Ticket.Value == -1)
        {
            GameData.Ticket.Value = 0;
        }

        if (!GameHelper.IsContinuousSignIn())
        {
            GameData.SignState.Value.Clear();
        }
        if(StringUtil.IsNullOrWhiteSpace(GameData.PlayerName.Value) && GameHelper.GetLoginModel() != null)
        {
            GameData.PlayerName.Value = GameHelper.GetLoginModel().InviteCode;
        }
        GameData.IsShowRewardFly101.Value = false;
        GameData.IsShowRewardFly102.Value = false;
        // Applies the once-per-day login reduction to queued orders and pots, and seeds the first
        // order when there is no history.
        CheckMakeUpTaskData();
        GameData.IsLastH5Tab.Value = true;
        GameUtils.CheckAdTimes();
        uid = LoginKit.Instance.CurrentLoginResult.Uid;
    }

    private void OnModuleGiftSwitchChangeCallback(object o)
    {
        rewardCurrency111FlyOverAction?.Invoke();
    }


    private void OnUpdateADTask(object o = null)
    {
    }

    /// <summary>
    /// Applies one ad's worth of queue reduction to every Inline entry still above inlineMin. Type
    /// 1 walks the makeup order history, type 2 the saving-pot history, and any other type changes
    /// nothing. Nothing happens when the gift switch is off.
    /// </summary>
    private void WatchLoginADTask(int type = 1)
    {
        if (!GameHelper.IsGiftSwitch())
        {
            return;
        }

        var commonConf = ConfigManager.GetCommonConf();

        if (type == 1 && GameData.MakeupTaskHistory.Value.Count > 0)
        {
            foreach (var makeuptaskData in GameData.MakeupTaskHistory.Value)
            {
                if (makeuptaskData.status == MakeupTaskStatus.Inline)
                {
                    // Entries already at or below inlineMin are skipped, so they use up none of
                    // their ad allowance.
                    if (makeuptaskData.inlineNum > commonConf.inlineMin)
                    {
                        var config =
                            ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(a => a.id == makeuptaskData.tableId);
                        var currentNum = config.AD_Down;
                        // A count already above AD_Limit_times is pulled back to the cap, and that
                        // call reduces nothing. A count exactly at the cap goes to the else
                        // branch, where currentNum works out to 0.
                        if (makeuptaskData.WatchVideoSpeedNum > config.AD_Limit_times)
                        {
                            makeuptaskData.WatchVideoSpeedNum = config.AD_Limit_times;
                        }
                        else
                        {
                            // The step is trimmed so the running total lands exactly on the cap.
                            // For example, with AD_Down 5, AD_Limit_times 12 and
                            // WatchVideoSpeedNum 10, currentNum becomes 2, the count becomes 12
                            // and inlineNum drops by 2.
                            if (makeuptaskData.WatchVideoSpeedNum + currentNum > config.AD_Limit_times)
                            {
                                currentNum = config.AD_Limit_times - makeuptaskData.WatchVideoSpeedNum;
                            }

                            Debug.Log(string.Format("订单为： {0} 通过看广告减少的排名为：{1}", makeuptaskData.tableId,
                                currentNum));
                            makeuptaskData.WatchVideoSpeedNum += currentNum;
                            makeuptaskData.inlineNum -= currentNum;
                            // Ensures the position never ends below inlineMin, even when the step
                            // overshoots.
                            if (makeuptaskData.inlineNum < commonConf.inlineMin)
                            {
                                makeuptaskData.inlineNum = commonConf.inlineMin;
                            }
                        }
                    }
                }
            }
        }

        // Same cap-and-floor steps as above, but for saving-pot entries, using Makeup2Config rows
        // matched by tableId.
        if (type == 2 && SaveManager.GetSaveObject().saveingpot_history.Count > 0)
        {
            foreach (SavingPotEntry makeuptaskData in SaveManager.GetSaveObject().saveingpot_history)
            {
                if (makeuptaskData.status == PotStatus.Inline)
                {
                    if (makeuptaskData.inlineNum > commonConf.inlineMin)
                    {
                        var saveingpotConfig =
                            ConfigManager.GetConfig<Makeup2Config>().FirstOrDefault(a =>
                                a.id == makeuptaskData.tableId);
                        var currentNum = saveingpotConfig.AD_Down;
                        if (makeuptaskData.WatchVideoSpeedNum > saveingpotConfig.AD_Limit_times)
                        {
                            makeuptaskData.WatchVideoSpeedNum = saveingpotConfig.AD_Limit_times;
                        }
                        else
                        {
                            if (makeuptaskData.WatchVideoSpeedNum + currentNum >
                                saveingpotConfig.AD_Limit_times)
                            {
                                currentNum = saveingpotConfig.AD_Limit_times -
                                             makeuptaskData.WatchVideoSpeedNum;
                            }

                            makeuptaskData.WatchVideoSpeedNum += currentNum;
                            makeuptaskData.inlineNum -= currentNum;
                            if (makeuptaskData.inlineNum < commonConf.inlineMin)
                            {
                                makeuptaskData.inlineNum = commonConf.inlineMin;
                            }
                        }
                    }
                }
            }
        }
    }

    private void OnRefreshMakeupData(object obj)
    {
        AddMakeupTaskData();
    }


    /// <summary>
    /// Adds the login reduction at most once per day per entry when the gift switch is on. The day
    /// is tracked in PlayerPrefs under a key built from the current uid and the entry's tableId,
    /// with a _pot suffix for saving-pot entries. An empty makeup history is seeded instead of
    /// reduced. Pot entries are still processed in that case.
    /// </summary>
    private void CheckMakeUpTaskData()
    {
        if (!GameHelper.IsGiftSwitch())
        {
            return;
        }

        if (GameData.MakeupTaskHistory.Value.Count == 0)
        {
            Debug.Log("tianjialishiiiiiiiiiiiiii");
            AddMakeupTaskData();
        }
        else
        {
            var commonConf = ConfigManager.GetCommonConf();

            foreach (var makeuptaskData in GameData.MakeupTaskHistory.Value)
            {
                if (makeuptaskData.status == MakeupTaskStatus.Inline)
                {
                    if (makeuptaskData.inlineNum > commonConf.inlineMin)
                    {
                        var config = ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(a =>
                                a.id == makeuptaskData.tableId);
                        // The stored value is a day of the month. A reduction is granted whenever
                        // it differs from today's day, and the new day is written before the
                        // reduction is applied.
                        if (PlayerPrefs.GetInt(
                                string.Format("days_{0}_{1}", LoginKit.Instance.CurrentLoginResult.Uid, makeuptaskData.tableId), 0) !=
                            System.DateTime.Today.Day)
                        {
                            PlayerPrefs.SetInt(
                                string.Format("days_{0}_{1}", LoginKit.Instance.CurrentLoginResult.Uid, makeuptaskData.tableId),
                                System.DateTime.Today.Day);
                            // The step is a random value between the two bounds of
                            // inlineLoginDown. It is then capped by Login_Limit_times in the same
                            // way the ad bonus is capped by AD_Limit_times.
                            var currentNum = GameUtils.RandomRange(commonConf.inlineLoginDown[0],
                                commonConf.inlineLoginDown[1]);
                            if (makeuptaskData.loginSpeedNum > config.Login_Limit_times)
                            {
                                makeuptaskData.loginSpeedNum = config.Login_Limit_times;
                            }
                            else
                            {
                                // Trims the step so loginSpeedNum does not pass the cap. For
                                // example, with a limit of 10, loginSpeedNum 8 and a random step
                                // of 5, currentNum becomes 2.
                                if (makeuptaskData.loginSpeedNum + currentNum > config.Login_Limit_times)
                                {
                                    currentNum = config.Login_Limit_times - makeuptaskData.loginSpeedNum;
                                }

                                makeuptaskData.loginSpeedNum += currentNum;
                                Debug.Log(string.Format("订单为： {0} 通过登录减少的排名为：{1}", makeuptaskData.tableId,
                                    currentNum));
                                makeuptaskData.inlineNum -= currentNum;
                                if (makeuptaskData.inlineNum < commonConf.inlineMin)
                                {
                                    makeuptaskData.inlineNum = commonConf.inlineMin;
                                }
                            }
                        }
                    }
                }
            }

            // The makeup history is saved only in this non-empty branch. AddMakeupTaskData saves
            // on its own when it appends.
            GameData.MakeupTaskHistory.Save();
        }

        // Pot entries follow the same daily rule and use their own _pot key, so a makeup order and
        // a pot sharing a tableId do not block each other.
        if (SaveManager.GetSaveObject().saveingpot_history.Count != 0)
        {
            var commonConf1 = ConfigManager.GetCommonConf();
            foreach (SavingPotEntry makeuptaskData in SaveManager.GetSaveObject().saveingpot_history)
            {
                if (makeuptaskData.status == PotStatus.Inline)
                {
                    if (makeuptaskData.inlineNum > commonConf1.inlineMin)
                    {
                        var saveingpotConfig =
                            ConfigManager.GetConfig<Makeup2Config>().FirstOrDefault(a =>
                                a.id == makeuptaskData.tableId);
                        if (PlayerPrefs.GetInt(
                                string.Format("days_{0}_{1}_pot", LoginKit.Instance.CurrentLoginResult.Uid,
                                    makeuptaskData.tableId), 0) !=
                            System.DateTime.Today.Day)
                        {
                            PlayerPrefs.SetInt(
                                string.Format("days_{0}_{1}_pot", LoginKit.Instance.CurrentLoginResult.Uid,
                                    makeuptaskData.tableId),
                                System.DateTime.Today.Day);
                            var currentNum = GameUtils.RandomRange(commonConf1.inlineLoginDown[0],
                                commonConf1.inlineLoginDown[1]);
                            if (makeuptaskData.loginSpeedNum > saveingpotConfig.Login_Limit_times)
                            {
                                makeuptaskData.loginSpeedNum = saveingpotConfig.Login_Limit_times;
                            }
                            else
                            {
                                if (makeuptaskData.loginSpeedNum + currentNum > saveingpotConfig.Login_Limit_times)
                                {
                                    currentNum = saveingpotConfig.Login_Limit_times - makeuptaskData.loginSpeedNum;
                                }

                                makeuptaskData.loginSpeedNum += currentNum;
                                makeuptaskData.inlineNum -= currentNum;
                                if (makeuptaskData.inlineNum < commonConf1.inlineMin)
                                {
                                    makeuptaskData.inlineNum = commonConf1.inlineMin;
                                }
                            }
                        }
                    }
                }
            }
        }

        SaveManager.SaveDataFunc();
    }
    /// <summary>
    /// Appends at most one new order, then saves and returns. It does nothing when the config list
    /// is null or empty, or when the newest order is not yet Inline. Configs are scanned in list
    /// order, and the first one whose id is above the newest order's tableId is used (-1 when the
    /// history is empty). For example, with config ids 1, 2 and 3 and an empty history, order 1 is
    /// added with id 1.
    /// </summary>
    public void AddMakeupTaskData()
    {
        List<MakeupConfig> examConf = ConfigManager.GetConfig<MakeupConfig>();

        if (examConf == null || examConf.Count <= 0)
        {
            return;
        }

        var tableId = -1;
        // Once the history is as long as the config list, one-time configs are no longer eligible
        // for new orders.
        var isNext = GameData.MakeupTaskHistory.Value.Count >= examConf.Count;

        if (GameData.MakeupTaskHistory.Value.Count > 0)
        {
            var makeuptaskData = GameData.MakeupTaskHistory.Value.Last();
            if (makeuptaskData.status != MakeupTaskStatus.Inline)
            {
                return;
            }

            tableId = makeuptaskData.tableId;
        }

        foreach (var config in examConf)
        {
            if (config.id > tableId)
            {
                if ((isNext && !config.is_onetime) || !isNext)
                {
                    var data = new ExchangeOrder();
                    data.tableId = config.id;
                    // The sequential id is one-based and comes from the history length before the
                    // add.
                    data.id = GameData.MakeupTaskHistory.Value.Count + 1;
                    data.amountStr = GameHelper.Get102Str((decimal)config.item_need) ?? "";
                    data.amount = (decimal)config.item_need;
                    data.orderID = GameHelper.GetRandomNum(8);
                    GameData.MakeupTaskHistory.Value.Add(data);

                    // The order starts at Level when the process mode that applies to the current
                    // exchange mode equals 1, otherwise at None.
                    if (GameHelper.isRDExchangeMode() && GameData.ExchangeProcessMode.Value == 1 ||
                       !GameHelper.isRDExchangeMode() && GameData.CHProcessMode.Value == 1)
                    {
                        data.SetStatus(MakeupTaskStatus.Level);
                    }
                    else
                    {
                        data.SetStatus(MakeupTaskStatus.None);
                    }
                    GameData.MakeupTaskHistory.Save();
                    return;
                }
            }
        }
    }
    #endregion

    #region 增加货币方法
    /// <summary>
    /// Rewards with a None origin are skipped. Only ids 101, 102 and 111 change a stored total, and
    /// any other id is ignored. For id 101 the total is cast to int before it is added to the int
    /// coin balance.
    /// </summary>
    private void AddCommonCoinMethod(RewardEntry data)
    {
        if (data.origin == RewardSource.None) return;
        var type = data.id;
        switch (type)
        {
            case 101:
                var coin = GameData.Coin.Value;
                coin += (int)data.GetTotalValue();
                GameData.Coin.Value = coin;
                break;
            case 102:
                var diamond = GameData.Ticket.Value;
                diamond += data.GetTotalValue();
                GameData.Ticket.Value = diamond;
                break;
            case 111:
                var rd = GameData.PlayReawrd111.Value;
                rd += data.GetTotalValue();
                GameData.PlayReawrd111.Value = rd;
                break;
        }
    }
    #endregion

    /// <summary>
    /// Handles a finished rewarded video. Both the global watch count and the ad-reward manager's
    /// count go up by one. Then the ad queue reduction runs for makeup orders and saving pots, and
    /// only the newest entry of each history gets task progress.
    /// </summary>
    private void OnWatchAD(object a = null)
    {
        GameData.VideoWatchCount.Value++;

        var count = AdRewardManager.Instance.GetLookRewardADNum();
        count++;
        AdRewardManager.Instance.SetLookRewardADNum(count);


        if (GameData.MakeupTaskHistory.Value.Count > 0)
        {
            WatchLoginADTask(1);

            var data = GameData.MakeupTaskHistory.Value.Last();
            // In the Task state, each ad raises videoCount until ad_need is reached. Resetting
            // fin_ad_num means the FinishAdNumber event is sent once, on the first ad watched
            // after the requirement has been met.
            if (data.status == MakeupTaskStatus.Task)
            {
                var config = MakeupLookup.GetData(data.tableId);
                if (config != null && data.videoCount < config.ad_need)
                {
                    data.videoCount++;
                    TrackingService.SendEvent(GameEvents2.Event, GameEvents2.ShopEvents.WatchAdNumber, 1);
                    GameData.MakeupTaskHistory.Save();
                    PlayerPrefs.SetInt("fin_ad_num", 0);
                }
                else
                {
                    if(PlayerPrefs.GetInt("fin_ad_num", 0) == 0)
                    {
                        TrackingService.SendEvent(GameEvents2.Event, GameEvents2.ShopEvents.FinishAdNumber, 1);
                        PlayerPrefs.SetInt("fin_ad_num", 1);
                    }
                }
            }
            else if (data.status == MakeupTaskStatus.Level)
            {

                // In the Level state, every ExpiryUnlock ads reset the counter and set ch_time to
                // now plus BalanceExpired hours. For example, with BalanceExpired 24, that is now
                // + 86400 seconds.
                var expiryTime = ConfigManager.GetCommonConf().ExpiryUnlock;
                data.LvVideoCount++;
                if (data.LvVideoCount >= expiryTime)
                {
                    data.LvVideoCount = 0;
                    data.ch_time = GameHelper.GetNowTime(false) + ConfigManager.GetCommonConf().BalanceExpired * 3600;
                }
                GameData.MakeupTaskHistory.Save();
            }
        }
        // Saving-pot path: runs the pot manager's time check, applies the ad queue reduction, and
        // adds ADIncrease from the newest pot's config to the saved pot balance. It then asks the
        // gift and pot views to refresh.
        if (SaveManager.GetSaveObject().saveingpot_history.Count> 0)
        {
            SavingPotManager.TestingClearTime();

            WatchLoginADTask(2);
            var data = SaveManager.GetSaveObject().saveingpot_history.Last();
            var staticDataHotCoolSavingpot = MakeupLookup2.GetData(data.tableId);

            SaveManager.GetSaveObject().saveingpot_ch += staticDataHotCoolSavingpot.ADIncrease;
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.refreshGift, null);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshSaveingPot, null);
            // Opens the saving-pot UI automatically once per entry. This happens only when the
            // piggy bank and gift switches are on, the balance exceeds the entry's amount, and the
            // H5UI screen is not open. Setting auto_show stops it from opening again.
            if (ConfigManager.GetCommonConf().PiggyBankSwitch == 1 && GameHelper.IsGiftSwitch() && SaveManager.GetSaveObject().saveingpot_ch > data.amount && data.auto_show == false)
            {
                if (!SingletonUnity<UIManager>.Instance.IsExistUI("H5UI"))
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SaveingPotUI_Open, null);
                    data.auto_show = true;
                }
            }

            // Pot task progress follows the makeup rule: videoCount rises until ad_need, tracked
            // by its own finish flag.
            if (data.status == PotStatus.Task)
            {
                if (staticDataHotCoolSavingpot != null && data.videoCount < staticDataHotCoolSavingpot.ad_need)
                {
                    data.videoCount++;
                    PlayerPrefs.SetInt("fin_ad_num_saveingpot", 0);
                }
                else
                {
                    if (PlayerPrefs.GetInt("fin_ad_num_saveingpot", 0) == 0)
                    {
                        PlayerPrefs.SetInt("fin_ad_num_saveingpot", 1);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Interstitial ads only apply the makeup-order queue reduction and give no task progress or
    /// pot increase.
    /// </summary>
    private void OnWatchIntVideoFinish(object o = null)
    {
        if (GameData.MakeupTaskHistory.Value.Count > 0)
        {
            WatchLoginADTask(1);
        }
    }

    /// <summary>
    /// Called on every change of the 101 preference. Only increases add to MaxCurrency101. For
    /// example, going from 50 to 80 adds 30, and going from 80 to 60 adds nothing. Completion is
    /// dispatched right away unless a reward-fly animation is showing.
    /// </summary>
    private void OnCurrencyReward101Fly(EventArg<int> sender)
    {
        var diff = sender.newValue - sender.oldValue;
        if (diff > 0)
        {
            GameData.MaxCurrency101.Value += (int)diff;
        }

        if (GameData.IsShowRewardFly101.Value == false)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101Completed, null);
        }
        rewardCurrency101FlyOverAction?.Invoke();
    }

    /// <summary>
    /// When no 111 fly animation is showing, a balance change is reported as complete at once.
    /// Otherwise OnCurrencyRewardFly111 reports it when the flag clears.
    /// </summary>
    private void OnPlayReward111Change(EventArg<decimal> sender)
    {
        if (GameData.IsShowRewardFly111.Value == false)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update111Completed, null);
        }
    }

    /// <summary>
    /// A new game day marks the open-box reward as available.
    /// </summary>
    private void OnOpenBox(object obj)
    {
        GameData.IsShowOpenReward.Value = true;
    }

    /// <summary>
    /// Payloads that are not a RewardCollection are ignored. Otherwise each entry is credited
    /// through AddCommonCoinMethod in list order.
    /// </summary>
    private void OnProcessReward(object args)
    {
        RewardCollection rewardDataList = args as RewardCollection;
        if (rewardDataList != null)
        { 
            foreach (var data in rewardDataList.GetRewardDataList())
            {
                AddCommonCoinMethod(data);
            }
        }
    }

    /// <summary>
    /// Passes the old and new flag values so completion fires when the 101 fly animation flag turns
    /// off.
    /// </summary>
    private void OnRewardFly101Change(EventArg<bool> sender)
    {
        OnCurrencyChange(101, sender.oldValue, sender.newValue);
    }

    private void OnCurrencyRewardFly111(EventArg<bool> sender)
    {
        OnCurrencyChange(111, sender.oldValue, sender.newValue);
    }
}
