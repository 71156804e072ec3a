using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DG.Tweening;
using GartaZa;
using PrivoVel.NetKit;
using UnityEngine;

/// <summary>
/// Game-wide helpers over the saved player state (GameData, SaveManager), the login result, the
/// config tables and the ads path: currencies and their formats, level, VIP, time, rewards and UI
/// positions.
/// </summary>
public static class GameHelper
{
    public static bool showGameUI;
    public static int gameType;
    public static bool is_first_login;
    // Set when a secret album is unlocked with VIP, so that purchase reports no price.
    public static bool isVipUnlock;
    // Gate of the level end buttons: closed while the end screen waits for the server.
    private static bool closeResult = true;
    private static bool statementShown;
    private static bool gameTimeCounting;
    private const int WatchCdSlots = 10;

    #region Login, switches and config

    public static PlayerLoginData GetLoginModel() => LoginKit.Instance.CurrentLoginResult;

    // The server's is_magic flag turns on the gift (cash) side of the game.
    public static bool IsGiftSwitch() => GetLoginModel()?.IsMagic ?? false;

    // On the gift side purchases are made by watching ads unless web payment (enwp) is enabled.
    public static bool IsAdModelOfPay() => IsGiftSwitch() && GetLoginModel().Enwp != 1;

    public static string GetEventName() => IsAdModelOfPay() ? GameEvents2.Event : GameEvents2.MaxPayEvent;

    public static bool isRDExchangeMode() => GameData.ExchangeModeToggle.Value == 1;

    public static CommonConfig GetCommonModel() => ConfigManager.GetCommonConf();

    public static bool IsConnect() => Application.internetReachability != NetworkReachability.NotReachable;

    /// <summary>
    /// Asks the server for the current setting; a changed setting reloads the config. The level end
    /// gate opens and the payment loading closes when the answer arrives.
    /// </summary>
    public static void RequestGameConfig()
    {
        NetKit.Instance.Post<PlayerLoginData>("settingRefresh", null, a =>
        {
            PlayerLoginData login = GetLoginModel();
            if (a.IsSuccess && a.Data != null && login != null && login.Setting != a.Data.Setting)
            {
                login.Setting = a.Data.Setting;
                EventDispatcher<ServerEventGroup, uint, object>.Instance.Dispatch(ServerMessageIds.GetConfig, null);
            }
            SetCloseResult(true);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
        });
    }

    public static bool GetCloseResult() => closeResult;

    public static void SetCloseResult(bool open) => closeResult = open;

    #endregion

    #region Gold (101), tickets (102) and prices

    public static decimal Get101() => GameData.Coin.Value;

    public static int GetGoldNumber() => GameData.Coin.Value;

    public static bool CheckGoldNumber(int num) => GameData.Coin.Value >= num;

    /// <summary>
    /// Adds num coins (negative to spend). Spending more than the player has is refused.
    /// </summary>
    public static bool AddGold(int num)
    {
        if (GameData.Coin.Value + num < 0)
        {
            return false;
        }
        GameData.Coin.Value += num;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
        return true;
    }

    // Plain number, so that callers can parse it back (SignInView); a negative num shows the balance.
    public static string Get101Str(decimal num) => Math.Round(num < 0 ? Get101() : num, 2).ToString("0.##");

    // Ticket amounts are money in the player's currency.
    public static string Get102Str(decimal num) => GetExchangeRateVo().Currency + Math.Round(num, 2).ToString("#,0.00");

    public static string getChString(decimal num) => IsGiftSwitch() ? Get102Str(num) : Get101Str(num);

    // Store prices are in US dollars.
    public static string getPrice(decimal price) => "$" + price.ToString("0.00");

    public static string GetPriceInt(decimal num) => GetExchangeRateVo().Currency + Math.Round(num).ToString("#,0");

    public static decimal Get102Reward(decimal num) => Math.Round(num * (decimal)GetExchangeRateVo().Multi, 2);

    /// <summary>
    /// The exchange rate row of the player's country, else the first row.
    /// </summary>
    public static ExchangeRateConfig GetExchangeRateVo()
    {
        List<ExchangeRateConfig> rates = ConfigManager.GetConfig<ExchangeRateConfig>();
        string country = GetLoginModel()?.Country;
        return rates.FirstOrDefault(r => r.CountryKey != null && r.CountryKey.Contains(country)) ?? rates.FirstOrDefault()
               ?? new ExchangeRateConfig { Multi = 1f, Currency = "$", Payicon = "" };
    }

    #endregion

    #region Level, battle pass and items

    public static int GetLevel() => GameData.GameLevel.Value;

    public static void SetLevel(int level) => GameData.GameLevel.Value = level;

