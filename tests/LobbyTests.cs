using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The lobby, daily sign-in, the lucky wheel, daily tasks and the reward screens,
// played from the lobby by taps and by the game's own open messages.
public class LobbyTests
{
    const string Hall = "Normal/com_hall";

    // The game ignores a tap within a short time of the last one.
    static bool Tap(string path)
    {
        EngineLoop.Run(0.4f);
        return ToolkitDebug.Tap(path);
    }

    static bool Shown(string path) => ToolkitDebug.Find(path) != null;

    static void Send(uint msg, object arg = null) => EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(msg, arg);

    static void Close(string screen, uint closeMsg)
    {
        Send(closeMsg);
        Assert.True(GameBoot.RunUntil(() => !Shown(screen), 2f), screen + " closed");
    }

    static bool Opens(string button, string screen) => Tap(button) && GameBoot.RunUntil(() => Shown(screen), 2f);

    static int Coins => GameData.Coin.Value;

    // The lobby, with no coin fly still on screen.
    static void Lobby()
    {
        GameBoot.ToLobby();
        Assert.True(GameBoot.RunUntil(() => !Shown("Animation/com_coinFly"), 6f), "no fly left");
    }

    // The lobby shows the coins, its buttons open their screens and the winners banner
    // fills the record list.
    [Fact]
    public void LobbyShowsTheCoinsItsButtonsOpenTheirScreensAndTheBannerFillsTheRecords()
    {
        Lobby();
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
        Assert.Equal($"{Coins:N0}", ToolkitDebug.Find(Hall + "/btn_gold/text_gold").text);
        GameData.NextOpenWheelStampTime.Value = GameHelper.GetNowTime() + 600;
        var screens = new (string button, string screen, uint close)[]
        {
            ("btn_sign", "Popup/com_sign_in", UiMessageIds.SignInUI_Close),
            ("btn_wheel", "Popup/com_wheel", UiMessageIds.WheelUI_Close),
            ("btn_task", "Popup/com_taskView", UiMessageIds.NewTaskUI_Close),
            ("btn_record", "Popup/com_jilu", UiMessageIds.RecordViewUI_Close),
            ("btn_three_day", "Popup/com_three_days", UiMessageIds.ThreeDaysGiftUI_Close),
            ("btn_shop", "Popup/com_buygold", UiMessageIds.BuygoldUI_Close),
        };
        foreach (var s in screens)
        {
            Assert.True(Opens(Hall + "/" + s.button, s.screen), s.button);
            Close(s.screen, s.close);
        }

        Send(UiMessageIds.BroadcastUI_Open);
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Highest/com_broadcast1/broad_cast_text/cast_text")?.text?.Contains("cashed out") == true, 25f), "winner line");
        Assert.True(Opens("Highest/com_broadcast1/btn_record", "Popup/com_jilu"));
        Assert.False(string.IsNullOrEmpty(ToolkitDebug.Find("Popup/com_jilu/panel/item0/name").text));
        Close("Popup/com_jilu", UiMessageIds.RecordViewUI_Close);
        Close("Highest/com_broadcast1", UiMessageIds.BroadcastUI_Close);
        // The closed banner is off the lobby's tick.
        var tick = (Action)typeof(GartaZa.HallManager).GetField("OneSecondTick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GartaZa.HallManager.Instance);
        Assert.DoesNotContain(tick?.GetInvocationList() ?? Array.Empty<Delegate>(), d => d.Target is BroadcastUI);
    }

    // Collect pays the day's reward, appends today to SignState and clears the red dot.
    [Fact]
    public void SignInCollectPaysTheDaysRewardSavesTodayAndClearsTheRedDot()
    {
        Lobby();
        GameData.SignState.Value = new List<long>();
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshRedDot, null);
        Assert.True(ToolkitDebug.Find(Hall + "/btn_sign/red").visible);
        int before = Coins;
        Assert.True(Opens(Hall + "/btn_sign", "Popup/com_sign_in"));
        Assert.True(Tap("Popup/com_sign_in/btn_collect"));
        Assert.True(GameBoot.RunUntil(() => GameData.SignState.Value.Count == 1, 5f), "signed");
        Assert.Equal(before + ConfigManager.GetConfig<SignDailyRewardConfig>()[0].quantity[0], Coins);
        Assert.True(GameHelper.InToday(GameData.SignState.Value[0], 0));
        Assert.False(ToolkitDebug.Find(Hall + "/btn_sign/red").visible);
        Close("Popup/com_sign_in", UiMessageIds.SignInUI_Close);
    }

