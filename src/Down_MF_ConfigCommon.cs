/*
 * Declares the numeric message identifiers and the plain data shapes that configuration tables are
 * read into. Three ID classes each hand out consecutive numbers from their own static counter as
 * their fields are initialized. This gives disjoint ranges: game messages 1 to 62, server messages
 * 100001 to 100005 and UI messages 130001 to 130158. The row classes carry a ConfigPath attribute
 * naming their table and hold only public fields. The lookup classes fetch rows through
 * ConfigManager.GetConfig and return the first row whose id matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Each field's initializer pre-increments s_incID, and C# runs static field initializers in the
/// order they appear. So OpenGame gets 1, Update111Completed 2, Update101Completed 4, and
/// refreshGift, the 62nd field, gets 62. Inserting, removing or moving a field renumbers every
/// field below it, so new IDs belong at the end unless every holder of a raw number is updated too.
/// </summary>
public static class GameMessageIds
{
    public const string NAME = "GameMsg";
    /// <summary>
    /// BASE is zero, and the IDs below are computed from s_incID alone, so changing BASE does not
    /// move any of them.
    /// </summary>
    public const uint BASE = 0x0000000;

    /// <summary>
    /// Starts at zero and is changed only by the initializers below, so it ends at 62 once the
    /// class has been initialized.
    /// </summary>
    static uint s_incID = 0x0000000;

    public static readonly uint OpenGame = ++s_incID;
    public static readonly uint Update111Completed  = ++s_incID;
    public static readonly uint BackMainScene = ++s_incID;
    public static readonly uint Update101Completed  = ++s_incID;
    public static readonly uint Update102  = ++s_incID;
    /// <summary>
    /// Fields without readonly, like this one, can be assigned by any code, so Slot_refresh holds 6
    /// only until something writes to it. The readonly fields keep their initializer value for
    /// good.
    /// </summary>
    public static uint Slot_refresh = ++s_incID;
    public static uint Remake_state = ++s_incID;
    public static readonly uint MakeupSuccess  = ++s_incID;
    public static readonly uint Update102Completed  = ++s_incID;
    public static uint PaySuccess = ++s_incID;
    public static uint Ad_success = ++s_incID;
    public static uint UpdateHotFixMax = ++s_incID;
    public static uint UpdateHotFixProgress = ++s_incID;
    public static readonly uint RefreshMakeupData  = ++s_incID;
    public static uint Gold_refresh = ++s_incID;
    public static uint Sheep_item_refresh = ++s_incID;
    public static uint card_click = ++s_incID;
    public static uint UpdateCurrency102 = ++s_incID;
    public static uint RefreshADTask = ++s_incID;
    public static readonly uint GetReward = ++s_incID;
    public static readonly uint ProcessReward = ++s_incID;
    public static readonly uint Update101  = ++s_incID;
    public static readonly uint MakeUpConfirmUIClosed  = ++s_incID;
    public static readonly uint Update111  = ++s_incID;
    public static uint reset_game = ++s_incID;
    public static uint GetTaskReward = ++s_incID;
    public static uint pack_close = ++s_incID;
    public static uint RefreshRedDot = ++s_incID;
    public static uint resetH5progress = ++s_incID;
    public static uint RefreshGame = ++s_incID;
    public static uint RewardUIClosed = ++s_incID;
    public static uint H5ViewClickBtn = ++s_incID;
    /// <summary>
    /// This is a separate number, 33, from PaySuccess, which is 10, so the two messages are always
    /// told apart by number.
    /// </summary>
    public static uint IAP_PAY_SUCCESS = ++s_incID;
    public static uint ExitGame = ++s_incID;
    public static uint UpdateNoads = ++s_incID;
    public static uint Network_reconnection = ++s_incID;
    public static uint resurgence = ++s_incID;
    public static uint resurgence_close = ++s_incID;
    public static uint RefreshSaveingPot = ++s_incID;
    public static uint hideBroadCast = ++s_incID;
    public static uint showBroadCast = ++s_incID;
    public static uint updateRecordList = ++s_incID;
    public static uint ThreeDaysGiftUIClose = ++s_incID;
    public static uint rewardMul_close = ++s_incID;
    public static uint RefreshConfig = ++s_incID;
    public static uint UnlockLevelsuccess = ++s_incID;
    public static uint creatCARD = ++s_incID;
    public static uint LiveChange = ++s_incID;
    public static uint liveDetailClose = ++s_incID;
    public static uint UnlockSecretSuccess = ++s_incID;
    public static uint UnlockAlbums = ++s_incID;
    public static uint BuyVip = ++s_incID;
    public static uint CheckEnd = ++s_incID;
    public static uint AddChatNum = ++s_incID;
    public static uint Setbg = ++s_incID;
    
    /// <summary>
    /// The blank line above takes no number: liveVideoLoaded follows Setbg (55) directly as 56.
    /// </summary>
    public static uint liveVideoLoaded = ++s_incID;
    public static uint sendLog = ++s_incID;
    public static uint ThemeChange = ++s_incID;
    public static uint UpdateSpeed = ++s_incID;
    public static uint UseProps = ++s_incID;
    public static uint StopArrowTouch = ++s_incID;
    public static uint refreshGift = ++s_incID;
}

/// <summary>
/// Unlike the other two ID classes, this one is not declared static, so it can be instantiated even
/// though all its members are static. Its IDs run from 100001 (GetConfig) to 100005 (NotNetwork).
/// </summary>
public class ServerMessageIds
{
    /// <summary>
    /// Must stay above the fields. Static initializers run top to bottom, so if this line came
    /// after them, the fields would count up from the default zero to 1 through 5, colliding with
    /// GameMessageIds, before the counter was set to 100000.
    /// </summary>
    static uint s_incID = 100000;
    public static uint GetConfig = ++s_incID;
    public static uint Login = ++s_incID;
    public static uint SavePlayData = ++s_incID;
    public static uint GetPlayData = ++s_incID;
    public static uint NotNetwork = ++s_incID;
}

/// <summary>
/// Counts up from 130001, and its 158 fields give 130001 to 130158. Open and Close IDs for one
/// window are not always adjacent or in Open-then-Close order. For example, GameLoginUI_Close is
/// 130001 while GameLoginUI_Open is 130018, so a Close ID cannot be derived by adding one to its
/// Open ID.
/// </summary>
public static class UiMessageIds
{
    public const string NAME = "UICtrlMsg";
    public const uint BASE = 0x0000000;

    /// <summary>
    /// The starting value keeps this range apart from the game IDs (1 to 62) and the server IDs
    /// (from 100001); the server class would need 30001 fields to reach 130001.
    /// </summary>
    static uint s_incID = 130000;
    public static uint GameLoginUI_Close = ++s_incID;
    public static uint MainTabUI_Open = ++s_incID;
    public static uint MainTabUI_Close = ++s_incID;
    public static uint FirstRewardUI_Open = ++s_incID;
    public static uint FirstRewardUI_Close = ++s_incID;
    public static uint RateUsDialogUI_Open = ++s_incID;
    public static uint RateUsDialogUI_Close = ++s_incID;
    public static uint OpenBgUI_Open = ++s_incID;
    public static uint OpenBgUI_Close = ++s_incID;
    public static uint FXWndUI_Open = ++s_incID;
    public static uint FXWndUI_Close = ++s_incID;
    public static uint RewardAniUI_Open = ++s_incID;
    public static uint RewardAniUI_Close = ++s_incID;
    public static uint NetLoadingUI_Open = ++s_incID;
    public static uint NetLoadingUI_Close = ++s_incID;
    public static uint SCTipsUI_Open = ++s_incID;
    public static uint SCTipsUI_Close = ++s_incID;
    public static uint GameLoginUI_Open = ++s_incID;
    public static uint RewardboxUI_Open = ++s_incID;
    public static uint RewardboxUI_Close = ++s_incID;
    public static uint RewardUI_Open = ++s_incID;
    public static uint RewardUI_Close = ++s_incID;
    /// <summary>
    /// NewTaskUI_Open is 130023, but its Close, declared after the gap, is 130027, since three
    /// other fields come between them.
    /// </summary>
    public static uint NewTaskUI_Open = ++s_incID;

    public static uint MenuUI_Open = ++s_incID;
    public static uint MenuUI_Close = ++s_incID;
    /// <summary>
    /// PlayUI_Close (130026) has no matching Open field, and ResurgenceUI_Open further down has no
    /// Close, so a window's Open and Close are not guaranteed to come in pairs.
    /// </summary>
    public static uint PlayUI_Close = ++s_incID;
    public static uint NewTaskUI_Close = ++s_incID;
    public static uint H5UI_Open = ++s_incID;
    public static uint H5UI_Close = ++s_incID;
    public static uint PrivacyUI_Open = ++s_incID;
    public static uint PrivacyUI_Close = ++s_incID;
    public static uint PlayUIFX = ++s_incID;
    public static uint RainPlayUI_Open = ++s_incID;
    public static uint RainPlayUI_Close = ++s_incID;
    public static uint OpenGameUI_Open = ++s_incID;
    public static uint OpenGameUI_Close = ++s_incID;
    public static uint SheepwindowUI_Open = ++s_incID;
    public static uint SheepwindowUI_Close = ++s_incID;
    public static uint BuyslotUI_Open = ++s_incID;
    public static uint BuyslotUI_Close = ++s_incID;
    public static uint BuygoldUI_Open = ++s_incID;
    public static uint BuygoldUI_Close = ++s_incID;
    public static uint LevelSuccessUI_Open = ++s_incID;
    public static uint LevelSuccessUI_Close = ++s_incID;
    public static uint ChoosePropUI_Open = ++s_incID;
    public static uint ChoosePropUI_Close = ++s_incID;
    public static uint AdcomingUI_Open = ++s_incID;
    public static uint AdcomingUI_Close = ++s_incID;
    public static uint MapViewUI_Open = ++s_incID;
    public static uint MapViewUI_Close = ++s_incID;
    public static uint PassunlockUI_Open = ++s_incID;
    public static uint PassunlockUI_Close = ++s_incID;
    public static uint GetTaskRewardUI_Open = ++s_incID;
    public static uint GetTaskRewardUI_Close = ++s_incID;
    public static uint PayloadingUI_Open = ++s_incID;
    public static uint PayloadingUI_Close = ++s_incID;
    public static uint MainUI_Open = ++s_incID;
    public static uint MainUI_Close = ++s_incID;
    public static uint PlayBgUI_Close = ++s_incID;
    public static uint SignInUI_Open = ++s_incID;
    public static uint SignInUI_Close = ++s_incID;
    public static uint ArrowGameUI_Open = ++s_incID;
    public static uint ArrowGameUI_Close = ++s_incID;
    public static uint MailUI_Open = ++s_incID;
    public static uint MailUI_Close = ++s_incID;
    public static uint WheelUI_Open = ++s_incID;
    public static uint WheelUI_Close = ++s_incID;
    public static uint PassViewUI_Open = ++s_incID;
    public static uint PassViewUI_Close = ++s_incID;
    public static uint PackrewardUI_Open = ++s_incID;
    public static uint PackrewardUI_Close = ++s_incID;
    public static uint PersonViewUI_Open = ++s_incID;
    public static uint PersonViewUI_Close = ++s_incID;
    public static uint GuideViewUI_Open = ++s_incID;
    public static uint GuideViewUI_Close = ++s_incID;
    public static uint TipsViewUI_Open = ++s_incID;
    public static uint TipsViewUI_Close = ++s_incID;
    public static uint ResurgenceUI_Open = ++s_incID;
    public static uint LuckyPackUI_Open = ++s_incID;
    public static uint LuckyPackUI_Close = ++s_incID;
    public static uint RecordViewUI_Open = ++s_incID;
    public static uint RecordViewUI_Close = ++s_incID;
    public static uint ThreeDaysGiftUI_Open = ++s_incID;
    public static uint ThreeDaysGiftUI_Close = ++s_incID;
    public static uint RewardMulNewUI_Open = ++s_incID;
    public static uint RewardMulNewUI_Close = ++s_incID;
    public static uint NewEndUI_Open = ++s_incID;
    public static uint NewEndUI_Close = ++s_incID;
    public static uint UnlockLevelUI_Open = ++s_incID;
    public static uint UnlockLevelUI_Close = ++s_incID;
    public static uint AlubumUI_Open = ++s_incID;
    public static uint AlubumUI_Close = ++s_incID;
    public static uint AlbumDetailUI_Open = ++s_incID;
    public static uint AlbumDetailUI_Close = ++s_incID;
    public static uint LiveUI_Open = ++s_incID;
    public static uint LiveUI_Close = ++s_incID;
    public static uint LiveDetailUI_Open = ++s_incID;
    public static uint LiveDetailUI_Close = ++s_incID;
    public static uint SecretAlbumsUI_Open = ++s_incID;
    public static uint SecretAlbumsUI_Close = ++s_incID;
    public static uint SecretGiftViewUI_Open = ++s_incID;
    public static uint SecretGiftViewUI_Close = ++s_incID;
    public static uint SecretUnlockUI_Open = ++s_incID;
    public static uint SecretUnlockUI_Close = ++s_incID;
    public static uint SecretAlbumsNextUI_Open = ++s_incID;
    public static uint SecretAlbumsNextUI_Close = ++s_incID;
    public static uint SecretDetailUI_Open = ++s_incID;
    public static uint SecretDetailUI_Close = ++s_incID;
    public static uint VipClubViewUI_Open = ++s_incID;
    public static uint VipClubViewUI_Close = ++s_incID;
    public static uint LiveUnlockUI_Open = ++s_incID;
    public static uint LiveUnlockUI_Close = ++s_incID;
    public static uint SubUnlockUI_Open = ++s_incID;
    public static uint SubUnlockUI_Close = ++s_incID;
    public static uint ScAlbumLockUI_Open = ++s_incID;
    public static uint ScAlbumLockUI_Close = ++s_incID;
    public static uint UnlockTipsUI_Open = ++s_incID;
    public static uint UnlockTipsUI_Close = ++s_incID;
    public static uint NetworkErrorTipsUI_Open = ++s_incID;
    public static uint NetworkErrorTipsUI_Close = ++s_incID;
    public static uint GoldRewardUI_Open = ++s_incID;
    public static uint GoldRewardUI_Close = ++s_incID;
    public static uint ChatChooseUI_Open = ++s_incID;
    public static uint ChatChooseUI_Close = ++s_incID;
    public static uint ChatUI_Open = ++s_incID;
    public static uint ChatUI_Close = ++s_incID;
    public static uint ChatNumberUI_Open = ++s_incID;
    public static uint ChatNumberUI_Close = ++s_incID;
    public static uint ChatUnlockUI_Open = ++s_incID;
    public static uint ChatUnlockUI_Close = ++s_incID;
    public static uint LanguageViewUI_Open = ++s_incID;
    public static uint LanguageViewUI_Close = ++s_incID;
    public static uint UnlockLevelNewUI_Open = ++s_incID;
    public static uint UnlockLevelNewUI_Close = ++s_incID;
    public static uint BroadcastUI_Open = ++s_incID;
    public static uint BroadcastUI_Close = ++s_incID;
    public static uint EggUI_Open = ++s_incID;
    public static uint EggUI_Close = ++s_incID;
    public static uint PettyAwardUI_Open = ++s_incID;
    public static uint PettyAwardUI_Close = ++s_incID;
    public static uint StatementViewUI_Open = ++s_incID;
    public static uint StatementViewUI_Close = ++s_incID;
    public static uint GameAgainUI_Open = ++s_incID;
    public static uint GameAgainUI_Close = ++s_incID;
    public static uint ArrowThemeUI_Open = ++s_incID;
    public static uint ArrowThemeUI_Close = ++s_incID;
    public static uint RedeemCodeUI_Open = ++s_incID;
    public static uint RedeemCodeUI_Close = ++s_incID;
    public static uint ArrowTipsUI_Open = ++s_incID;
    public static uint ArrowTipsUI_Close = ++s_incID;
    /// <summary>
    /// Close is declared before Open here, so MakeupConfirmUI_Close is 130151 and
    /// MakeupConfirmUI_Open is 130152, the reverse of the neighbouring pairs.
    /// </summary>
    public static uint MakeupConfirmUI_Close = ++s_incID;
    public static uint MakeupConfirmUI_Open = ++s_incID;
    public static uint SaveingPotUI_Open = ++s_incID;
    public static uint SaveingPotUI_Close = ++s_incID;
    public static uint ArrowSettingUI_Open = ++s_incID;
    public static uint ArrowSettingUI_Close = ++s_incID;
    public static uint ArrowGameResultUI_Open = ++s_incID;
    /// <summary>
    /// This is the last UI ID, 130158; a field appended after it would get 130159.
    /// </summary>
    public static uint ArrowGameResultUI_Close = ++s_incID;
}

/// <summary>
/// Row shape for the table named in ConfigPath. DurationTaskConfig and PassingTaskConfig declare
/// the same seven fields but are separate types read from their own tables.
/// </summary>
[ConfigPath("ADTasks", true)]
public class AdTaskConfig
{
    public int id;
    public string text_read;
    public int tol_num;
    public int reward_num;
    public bool is_get;
    /// <summary>
    /// Boost and weight are independent arrays filled from the table. Any pairing between them by
    /// index depends on the data giving both the same length, since this class enforces none.
    /// </summary>
    public int[] Boost;
    public int[] weight;
}

[ConfigPath("BackgroundImage", true)]
public class BackgroundImageConfig
{
    public int id;
    public string FeatureModule;
    public string des_key;
    public string Name;
}

/// <summary>
/// Unlike the row classes, this has no ConfigPath attribute and wraps its rows in dataList. The
/// list has no initializer, so it is null until something assigns it.
/// </summary>
public class VectorTable
{
    public List<VectorRow> dataList;
}

public class VectorRow
{
    /// <summary>
    /// This is a jagged array, so each inner array can have its own length, and no shape is
    /// enforced here.
    /// </summary>
    public int[][] vector2;
    public int[] offset;
}

/// <summary>
/// Same wrapper shape as VectorTable but holding SiteRow rows; dataList likewise starts out null.
/// </summary>
public class SiteTable
{
    public List<SiteRow> dataList;
}

public class SiteRow
{
    public int[] site;
    public int[] offset;
    public int num;
}

/// <summary>
/// This is the only class in the file whose ConfigPath flag is false; every other attributed class
/// passes true.
/// </summary>
[ConfigPath("Common", false)]
public class CommonConfig
{
    public int InitialNum;
    /// <summary>
    /// The only field in this class with an initializer, so a newly constructed instance holds 120
    /// here while every other field starts at zero or null.
    /// </summary>
    public int exchangeCD = 120;
    public int[] inlineLoginDown;
    public int inlineMin;
    public int Purchaseprops;
    public int rewardrate;
    public int RevivalCoins;
    public int[] wheelTimes;
    public float Passportgift;
    public float Passportgift2;
    public float addspace;
    public float addspace2;
    public int playtimes;
    public int interstitialtype;
    public int lobbyrewrdtime;
    public int roomrewardrate;
    public int Activetimes;
    public int adrate;
    public int roomrate;
    public float afSendLimit;
    public float afSendNum;
    public int rewardinsertion;
    public int AddSpaceLevel;
    public int RemoveADsPackDuration;
    public int RemoveADsPackPopup;
    public string contactUs;
    public int[] UnlockSecret;
    public int[] UnlockLive;
    public int Live;
    public int Secret;
    public int Assitant;
    public int LivePreview;
    public int SecretPreview;
    public int AssitantPreview;
    public int HomeGuideRate;
    public int roomGuideRate;
    public int VIPGuide;
    public int VIPGuideRate;
    public int HomeInterstitialAd;
    public int FreeClaims;
    public int non;
    public int TurnOffPackRate;
    public int TurnOffRewardsRate;
    public int TurnOffRewardsCD;
    public int TurnOffRewardslimit;
    public int PayRate;
    public int FreeMessages;
    public int[] CoinsAccess;
    public int AdAccess;
    public int UnlockAIAssistant;
    public int ClearRAM;
    public int CoinsDownload;
    public string ResVersion;
    public int MultiModal;
    public int[] eggReward;
    public int eggCD;
    public string ResVersion1;
    public int IsOrganic;
    public int propswitch;
    public int flyswitch;
    /// <summary>
    /// WVOffset, WVClickAddTime and darkWVDailyrefreshtimes are int arrays here, but GameUrlConfig
    /// declares fields of the same names as single ints. Data written for one class therefore has a
    /// different shape from data written for the other.
    /// </summary>
    public int[] WVOffset;
    public int[] darkWVRefreshtime2;
    public int[] darkWVRefreshtime;
    public int[] propCoord;
    public int[] darkWVDailyrefreshtimes;
    public int WVswitch;
    public int[] WVClickAddTime;
    public int flyCtRate;
    public int otherH5switch;
    public int H5Refreshtime;
    public int darkThoughProbability;
    public int Dailyrefreshtimes;
    public int Smallrewardsrate;
    public int PiggyBankSwitch;
    public int ExpiryUnlock;
    public int BalanceExpired;
    public int ExchangeModeToggle;
    public int ExchangeProcessMode;
    public int CHProcessMode;
    public int PiggyPropCD;
    public int SmallReward;
    public int ProcessingTime;
    public int WwalaccelerationCD;
    public int[] inlineInitNum;
    public int[] BalanceExchange;
    public int[] PotExchange;
    public int StatementSwitch;
    public string X_Redeemcode;
    public string X_ShopURL;
    public int WVChance;
}

/// <summary>
/// Same fields as AdTaskConfig but read from a different table. The two are distinct types, so code
/// typed for one does not accept the other.
/// </summary>
[ConfigPath("Durationtasks", true)]
public class DurationTaskConfig
{
    public int id;
    public string text_read;
    public int tol_num;
    public int reward_num;
    public bool is_get;
    public int[] Boost;
    public int[] weight;
}

/// <summary>
/// Each row carries a single int weight, unlike the task rows, which carry weight arrays; quantity
/// is a float.
/// </summary>
[ConfigPath("TurnOffRewards", true)]
public class TurnOffRewardConfig
{
    public int Reward_Type;
    public float quantity;
    public int weight;
}

/// <summary>
/// amount is a string rather than a number, so any arithmetic on it needs parsing first.
/// </summary>
[ConfigPath("exBrPool", true)]
public class ExchangeRecordConfig
{
    public int id;
    public string user_name;
    public string amount;
}

/// <summary>
/// These static lists have no initializer, so they are null until some code assigns them, and every
/// reader shares the one instance of each list. Keeping config_name_list and config_money_list the
/// same length is left to whatever fills them.
/// </summary>
public class ExchangeDisplayLists
{
    public static List<string> config_name_list;
    public static List<string> config_money_list;
}

/// <summary>
/// Same three fields as ExchangeRecordConfig, but a distinct type read from its own table.
/// </summary>
[ConfigPath("exBrPool_2", true)]
public class ExchangeRecordConfig2
{
    public int id;
    public string user_name;
    public string amount;
}
/// <summary>
/// Holds its own static, initially null pair of lists, separate from the ones in
/// ExchangeDisplayLists even though the names match.
/// </summary>
public class ExchangeDisplayLists2
{
    public static List<string> config_name_list;
    public static List<string> config_money_list;
}

/// <summary>
/// Has the same user_name and amount fields as the exchange record rows, with amount again stored
/// as a string.
/// </summary>
[ConfigPath("LevelAttempts", true)]
public class LevelAttemptConfig
{
    public int id;
    public string user_name;
    public string amount;
}
/// <summary>
/// Like the exchange display lists, these static lists start out null and are shared by all code
/// that reads them.
/// </summary>
public class LevelAttemptDisplayLists
{
    public static List<string> config_name_list;
    public static List<string> config_money_list;
}


/// <summary>
/// A single row can cover several country keys through CountryKey. Nothing in this class stops a
/// key from appearing in more than one row, so which row applies then depends on the code that
/// reads them.
/// </summary>
[ConfigPath("ExchangeRate", true)]
public class ExchangeRateConfig
{
    public int ID;
    public List<string> CountryKey;
    public float Multi;
    public string Payicon;
    public string Currency;
}


/// <summary>
/// Has no ConfigPath attribute. game_conf is created empty, so Count or TryGetValue works on a new
/// instance without a null check, while indexing a missing key still throws KeyNotFoundException.
/// </summary>
public class GameConfigTable
{
    public Dictionary<int, List<LevelConfig>> game_conf = new Dictionary<int, List<LevelConfig>>();
}

public class LevelConfig
{
    public int level;
    public string board;
    public string stacked;
    public int item_type;
}

/// <summary>
/// All four methods run the same query and return the same row for the same argument, FindUrlByKey
/// included, since it also matches on id.
/// </summary>
public class GameUrlLookup
{
    public static GameUrlConfig GetData(int id)
    {
        // FirstOrDefault scans the rows from ConfigManager.GetConfig in order. If two rows have id
        // 3, the first one is returned; if no row has id 3, the result is null, so callers must
        // check it. Each call scans again, with nothing cached here. If GetConfig returned null,
        // FirstOrDefault would throw ArgumentNullException instead of returning null.
        return ConfigManager.GetConfig<GameUrlConfig>().FirstOrDefault(a => a.id == id);
    }

    public static GameUrlConfig FindUrlById(int id)
    {
        return ConfigManager.GetConfig<GameUrlConfig>().FirstOrDefault(a => a.id == id);
    }

    public static GameUrlConfig FindUrlByKey(int id)
    {
        return ConfigManager.GetConfig<GameUrlConfig>().FirstOrDefault(a => a.id == id);
    }

    public static GameUrlConfig FindUrlByIdentifier(int id)
    {
        return ConfigManager.GetConfig<GameUrlConfig>().FirstOrDefault(a => a.id == id);
    }

}

/// <summary>
/// The only class here whose fields carry Newtonsoft JsonProperty attributes. Each attribute names
/// its JSON key explicitly, so renaming a field keeps its binding, while editing the attribute
/// string changes which key is read.
/// </summary>
[ConfigPath("GameUrls", true)]
public class GameUrlConfig
{
    [Newtonsoft.Json.JsonProperty("id")]
    public int id;
    [Newtonsoft.Json.JsonProperty("webLink")]
    public string webLink;
    [Newtonsoft.Json.JsonProperty("webType")]
    public int webType;
    [Newtonsoft.Json.JsonProperty("probability")]
    public int probability;
    [Newtonsoft.Json.JsonProperty("refreshMax")]
    public int refreshMax;
    [Newtonsoft.Json.JsonProperty("darkWebTimesCT")]
    public int darkWebTimesCT;
    
    [Newtonsoft.Json.JsonProperty("wvType")]
    public int wvType;
    [Newtonsoft.Json.JsonProperty("wvthrough")]
    public int wvthrough;
    [Newtonsoft.Json.JsonProperty("isMagic")]
    public int isMagic;
    [Newtonsoft.Json.JsonProperty("darkWebTimesCT2")]
    public int darkWebTimesCT2;
    /// <summary>
    /// darkWVRefreshtime is an array while the other fields are single ints. A JSON number where an
    /// array is expected, or the reverse, makes Newtonsoft throw during deserialization.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("darkWVRefreshtime")]
    public int[] darkWVRefreshtime;
    [Newtonsoft.Json.JsonProperty("darkWVDailyrefreshtimes")]
    public int darkWVDailyrefreshtimes;
    [Newtonsoft.Json.JsonProperty("WVClickAddTime")]
    public int WVClickAddTime;
    [Newtonsoft.Json.JsonProperty("WVOffset")]
    public int WVOffset;
}

/// <summary>
/// One row per text key, with a column for each of eight languages named by ISO 639-1 codes:
/// English, French, German, Spanish, Portuguese, Japanese, Korean and Russian. Supporting another
/// language means adding a field here for its column.
/// </summary>
[ConfigPath("Language", true)]
public class LanguageConfig
{
    public int id;
    public string key;
    public string en;
    public string fr;
    public string de;
    public string es;
    public string pt;
    public string ja;
    public string ko;
    public string ru;
}

/// <summary>
/// Fields sharing the suffixes 1 to 3 form three sets of nor_ float arrays, single rv_ floats, and
/// Boost_ and weight_ int arrays. This matches RewardNumConfig without the ch_ arrays.
/// </summary>
[ConfigPath("LargerewardNum", true)]
public class LargeRewardNumConfig
{
    public int id;
    public float[] nor_1;
    public float[] nor_2;
    public float[] nor_3;
    public float rv_1;
    public float rv_2;
    public float rv_3;

    public int[] Boost_1;
    public int[] Boost_2;
    public int[] Boost_3;
    public int[] weight_1;
    public int[] weight_2;
    public int[] weight_3;
}

/// <summary>
/// LevelUnlockAConfig below declares the same four fields but is a separate type bound to its own
/// table, so the two data sets are kept apart.
/// </summary>
[ConfigPath("LevelUnlock", true)]
public class LevelUnlockConfig
{
    public int LeveType;
    public string Name;
    public int GoldCoins;
    public int PassCoins;
}

[ConfigPath("LevelUnlock_A", true)]
public class LevelUnlockAConfig
{
    public int LeveType;
    public string Name;
    public int GoldCoins;
    public int PassCoins;
}

/// <summary>
/// LiveAConfig has the same six fields in a different order; both are distinct types read from
/// their own tables.
/// </summary>
[ConfigPath("Live", true)]
public class LiveConfig
{
    public int Progress;
    public string Name;
    public int GoldCoins;
    public int AD;
    public int CD;
    public int SubscribeUnlock;
}

[ConfigPath("Live_A", true)]
public class LiveAConfig
{
    public int Progress;
    public int SubscribeUnlock;
    public string Name;
    public int GoldCoins;
    public int AD;
    public int CD;
}

/// <summary>
/// The free library rows lack GoldCoins, which the AD, Special and VIP library classes add. Each
/// library and its _A variant are distinct types with identical fields.
/// </summary>
[ConfigPath("FreeImageLibrary", true)]
public class FreeImageLibraryConfig
{
    public int id;
    public string Name;
    public int State;
}

[ConfigPath("ADImageLibrary", true)]
public class AdImageLibraryConfig
{
    public int id;
    public string Name;
    public int State;
    public int GoldCoins;
}

[ConfigPath("SpecialImageLibrary", true)]
public class SpecialImageLibraryConfig
{    
    public int id;
    public string Name;
    public int State;
    public int GoldCoins;
}

[ConfigPath("VIPImageLibrary", true)]
public class VipImageLibraryConfig
{
    public int id;
    public string Name;
    public int State;
    public int GoldCoins;
}


[ConfigPath("FreeImageLibrary_A", true)]
public class FreeImageLibraryAConfig
{
    public int id;
    public string Name;
    public int State;
}

[ConfigPath("ADImageLibrary_A", true)]
public class AdImageLibraryAConfig
{
    public int id;
    public string Name;
    public int State;
    public int GoldCoins;
}

[ConfigPath("SpecialImageLibrary_A", true)]
public class SpecialImageLibraryAConfig
{
    public int id;
    public string Name;
    public int State;
    public int GoldCoins;
}

[ConfigPath("VIPImageLibrary_A", true)]
public class VipImageLibraryAConfig
{
    public int id;
    public string Name;
    public int State;
    public int GoldCoins;
}



/// <summary>
/// Both methods run the same query over the loaded MakeupConfig rows and return the first row with
/// a matching id, or null if there is none.
/// </summary>
public class MakeupLookup
{
    public static MakeupConfig GetData(int id)
    {
        return ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(a => a.id == id);
    }
    public static MakeupConfig FindMakeupById(int id)
    {
        return ConfigManager.GetConfig<MakeupConfig>().FirstOrDefault(a => a.id == id);
    }
}

[ConfigPath("makeup", true)]
public class MakeupConfig
{
    public int id;
    public int item_need;
    public bool is_onetime;
    public int task_need;
    public int ad_need;
    public int item;
    public int levels_need;
    public int AD_Down;
    public int AD_Limit_times;
    public int Login_Limit_times;
    public int Active_time;
    public int Active_time_Down;
    public int Active_Limit_times;
    /// <summary>
    /// Redeem codes are a string array here, while CommonConfig keeps a single X_Redeemcode string
    /// and Makeup2Config its own C_ prefixed array.
    /// </summary>
    public string[] T_Redeemcode;
    public string T_ShopURL;

}

/// <summary>
/// Same first-match-or-null query as MakeupLookup, run over Makeup2Config rows instead.
/// </summary>
public class MakeupLookup2
{
    public static Makeup2Config GetData(int id)
    {
        return ConfigManager.GetConfig<Makeup2Config>().FirstOrDefault(a => a.id == id);
    }
    public static Makeup2Config FindMakeup2ById(int id)
    {
        return ConfigManager.GetConfig<Makeup2Config>().FirstOrDefault(a => a.id == id);
    }
}

/// <summary>
/// Carries every MakeupConfig field except the T_ pair. It adds Reset_time, ADIncrease and
/// PayIncrease, and has C_ prefixed code and URL fields in place of the T_ ones.
/// </summary>
[ConfigPath("makeup_2", true)]
public class Makeup2Config
{
    public int id;
    public int item_need;
    public bool is_onetime;
    public int task_need;
    public int ad_need;
    public int item;
    public int levels_need;
    public int AD_Down;
    public int AD_Limit_times;
    public int Login_Limit_times;
    public int Active_time;
    public int Active_time_Down;
    public int Active_Limit_times;
    public int Reset_time;
    public float ADIncrease;
    public int PayIncrease;
    public string[] C_Redeemcode;
    public string C_ShopURL;

}

[ConfigPath("OnlineRewards", true)]
public class OnlineRewardConfig
{    
    public int OnlineLimitNum;
    public int OnlineCountTime;
    public int OnlineAward;    
}

/// <summary>
/// The third table using the task row shape shared with AdTaskConfig and DurationTaskConfig.
/// </summary>
[ConfigPath("PassingTasks", true)]
public class PassingTaskConfig
{
    public int id;
    public string text_read;
    public int tol_num ;
    public int reward_num ;
    public bool is_get ;
    public int[] Boost;
    public int[] weight;
}





/// <summary>
/// Free and paid rewards are each a count plus a type code, and the type codes are plain ints with
/// no enum in this class.
/// </summary>
[ConfigPath("Passportrewards", true)]
public class PassportRewardConfig
{
    public int id;
    public int Eliminating_quantity;
    public int Free_rewards_num;
    public int Free_rewards_type;
    public int Paid_rewards_num;
    public int Paid_rewards_type;
    public int Passportrewards_CD;
    public int[] Boost;
    public int[] weight;
}

/// <summary>
/// Prices are floats, so they are held only approximately in binary; for example, 0.99 is not
/// stored exactly. SKU is a string with no format checked here.
/// </summary>
[ConfigPath("Paidcoins", true)]
public class PaidCoinsConfig
{
    public int id;
    public int Actual_coins;
    public int Discount_rate;
    public float Payment_amount;
    public float Payment_amount2;
    public int receive_CD ;
    public bool is_paid ;
    public string SKU ;
}

/// <summary>
/// Pairing props_type with props_quantity by index relies on the data giving both arrays the same
/// length.
/// </summary>
[ConfigPath("Multigift", true)]
public class MultiGiftConfig
{
    public float Paid_price;
    public float Paid_price2;
    public int coins_quantity;
    public int[] props_type;
    public int[] props_quantity;
}

/// <summary>
/// Fields come in groups sharing the suffixes 1 to 3: ch_ int arrays, nor_ float arrays, single rv_
/// floats, and Boost_ and weight_ int arrays.
/// </summary>
[ConfigPath("rewardNum", true)]
public class RewardNumConfig
{
    public int id;
    public int[] ch_1;
    public int[] ch_2;
    public int[] ch_3;

    public float[] nor_1;
    public float[] nor_2;
    public float[] nor_3;

    public float rv_1;
    public float rv_2;
    public float rv_3;

    public int[] Boost_1;
    public int[] Boost_2;
    public int[] Boost_3;
    public int[] weight_1;
    public int[] weight_2;
    public int[] weight_3;
}

/// <summary>
/// Unlike MultiGiftConfig, this adds Paid_type and has only props_quantity, with no props_type
/// array.
/// </summary>
[ConfigPath("Paidgift", true)]
public class PaidGiftConfig
{
    public int Paid_type;
    public float Paid_price;
    public float Paid_price2;
    public int coins_quantity;
    public int[] props_quantity;
}

/// <summary>
/// State is an int array here, while the image library classes use a single int State.
/// SecretAlbumAConfig has the same fields in a different order.
/// </summary>
[ConfigPath("SecretAlbums", true)]
public class SecretAlbumConfig
{
    public int id;
    public int HotType;
    public string Name;
    public string Name2;
    public float Price;
    public int PayType;
    public float DiscountPrice;
    public int GoldCoins;
    public int AD;
    public int CD;
    public float Quantity;
    public int[] State;
    public int SubscribeUnlock;
}

[ConfigPath("SecretAlbums_A", true)]
public class SecretAlbumAConfig
{
    public int id;
    public int HotType;
    public string Name;
    public string Name2;
    public float Price;
    public int SubscribeUnlock;
    public int PayType;
    public float DiscountPrice;
    public int GoldCoins;
    public int AD;
    public int CD;
    public float Quantity;
    public int[] State;
}

/// <summary>
/// quantity is the only decimal field in the file, so a value such as 0.1 is held exactly, unlike
/// the float quantities elsewhere; converting it to float for display or arithmetic can bring
/// rounding back.
/// </summary>
[ConfigPath("SignDailyReward", true)]
public class SignDailyRewardConfig
{
    public int id;
    public bool is_com_reward;
    public bool is_double;
    public int[] item1;
    public decimal[] quantity;
    public int[] Boost;
    public int[] weight;
}