    // Continue options of a failed level: 3 = coins and ad, 2 = ad, 1 = coins.
    public static int GetLevelstate() => GameData.ResurrectionState.Value;

    public static void SetLevelstate(int state) => GameData.ResurrectionState.Value = state;

    public static int GetGameExp() => GameData.GameExperience.Value;

    // The number of pass tiers whose experience the player has reached.
    public static int GetBattleLv() => ConfigManager.GetConfig<PassportRewardConfig>().Count(c => GetGameExp() >= c.Eliminating_quantity);

    // Item ids are RewardKind: 0 move out, 1 undo, 2 refresh.
    public static int GetItemNumber(int id)
    {
        switch (id)
        {
            case 0: return GameData.PropRemoveNum.Value;
            case 1: return GameData.PropBackNum.Value;
            case 2: return GameData.PropRefreshNum.Value;
        }
        return 0;
    }

    public static void SetItemNumber(int id, int num)
    {
        switch (id)
        {
            case 0: GameData.PropRemoveNum.Value = num; break;
            case 1: GameData.PropBackNum.Value = num; break;
            case 2: GameData.PropRefreshNum.Value = num; break;
        }
    }

    public static void AddItemNumber(int id, int num) => SetItemNumber(id, GetItemNumber(id) + num);

    #endregion

    #region Rewards

    /// <summary>
    /// Reward set index (0 small, 1 popup, 2 level end) of the rewardNum row for the current level:
    /// [0] the amount, drawn from the cash (gift side) or normal range, [1] the rate.
    /// </summary>
    public static float[] GetRewardValue(int index)
    {
        RewardNumConfig row = GetRewardRow();
        if (row == null)
        {
            return new float[] { 0f, 1f };
        }
        float[] range = IsGiftSwitch()
            ? Array.ConvertAll(index == 0 ? row.ch_1 : index == 1 ? row.ch_2 : row.ch_3, v => (float)v)
            : index == 0 ? row.nor_1 : index == 1 ? row.nor_2 : row.nor_3;
        float amount = range.Length > 1 ? UnityEngine.Random.Range(range[0], range[1]) : range[0];
        // The rate is the multiplier the wheel stops on: one of the set's boosts, drawn by its weights.
        int[] boost = GetRewardBoost(index), weight = index == 0 ? row.weight_1 : index == 1 ? row.weight_2 : row.weight_3;
        int roll = UnityEngine.Random.Range(0, weight.Sum()), at = 0;
        while (at < boost.Length - 1 && (roll -= weight[at]) >= 0) at++;
        return new float[] { (float)Math.Round(amount, 2), boost[at] };
    }

    public static int[] GetRewardBoost(int index)
    {
        RewardNumConfig row = GetRewardRow();
        if (row == null)
        {
            return new int[] { 1 };
        }
        return index == 0 ? row.Boost_1 : index == 1 ? row.Boost_2 : row.Boost_3;
    }

    private static RewardNumConfig GetRewardRow()
    {
        List<RewardNumConfig> rows = ConfigManager.GetConfig<RewardNumConfig>();
        return rows.FirstOrDefault(r => r.id == GetLevel()) ?? rows.LastOrDefault();
    }

    // The ad multiplier of a reward: watching doubles it, in play and elsewhere.
    public static decimal GetQuizRate() => 2m;

    public static decimal GetVideoRate() => 2m;

    #endregion

    #region VIP

    public static int GetVipLevel() => GameData.VipLevel.Value;

    // An expired subscription drops the player back to no VIP (-1).
    public static void CheckVipExpiration()
    {
        if (GameData.VipLevel.Value > 0 && GameData.VipExpirationTime.Value <= GetNowTime())
        {
            GameData.VipLevel.Value = -1;
        }
    }

    /// <summary>
    /// Whether the player's VIP tier (VipClub row level - 1) grants the benefit id (ConfigKeys).
    /// </summary>
    public static bool GetVipPrivilege(int id)
    {
        CheckVipExpiration();
        int level = GetVipLevel();
        List<VipClubConfig> tiers = ConfigManager.GetConfig<VipClubConfig>();
        if (level <= 0 || level > tiers.Count)
        {
            return false;
        }
        int[] benefits = IsGiftSwitch() ? tiers[level - 1].SubscriptionBenefits2 : tiers[level - 1].SubscriptionBenefits1;
        return benefits != null && benefits.Contains(id);
    }

    #endregion

    #region Ads