    // A second collect the same day pays nothing; the day after, the next day's reward is paid.
    [Fact]
    public void SignInPaysOnceADayAndTheNextDayPaysTheNextReward()
    {
        Lobby();
        long now = GameHelper.GetNowTime();
        GameData.SignState.Value = new List<long> { now };
        int before = Coins;
        Assert.True(Opens(Hall + "/btn_sign", "Popup/com_sign_in"));
        Tap("Popup/com_sign_in/btn_collect");
        EngineLoop.Run(3f);
        Assert.Equal(before, Coins);
        Assert.Single(GameData.SignState.Value);
        Close("Popup/com_sign_in", UiMessageIds.SignInUI_Close);

        GameData.SignState.Value = new List<long> { now - 86400 };
        Assert.True(Opens(Hall + "/btn_sign", "Popup/com_sign_in"));
        Assert.True(Tap("Popup/com_sign_in/btn_collect"));
        Assert.True(GameBoot.RunUntil(() => GameData.SignState.Value.Count == 2, 5f), "signed the next day");
        Assert.Equal(before + ConfigManager.GetConfig<SignDailyRewardConfig>()[1].quantity[0], Coins);
        Close("Popup/com_sign_in", UiMessageIds.SignInUI_Close);
    }

    // A spin after the ad pays the slot the disc stops on, then saves the cooldown and the
    // day's count.
    [Fact]
    public void WheelSpinPaysTheSlotItStopsOnAndSavesTheCooldownAndCount()
    {
        Lobby();
        GameData.NextOpenWheelStampTime.Value = 0;
        GameData.ThisDayWatchSlyderVideoNum.Value = 0;
        Assert.True(Opens(Hall + "/btn_wheel", "Popup/com_wheel"));
        Assert.True(Tap("Popup/com_wheel/btn_spin"));
        Assert.True(GameBoot.RunUntil(() => Shown("Popup/com_reward"), 12f), "prize popup");
        float rotation = ToolkitDebug.Find("Popup/com_wheel/disc").rotation;
        int seq = (int)Math.Round((3600 - rotation) / 45) + 1;
        float prize = ConfigManager.GetConfig<TurntableConfig>().First(c => c.Seq == seq).quantity;
        Assert.Equal(GameHelper.Get101Str((decimal)prize), ToolkitDebug.Find("Popup/com_reward/text_num").text);
        int before = Coins;
        Assert.True(Tap("Popup/com_reward/btn_collect"));
        Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_reward"), 3f));
        Assert.Equal(before + (int)prize, Coins);
        Assert.True(GameData.NextOpenWheelStampTime.Value > GameHelper.GetNowTime());
        Assert.Equal(1, GameData.ThisDayWatchSlyderVideoNum.Value);
        Assert.Equal($"Today 1/{GameHelper.GetCommonModel().wheelTimes[0]}", ((TextLabel)ToolkitDebug.Find("Popup/com_wheel/limit")).shownText);
        Close("Popup/com_wheel", UiMessageIds.WheelUI_Close);
    }

    // The cooldown and the daily limit refuse a spin.
    [Fact]
    public void WheelRefusesASpinDuringTheCooldownAndPastTheDailyLimit()
    {
        Lobby();
        GameData.ThisDayWatchSlyderVideoNum.Value = 0;
        GameData.NextOpenWheelStampTime.Value = GameHelper.GetNowTime() + 600;
        int before = Coins;
        Assert.True(Opens(Hall + "/btn_wheel", "Popup/com_wheel"));
        Assert.False(Tap("Popup/com_wheel/btn_spin"));
        EngineLoop.Run(10f);
        Assert.False(Shown("Popup/com_reward"));
        Assert.Equal(before, Coins);
        Close("Popup/com_wheel", UiMessageIds.WheelUI_Close);

        GameData.NextOpenWheelStampTime.Value = 0;
        GameData.ThisDayWatchSlyderVideoNum.Value = GameHelper.GetCommonModel().wheelTimes[0];
        Assert.True(Opens(Hall + "/btn_wheel", "Popup/com_wheel"));
        Assert.False(Tap("Popup/com_wheel/btn_spin"));
        Close("Popup/com_wheel", UiMessageIds.WheelUI_Close);
    }

    // The wheel's prize pick follows the weights.
    [Fact]
    public void WeightedPickFollowsTheWeights()
    {
        for (int i = 0; i < 200; i++) Assert.Equal(2, GameUtils.GetIndexByChanceList(new[] { 0, 0, 5, 0 }));
        int first = Enumerable.Range(0, 4000).Count(_ => GameUtils.GetIndexByChanceList(new[] { 1, 3 }) == 0);
        Assert.InRange(first, 800, 1200);
    }

