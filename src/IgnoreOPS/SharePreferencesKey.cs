/*
 * Declares plain data holders for cached preferences, payment details, withdraw records, mail,
 * settings, exchange orders and coupons, along with the GameEvents id table. ExchangeOrder carries
 * several amount formatters that share one rule, and several status setters that each just assign
 * the field. GameEvents hands out ids from two counters while its static fields initialize in
 * textual order, so inserting or moving a field shifts every id that follows it.
 */
using Newtonsoft.Json;
using GartaZa;

using System.Collections.Generic;
 
using UnityEngine;

public class CacheSettings
{
    /// <summary>
    /// Key names stored as mutable static strings.
    /// </summary>
    public static string IsFaceBookLogin = "IsFaceBookLogin";
    public static string FacebookAvatarUrl = "FacebookAvatarUrl";

    /// <summary>
    /// Computed once, when the type is first initialized, by appending a fixed relative path to
    /// Application.persistentDataPath.
    /// </summary>
    public static string CachePath = Application.persistentDataPath + "/Cache/CacheLocalPreferences.super";

}

namespace IgnoreOPS
{
    public class PaymentMsg
    {

        /// <summary>
        /// Name and email fields with no behavior attached.
        /// </summary>
        public string email;
        public string first_name;
        public string last_name;
    }
}

public class VideoProgress
{
    public int videoCount;
    /// <summary>
    /// Pairs a video count with a VideoState value.
    /// </summary>
    public VideoState state;
}

public class ReservedModel
{
}

public class WithdrawRecord
{
    public int id;
    public float amount;
    public string method;
    /// <summary>
    /// The timestamp is a long; amount is a float here, while ExchangeOrder uses decimal.
    /// </summary>
    public long makeupTimestamp;
    public string email;
    public string phone;
    public WithdrawStatus status;
    public int serverOrderId;
}

public class MailItem
{
    public float amount;
    public long time_stamp;
    public string title;
    public long uid;
    public MailOrigin origin;
    public string icon;
}

public class SettingEntry
{
    public string key;
    /// <summary>
    /// The value is typed as object, so any type can be stored and callers must cast it back.
    /// </summary>
    public object value;
}

public class ExchangeOrder
{
    /// <summary>
    /// An exchange order: amount fields, counters, timestamps, account names and coupon data.
    /// </summary>
    public int tableId;
    public int id;
    public string amountStr;
    public decimal amount;
    public long makeupTime;
    public int videoCount;
    public int inlineInitNum;
    public int inlineNum;
    public string orderID;
    public MakeupTaskStatus status;
    public long order_time;
    public int WatchVideoSpeedNum;
    public int loginSpeedNum;
    public int activeMinute;
    public int activeSpeedNum;
    public long ch_time;
    public string ExchangeAccount;
    public string ExchangeName;
    public string short_name;
    public string long_name;
    /// <summary>
    /// rdData holds a list of coupons, and lastRdData holds a single coupon on its own.
    /// </summary>
    public List<CouponItem> rdData;
    public CouponItem lastRdData;
    public int LvVideoCount;

    public string GetAmountText()
    {
        // A positive amount is formatted through GameHelper.Get101Str. For zero or a negative
        // amount, the stored amountStr is returned as is, which may be null. For example, amount 0
        // with amountStr "abc" returns "abc".
        return amount > 0 ? GameHelper.Get101Str(amount) : amountStr;
    }

    public string GetAmountDisplay()
    {
        // Same rule as GetAmountText.
        return amount > 0 ? GameHelper.Get101Str(amount) : amountStr;
    }

    public void SetOrderStatusA(MakeupTaskStatus _status)
    {
        // Plain assignment with no validation. SetOrderStatusB, C, D and SetStatus do exactly the
        // same.
        status = _status;
    }

    public string GetAmountStr()
    {
        // Same rule as GetAmountText.
        return amount > 0 ? GameHelper.Get101Str(amount) : amountStr;
    }