    public static void ShowVideoAd(string placement, Action<bool> onCompleted)
    {
        RewardedAdManager.ShowVideo(placement, success =>
        {
            if (success)
            {
                EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.WatchVideoFinish, null);
            }
            onCompleted?.Invoke(success);
        });
    }

    // Bought remove-ads (for good or until remove_ad_time) stops interstitials.
    public static void ShowInterstitial(string placement)
    {
        SaveData2 save = SaveManager.GetSaveObject();
        if (save.is_get_removead || save.remove_ad_time > GetNowTime())
        {
            return;
        }
        RewardedAdManager.ShowInterstitial(placement, success =>
        {
            if (success)
            {
                EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.WatchIntVideoFinish, null);
            }
        });
    }

    /// <summary>
    /// Counts one finished play; every playtimes plays an interstitial is shown.
    /// </summary>
    public static void addInterAdnumber()
    {
        SaveData2 save = SaveManager.GetSaveObject();
        save.InterstitialPLayNum++;
        int playtimes = GetCommonModel().playtimes;
        if (playtimes > 0 && save.InterstitialPLayNum >= playtimes)
        {
            save.InterstitialPLayNum = 0;
            ShowInterstitial("interstitial_play");
        }
        SaveManager.SaveDataFunc();
    }

    // One cooldown end time (seconds) per watch button slot.
    public static void InitNewWatchCDList(bool reset)
    {
        List<int> list = reset || GameData.NewWatchCd.Value == null ? new List<int>() : new List<int>(GameData.NewWatchCd.Value);
        while (list.Count < WatchCdSlots)
        {
            list.Add(0);
        }
        GameData.NewWatchCd.Value = list;
    }

    public static void SetWatchCd(int index)
    {
        List<int> list = new List<int>(GameData.NewWatchCd.Value ?? new List<int>());
        while (list.Count <= index)
        {
            list.Add(0);
        }
        list[index] = (int)GetNowTime() + GetCommonModel().PiggyPropCD;
        GameData.NewWatchCd.Value = list;
    }

    #endregion

    #region Time and game day

    // Unix seconds: the server clock, or the device clock when local.
    public static long GetNowTime(bool local = false) => local ? DateTimeOffset.UtcNow.ToUnixTimeSeconds() : ServerClock.GetCurrentServerTime();

    /// <summary>
    /// Whether the timestamp falls on today (plus dayOffset days) in local time.
    /// </summary>
    public static bool InToday(long time, int dayOffset, bool seconds = true)
    {
        DateTime day = (seconds ? DateTimeOffset.FromUnixTimeSeconds(time) : DateTimeOffset.FromUnixTimeMilliseconds(time)).LocalDateTime.Date;
        return day == DateTime.Today.AddDays(dayOffset);
    }

    // The sign-in streak holds while the last sign-in was today or yesterday.
    public static bool IsContinuousSignIn()
    {
        List<long> signs = GameData.SignState.Value;
        return signs.Count == 0 || InToday(signs[signs.Count - 1], 0) || InToday(signs[signs.Count - 1], -1);
    }

    public static long GetGameTime() => GameData.GameTime.Value;

    public static int GetGameday() => GameData.GameDay.Value;

    public static void SetGameday() => GameData.GameDay.Value = DateTime.Now.Day;

    /// <summary>
    /// Starts counting the play time (seconds, GameData.GameTime) once the lobby is up.
    /// </summary>
    public static void PlayGameTimeEvent(int type, Action onCompleted = null)
    {
        if (!gameTimeCounting)
        {
            gameTimeCounting = true;
            HallManager.Instance.OneSecondTick += () => GameData.GameTime.Value++;
        }
        onCompleted?.Invoke();
    }

    #endregion

    #region Texts and tips

    public static void ShowTips(string text, bool isKey = true)
    {
        TipsData tips = TipsData.GetTips(isKey ? Localization.GetContent(text) : text);
        if (tips != null)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SCTipsUI_Open, tips);
        }
    }

    /// <summary>
    /// Exchange texts (ExchangeDescriptors) in the current language; the English text depends on the
    /// exchange mode.
    /// </summary>
    public static string getDesByKey(string key)
    {
        IgnoreOPS.ExchangeDes row = ConfigManager.GetConfig<IgnoreOPS.ExchangeDes>().FirstOrDefault(d => d.des_key == key);
        if (row == null)
        {
            return Localization.GetContent(key);
        }
        string text;
        switch (Localization.getCurrentLanguage())
        {
            case "fr": text = row.Mode_FR; break;
            case "de": text = row.Mode_DE; break;
            case "es": text = row.Mode_ES; break;
            case "pt": text = row.Mode_PT; break;
            case "ja": text = row.Mode_JA; break;
            case "ko": text = row.Mode_KO; break;
            case "ru": text = row.Mode_RU; break;
            case "id": text = row.Mode_ID; break;
            default: text = null; break;
        }
        if (string.IsNullOrEmpty(text))
        {
            text = isRDExchangeMode() ? row.ModeAlt : row.ModeDefault;
        }
        return text;
    }

    // Texts of the Language table, English when the current language has none.
    public static string getLanguageByKey(string key)
    {
        LanguageConfig row = ConfigManager.GetConfig<LanguageConfig>().FirstOrDefault(l => l.key == key);
        if (row == null)
        {
            return Localization.GetContent(key);
        }
        string text;
        switch (Localization.getCurrentLanguage())
        {
            case "fr": text = row.fr; break;
            case "de": text = row.de; break;
            case "es": text = row.es; break;
            case "pt": text = row.pt; break;
            case "ja": text = row.ja; break;
            case "ko": text = row.ko; break;
            case "ru": text = row.ru; break;
            default: text = null; break;
        }
        return string.IsNullOrEmpty(text) ? row.en : text;
    }

    public static string GetBackgroundName(int id) => ConfigManager.GetConfig<BackgroundImageConfig>().FirstOrDefault(b => b.id == id)?.Name;

    #endregion

    #region Player name, avatar and account

    public static string GetUserName() => string.IsNullOrEmpty(GameData.PlayerName.Value) ? GetLoginModel()?.InviteCode : GameData.PlayerName.Value;

    public static void SetName(TextLabel label, string name) => label.text = string.IsNullOrEmpty(name) ? GetUserName() : name;

    public static void SetSelfAvatar(ImageLoader loader, int avatarId)
    {
        if (loader != null)
        {
            ImageLoader2.SetAvatarToLoader(avatarId, loader, true);
        }
    }

    public static bool CheckAccountValidly(string account) => account != null && Regex.IsMatch(account, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

    public static bool CheckNameValidly(string name) => name != null && Regex.IsMatch(name, @"^\p{L}[\p{L}' -]*$");

    public static string GetRandomNum(int length)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < length; i++)
        {
            sb.Append(UnityEngine.Random.Range(0, 10));
        }
        return sb.ToString();
    }

    // A coupon code: the pot table id and denomination index, then random digits.
    public static string GenerateUniqueKey1(Makeup2Config config, int index) => config.id.ToString() + index + GetRandomNum(10);

    public static void CopyText(string text)
    {
        try
        {
            NativeBridge.copyText(text);
        }
        catch (Exception e)
        {
            Debug.LogError("copyText failed: " + e.Message);
        }
    }

    public static void OpenEmail() => UrlOpener.OpenURL("mailto:" + GetCommonModel().contactUs);

    #endregion

    #region Screens

    public static void ShowLoading(float minTime, float maxTime, Action onCompleted)
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NetLoadingUI_Open, null);
        DOVirtual.DelayedCall(UnityEngine.Random.Range(minTime, maxTime), () =>
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NetLoadingUI_Close, null);
            onCompleted?.Invoke();
        }, true);
    }

    // The newbie coins popup, until it has been claimed.
    public static void IsShowFirstReward()
    {
        if (!GameData.GetFirstReaward.Value)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.FirstRewardUI_Open, null);
        }
    }

    // The statement popup opens by itself once per session when the config turns it on.
    public static void ShowStatementView()
    {
        if (!statementShown && GetCommonModel().StatementSwitch == 1)
        {
            statementShown = true;
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.StatementViewUI_Open, null);
        }
    }

    // The level start overlay shows the levels still needed by the newest exchange order.
    public static bool IsShowOpenGameUI() => IsGiftSwitch() && GameData.MakeupTaskHistory.Value.Count > 0;

    // Shows the lucky wheel after a shop popup when a spin is ready.
    public static void CallShowTurn()
    {
        if (GetNowTime() >= GameData.NextOpenWheelStampTime.Value)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.WheelUI_Open, null);
        }
    }

    // The play screen (bottom layer) hides with the game camera while a web page is over it.
    public static void ShowSheepPlayUI(bool visible) => UIManager.Instance.GetLayer(UILayer.Bottom).visible = visible;

    // The screen position of the object's centre (or of its corner).
    public static Vector2 GetUICenterPosition(ListItemBase ui, bool center = true) => ui.LocalToRoot(center ? ui.size / 2f : Vector2.zero, AudioSettings.root);

    // Toolkit y grows downwards, the wrapped transform's upwards.
    public static Vector3 FguiPotToUnityTrfLocalPot(Vector2 pot) => new Vector3(pot.x, -pot.y, 0f);

    // No screen registers its currency display, so a reward has no item UI to fly to or raise.
    public static UiComponent GetItemUI(int id) => null;

    public static void OnRiseUI(int id, UILayer layer)
    {
        UiComponent ui = GetItemUI(id);
        if (ui != null)
        {
            ui.sortingOrder = (int)layer;
        }
    }

    public static void OnRiseUIRecover(int id, UILayer layer) => OnRiseUI(id, layer);

    #endregion
}