    // Each tab shows its progress; a done task's claim pays its reward times the boost the
    // reward wheel stops on, once.
    [Fact]
    public void TaskClaimPaysTheRewardTimesTheWheelBoostOnce()
    {
        Lobby();
        if (GameData.VideoWatchCount.Value < 1)
            EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.WatchVideoFinish, null);
        SaveManager.GetSaveObject().ad_task_record.Remove(1);
        Assert.True(Opens(Hall + "/btn_task", "Popup/com_taskView"));
        const string tab = "Popup/com_taskView/com_tab/";
        Tap(tab + "btn_pass");
        var pass = ConfigManager.GetConfig<PassingTaskConfig>().OrderBy(t => t.id).First();
        int passed = Math.Min(GameHelper.GetLevel() - 1, pass.tol_num);
        Assert.Equal($"{passed}/{pass.tol_num}", ToolkitDebug.Find("Popup/com_taskView/list/#0/progress_text").text);
        Assert.True(Tap(tab + "btn_time"));
        var ad = ConfigManager.GetConfig<AdTaskConfig>().OrderBy(t => t.id).First();
        Assert.Equal($"{ad.tol_num}/{ad.tol_num}", ToolkitDebug.Find("Popup/com_taskView/list/#0/progress_text").text);

        int before = Coins;
        Assert.True(Opens("Popup/com_taskView/list/#0/btn_claim", "Popup/com_task_reward"));
        Assert.True(Tap("Popup/com_task_reward/btn_mult"));
        Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_task_reward"), 15f), "boost wheel stopped");
        int paid = Coins - before;
        Assert.True(paid % ad.reward_num == 0 && ad.Boost.Contains(paid / ad.reward_num), $"paid {paid}");
        Assert.Contains(1, SaveManager.GetSaveObject().ad_task_record);