    public void SetOrderStatusB(MakeupTaskStatus _status)
    {
        status = _status;
    }

    public void SetStatus(MakeupTaskStatus _status)
    {
        status = _status;
    }

    public void SetOrderStatusC(MakeupTaskStatus _status)
    {
        status = _status;
    }

    public string GetAmountLabel()
    {
        // Same rule as GetAmountText; FormatAmount below matches it too.
        return amount > 0 ? GameHelper.Get101Str(amount) : amountStr;
    }

    public string FormatAmount()
    {
        return amount > 0 ? GameHelper.Get101Str(amount) : amountStr;
    }

    public void SetOrderStatusD(MakeupTaskStatus _status)
    {
        status = _status;
    }
}

public class CouponItem
{
    /// <summary>
    /// A coupon amount, its code, and whether it has been claimed.
    /// </summary>
    public int coupon_mount;
    public string code;
    public bool isClaimed;
}

public class ProgressInfo
{
    public int progress;
}

public static class GameEvents
{
	public const string NAME = "CtrlMsg";
	public const uint BASE = 0;

    /// <summary>
    /// Static initializers run in textual order and each pre-increments this counter. That gives
    /// NewDays 200001, WatchVideoFinish 200002, ConsumeResources 200003, GameNewDays 200004 and
    /// WatchIntVideoFinish 200005.
    /// </summary>
    private static uint nextBaseId = 200000;

    /// <summary>
    /// This field and the other ids declared without readonly can be reassigned at run time; the
    /// readonly ones cannot.
    /// </summary>
    public static uint NewDays = ++nextBaseId;

    public static uint WatchVideoFinish = ++nextBaseId;

    public static uint ConsumeResources = ++nextBaseId;

    /// <summary>
    /// 游戏一次性活动的日期相对激活日增加的第一天
    /// </summary>

    public static uint GameNewDays = ++nextBaseId;

    public static uint WatchIntVideoFinish = ++nextBaseId;

    /// <summary>
    /// 初始化完成
    /// </summary>
    public readonly static uint Preferences_InitComplete = ++nextBaseId;
    /// <summary>
    /// 开始游戏之前
    /// </summary>
    public readonly static uint Game_StartBefore = ++nextBaseId;
    /// <summary>
    /// 通知右侧礼包开关改变
    /// </summary>
    public readonly static uint Module_GiftSwitchChange = ++nextBaseId;
    /// <summary>
    /// 网关开启页面状态
    /// </summary>
    public readonly static uint Webview_PageState = ++nextBaseId;
    /// <summary>
    /// 网关开启页面加载完成
    /// </summary>
    public readonly static uint Webview_PageFinish = ++nextBaseId;
    /// <summary>
    /// 打开内部网页
    /// </summary>
    public readonly static uint Webview_Open = ++nextBaseId;

    /// <summary>
    /// Takes 200012, and NewConfigRead below takes 200013.
    /// </summary>
    public static uint ServerNewDays = ++nextBaseId;

    // 配置表读取完成
    public readonly static uint NewConfigRead = ++nextBaseId;

    /// <summary>
    /// A second counter starting at 0, giving Login_Succeed 1, Game_StartReady 2, Game_Start 3 and
    /// open_wb 4. These ids stay well below the 200001-and-up range.
    /// </summary>
    private static uint nextEventId = 0;

    /// <summary>
    /// 游戏入口准备 -> 判断是否登录
    /// </summary>
    public readonly static uint Login_Succeed = ++nextEventId;
    /// <summary>
    /// 游戏入口准备 -> 加载核心资源
    /// </summary>
    public readonly static uint Game_StartReady = ++nextEventId;
    /// <summary>
    /// 开始游戏
    /// </summary>
    public readonly static uint Game_Start = ++nextEventId;
    /// <summary>
    /// 网关开启
    /// </summary>
    public readonly static uint open_wb = ++nextEventId;
}