        EngineLoop.Run(1.5f);
        string row = $"Popup/com_taskView/list/#{ConfigManager.GetConfig<AdTaskConfig>().Count - 1}/btn_claim";
        Assert.Equal(Localization.GetContent("collected"), ((UiButton)ToolkitDebug.Find(row)).title);
        Tap(row);
        EngineLoop.Run(1f);
        Assert.False(Shown("Popup/com_task_reward"));
        Close("Popup/com_taskView", UiMessageIds.NewTaskUI_Close);
    }

    // RewardController pays by number only, by a fly and by the popup with its multiplier.
    [Fact]
    public void RewardsPayByNumberByFlyAndByThePopupWithItsMultiplier()
    {
        Lobby();
        RewardCollection Reward(int value, RewardDisplayType how, RewardSource from)
        {
            var r = new RewardCollection { displayType = how };
            r.AddReward(new RewardEntry(101, value, from, 0));
            return r;
        }
        void Get(RewardCollection r) => EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, r);

        int before = Coins;
        bool done = false;
        var number = Reward(7, RewardDisplayType.Number, RewardSource.AdTask);
        number.AddCompleted(ok => done = ok);
        Get(number);
        Assert.True(done);
        Assert.Equal(before + 7, Coins);
        Assert.False(Shown("Animation/com_coinFly"));

        done = false;
        var fly = Reward(11, RewardDisplayType.ValueChange | RewardDisplayType.RewardFly, RewardSource.AdTask);
        fly.AddCompleted(ok => done = ok);
        Get(fly);
        Assert.Equal(before + 18, Coins);
        Assert.True(Shown("Animation/com_coinFly"));
        Assert.False(done);
        Assert.True(GameBoot.RunUntil(() => done, 5f), "fly landed");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Hall + "/btn_gold/text_gold").text == $"{Coins:N0}", 3f), "lobby coins");

        Get(Reward(10, RewardDisplayType.ValueChange | RewardDisplayType.Dialog | RewardDisplayType.RewardFly, RewardSource.LuckyWheel));
        Assert.True(GameBoot.RunUntil(() => Shown("Popup/com_reward"), 2f));
        Assert.Equal(before + 18, Coins);
        Assert.True(Tap("Popup/com_reward/btn_multi"));
        Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_reward"), 15f), "multiplier stopped");
        int paid = Coins - before - 18;
        Assert.True(paid % 10 == 0 && ConfigManager.GetConfig<TurntableConfig>()[0].Boost.Contains(paid / 10), $"paid {paid}");
    }

    // The item popup doubled by an ad adds its items once: its claim button pays nothing more.
    [Fact]
    public void ItemPopupDoubledByAnAdAddsItsItemsOnce()
    {
        Lobby();
        int undo = GameHelper.GetItemNumber((int)RewardKind.undo);
        Send(UiMessageIds.RewardMulNewUI_Open, new RewardConfig { type = new List<int> { (int)RewardKind.coin, (int)RewardKind.undo }, reward = new List<int> { 50, 3 } });
        Assert.True(GameBoot.RunUntil(() => Shown("Popup/com_reward_mul"), 2f));
        Assert.True(Tap("Popup/com_reward_mul/btn_mul"));
        Assert.True(GameBoot.RunUntil(() => GameHelper.GetItemNumber((int)RewardKind.undo) == undo + 6, 3f), "doubled");
        Tap("Popup/com_reward_mul/btn_claim");
        Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_reward_mul"), 5f), "closed");
        Assert.Equal(undo + 6, GameHelper.GetItemNumber((int)RewardKind.undo));
    }

    // The egg pays a roll within its range, then waits out its cooldown.
    [Fact]
    public void EggPaysARollInItsRangeAndThenWaitsItsCooldown()
    {
        Lobby();
        SaveManager.GetSaveObject().crush_egg_time = 0;
        Assert.True(GameBoot.RunUntil(() => !ToolkitDebug.Find(Hall + "/btn_egg/times").visible, 2f));
        int before = Coins;
        Assert.True(Opens(Hall + "/btn_egg", "Popup/com_egg"));
        Assert.True(Tap("Popup/com_egg/egg_item0"));
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_egg/btn_claim").touchable, 3f), "egg opened");
        Assert.True(Tap("Popup/com_egg/btn_claim"));
        Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_egg"), 6f), "egg closed");
        int[] range = GameHelper.GetCommonModel().eggReward;
        Assert.InRange(Coins - before, range[0], range[1]);
        Assert.InRange(SaveManager.GetSaveObject().crush_egg_time - GameHelper.GetNowTime(), GameHelper.GetCommonModel().eggCD - 10, GameHelper.GetCommonModel().eggCD);
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Hall + "/btn_egg/times").visible, 2f));
        Tap(Hall + "/btn_egg");
        EngineLoop.Run(1f);
        Assert.False(Shown("Popup/com_egg"));
    }

    // The first-reward popup pays the starting coins and saves that they were paid.
    [Fact]
    public void FirstRewardPaysTheStartingCoinsAndSavesTheFlag()
    {
        Lobby();
        Send(UiMessageIds.FirstRewardUI_Close);
        Send(UiMessageIds.FirstRewardUI_Open);
        int before = Coins;
        Assert.True(Tap("Popup/com_first_award/btn_get"));
        Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_first_award"), 5f), "closed");
        Assert.Equal(before + ConfigManager.GetCommonConf().InitialNum, Coins);
        Assert.True(GameData.GetFirstReaward.Value);
    }

    // The reward box pays its gold times the multiplier its wheel stops on.
    [Fact]
    public void RewardBoxPaysItsGoldTimesTheMultiplier()
    {
        Lobby();
        Send(UiMessageIds.RewardboxUI_Open);
        Assert.True(GameBoot.RunUntil(() => Shown("Popup/com_rewardbox"), 2f));
        int gold = int.Parse(ToolkitDebug.Find("Popup/com_rewardbox/gold_text").text);
        int before = Coins;
        Assert.True(Tap("Popup/com_rewardbox/btn_lookad"));
        Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_rewardbox"), 20f), "box closed");
        Assert.True(GameBoot.RunUntil(() => Coins > before, 2f), "paid");
        int vip = GameHelper.GetVipPrivilege((int)ConfigKeys.DoubleChestReward) ? 2 : 1;
        int paid = Coins - before;
        Assert.True(paid % (gold * vip) == 0 && GameHelper.GetRewardBoost(2).Contains(paid / (gold * vip)), $"paid {paid} of {gold}");
    }

    // Coming back to the app with the rule met opens the return reward, whose claim pays
    // one of its rows; a second return inside its cooldown does not open it.
    [Fact]
    public void ReturnToTheAppOpensTheReturnRewardOutsideItsCooldown()
    {
        Lobby();
        var common = GameHelper.GetCommonModel();
        int rate = common.TurnOffRewardsRate;
        common.TurnOffRewardsRate = 100;
        SaveManager.GetSaveObject().TurnOffTime = 0;
        SaveManager.GetSaveObject().TurnOffNumbers = 0;
        try
        {
            EngineLoop.SendApplicationAway();
            Assert.True(GameBoot.RunUntil(() => Shown("Popup/com_goldreward"), 2f), "return reward");
            int before = Coins;
            Assert.True(Tap("Popup/com_goldreward/btn_receive"));
            Assert.True(GameBoot.RunUntil(() => !Shown("Popup/com_goldreward") && Coins > before, 6f), "claimed");
            Assert.Contains(Coins - before, ConfigManager.GetConfig<TurnOffRewardConfig>().Select(r => (int)r.quantity));

            EngineLoop.SendApplicationAway();
            EngineLoop.Run(1f);
            Assert.False(Shown("Popup/com_goldreward"));
        }
        finally
        {
            common.TurnOffRewardsRate = rate;
        }
    }
}
