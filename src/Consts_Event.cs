/// <summary>
/// Registers analytics event names and property keys once and keeps each result in a static
/// readonly string, so callers pass fields instead of literals. Each outer class registers one
/// event name through EventRegistry. Its nested class registers the property keys grouped under
/// that event through PropertyRegistry. Static initializers run in textual order, no later than the
/// first access to a field of their class. A nested class is initialized separately from its outer
/// one. Several field names differ from the strings they register, so match outside data by the
/// registered string rather than the field name.
/// </summary>
public static class GameEvents2
{
    //广告事件
    public static readonly string Event = EventRegistry.Register("AD_Event", false);

    /// <summary>
    /// Registered as "Max_Pay_Event". The second argument is false here, as it is for every
    /// EventRegistry call in this file, while the property keys below pass true or false case by
    /// case.
    /// </summary>
    public static readonly string MaxPayEvent = EventRegistry.Register("Max_Pay_Event", false);

    public static readonly string IOS_Pay_Event = EventRegistry.Register("IOS_Pay_Event", false);
    public static readonly string Subscription = EventRegistry.Register("Subscription", false);
    public static readonly string Special = EventRegistry.Register("Special", false);
    public static readonly string VipLevel = EventRegistry.Register("VipLevel", false);
    public static readonly string Live = EventRegistry.Register("Live", false);
    public static readonly string SecretAlbums = EventRegistry.Register("SecretAlbums", false);
    public static readonly string Chat = EventRegistry.Register("Chat", false);
    /// <summary>
    /// Field and string differ here: VipLive registers "vip_live". The same holds for the next
    /// three fields, whose strings are vip_secret_albums, coins_buy and withdraw_behavior.
    /// </summary>
    public static readonly string VipLive = EventRegistry.Register("vip_live", false);
    public static readonly string VipSecretAlbums = EventRegistry.Register("vip_secret_albums", false);
    public static readonly string Coinsbuy = EventRegistry.Register("coins_buy", false);
    public static readonly string WithdrawEvent = EventRegistry.Register("withdraw_behavior", false);
    /// <summary>
    /// Property keys registered through PropertyRegistry rather than EventRegistry. This class is
    /// initialized on its own, so reading GameEvents2.Event does not run these registrations.
    /// </summary>
    public static class ShopEvents
    {
        //购买一单页点击关闭
        public static readonly string buy_one_show = PropertyRegistry.Register("buy_one_show", false);
        //购买一单页点击
        public static readonly string buy_one_click = PropertyRegistry.Register("buy_one_click", false);
        //购买一单页弹出
        public static readonly string buy_one_open = PropertyRegistry.Register("buy_one_open", false);
        //购买一单页购买成功
        public static readonly string buy_one_success = PropertyRegistry.Register("buy_one_success", false);
        //特惠礼包页弹出
        public static readonly string first_pack_show = PropertyRegistry.Register("first_pack_show", false);
        //放假礼包页领取
        public static readonly string lucky_gift_click = PropertyRegistry.Register("lucky_gift_click", false);
        //放假礼包页领取成功
        public static readonly string lucky_gift_receive = PropertyRegistry.Register("lucky_gift_receive", false);
        //生日礼包弹出
        public static readonly string gift_show = PropertyRegistry.Register("gift_show", false);
        //除广告礼包页领取
        public static readonly string remove_ad_click = PropertyRegistry.Register("remove_ad_click", false);
        //除广告礼包页领取成功
        public static readonly string remove_ad_receive = PropertyRegistry.Register("remove_ad_receive", false);
        //商城页弹出
        public static readonly string shop_show = PropertyRegistry.Register("shop_show", false);
        //商城页点击不同价位
        public static readonly string gold_click_ = PropertyRegistry.Register("gold_click_", true);
        //商城页点击广告换积分
        public static readonly string gold_click_ad = PropertyRegistry.Register("gold_click_ad", true);
        //商城页点击不同价位领取成功
        public static readonly string shop_receive_ = PropertyRegistry.Register("shop_receive_", true);
        //激励广告播放后
        public static readonly string afterRewardAdShow = PropertyRegistry.Register("afterRewardAdShow", false);
        //激励广告播放结束中间页
        public static readonly string afterRewardAdEnd = PropertyRegistry.Register("afterRewardAdEnd", false);
        //闪购页弹出
        public static readonly string master_pass_show = PropertyRegistry.Register("master_pass_show", false);
        //闪购页点击
        public static readonly string master_pass_click = PropertyRegistry.Register("master_pass_click", false);
        //闪购页领取成功
        public static readonly string master_pass_receive = PropertyRegistry.Register("master_pass_receive", false);
        //三日礼包界面弹出
        public static readonly string three_days_gift_show = PropertyRegistry.Register("three_days_gift_show", false);
        //三日礼包购买成功
        public static readonly string three_days_gift_buy_success = PropertyRegistry.Register("three_days_gift_buy_success", false);
        //三日礼包购买
        public static readonly string three_days_gift_click = PropertyRegistry.Register("three_days_gift_click", false);
        //闯关失败弹出页弹出
        public static readonly string fail_open = PropertyRegistry.Register("fail_open", false);
        //闯关失败弹出页展示
        public static readonly string fail_show = PropertyRegistry.Register("fail_show", false);
        //闯关失败弹出页点击
        public static readonly string fail_click = PropertyRegistry.Register("fail_click", false);
        //闯关失败弹出页购买成功
        public static readonly string fail_buy_success = PropertyRegistry.Register("fail_buy_success", false);
        //广告加载数据统计
        public static readonly string ad_load_code = PropertyRegistry.Register("ad_load_code_", false);
        //广告显示数据统计
        public static readonly string ad_show_code = PropertyRegistry.Register("ad_show_code_", false);
        //第二级界面解锁
        public static readonly string secret_albums_show = PropertyRegistry.Register("secret_albums_show", true);
        //第二级界面解锁点击
        public static readonly string secret_albums_click_ = PropertyRegistry.Register("secret_albums_click", true);
        //第二级界面解锁解锁成功
        public static readonly string secret_albums_success_ = PropertyRegistry.Register("secret_albums_success_", true);
        /// <summary>
        /// Registered with true and a trailing underscore. vip_secret_albums_unclock further down
        /// is a separate string registered with false, so the two fields are not interchangeable.
        /// </summary>
        public static readonly string vip_secret_albums_unclock_ = PropertyRegistry.Register("vip_secret_albums_unclock_", true);
        //vip解锁界面界面弹出
        public static readonly string vip_show_page = PropertyRegistry.Register("vip_show", false);
        //vip解锁界面界面点击
        public static readonly string vip_click_ = PropertyRegistry.Register("vip_click_", true);
        //vip解锁界面界面领取
        public static readonly string vip_success_ = PropertyRegistry.Register("vip_success_", true);
        //vip解锁界面界面第二级界面
        public static readonly string vip_show_levelpass = PropertyRegistry.Register("vip_show_levelpass_", true);
        //vip解锁界面界面第一级界面
        public static readonly string vip_show_sell = PropertyRegistry.Register("vip_show_sell", false);
        //special 解锁数量
        public static readonly string speciallevel = PropertyRegistry.Register("special level", false);
        //special 对应方式解锁数量
        public static readonly string speciallevelvideo = PropertyRegistry.Register("special level_video", false);
        /// <summary>
        /// The special level keys contain a space, as in "special level_coin", so the registered
        /// string is not the field name with underscores put back.
        /// </summary>
        public static readonly string speciallevelcoin = PropertyRegistry.Register("special level_coin", false);
        /// <summary>
        /// Same pattern for vip level: "vip level", "vip level_sub" and "vip level_coin" all have a
        /// space before level.
        /// </summary>
        public static readonly string viplevel = PropertyRegistry.Register("vip level", false);
        public static readonly string viplevelsub = PropertyRegistry.Register("vip level_sub", false);
        public static readonly string viplevelcoin = PropertyRegistry.Register("vip level_coin", false);
        //live 解锁数量
        public static readonly string live_unlock = PropertyRegistry.Register("live_unlock", false);
        /// <summary>
        /// These registered strings equal their field names, live_sub and live_coin, with no space
        /// or suffix.
        /// </summary>
        public static readonly string live_sub = PropertyRegistry.Register("live_sub", false);
        public static readonly string live_coin = PropertyRegistry.Register("live_coin", false);
        //Live播放视频
        public static readonly string live_play = PropertyRegistry.Register("live_play", false);
        //sec 解锁数量
        public static readonly string secret_unlock = PropertyRegistry.Register("secret albums_unlock", false);
        /// <summary>
        /// The secret keys register "secret albums_..." with a space, unlike secret_albums_unclock
        /// and secret_albums_show, which use underscores throughout.
        /// </summary>
        public static readonly string secret_sub = PropertyRegistry.Register("secret albums_sub", false);
        public static readonly string secret_coin = PropertyRegistry.Register("secret albums_coin", false);
        public static readonly string secret_play = PropertyRegistry.Register("secret albums_play", false);

        /// <summary>
        /// live_unclock is a different string from live_unlock registered above; each field
        /// registers its own key.
        /// </summary>
        public static readonly string live_unclock = PropertyRegistry.Register("live_unclock", false);
        /// <summary>
        /// Registered with true, while vip_live_unclock below registers the name without the
        /// trailing underscore and with false.
        /// </summary>
        public static readonly string vip_live_unclock_ = PropertyRegistry.Register("vip_live_unclock_", true);
        public static readonly string secret_albums_unclock = PropertyRegistry.Register("secret_albums_unclock", false);
        /// <summary>
        /// The chat group mirrors the live and secret groups with unclock, coin and sub keys, plus
        /// an extra chat_unclock_open key.
        /// </summary>
        public static readonly string chat_unclock = PropertyRegistry.Register("chat_unclock", false);
        public static readonly string chat_coin = PropertyRegistry.Register("chat_coin", false);
        public static readonly string chat_sub = PropertyRegistry.Register("chat_sub", false);
        public static readonly string chat_unclock_open = PropertyRegistry.Register("chat_unclock_open", false);

        public static readonly string vip_secret_albums_unclock = PropertyRegistry.Register("vip_secret_albums_unclock", false);
        public static readonly string vip_live_unclock = PropertyRegistry.Register("vip_live_unclock", false);

        /// <summary>
        /// Every key from here to the end of ShopEvents registers false.
        /// </summary>
        public static readonly string download = PropertyRegistry.Register("download", false);
        public static readonly string unlock_svip = PropertyRegistry.Register("unlock_svip", false);
        public static readonly string unlock_vip = PropertyRegistry.Register("unlock_vip", false);
        public static readonly string unlock_live = PropertyRegistry.Register("unlock_live", false);
        public static readonly string unlock_live_resources = PropertyRegistry.Register("unlock_live_resources", false);
        /// <summary>
        /// Registers "unlock_secret albums" with a space, following the secret albums spelling
        /// above rather than the camel-case field name.
        /// </summary>
        public static readonly string unlock_secretAlbums = PropertyRegistry.Register("unlock_secret albums", false);
        public static readonly string unlock_secretAlbums_resources = PropertyRegistry.Register("unlock_secret albums_resources", false);

        /// <summary>
        /// WatchAdNumber and FinishAdNumber register PascalCase strings identical to their field
        /// names, unlike most keys in this class.
        /// </summary>
        public static readonly string WatchAdNumber = PropertyRegistry.Register("WatchAdNumber", false);

        public static readonly string FinishAdNumber = PropertyRegistry.Register("FinishAdNumber", false);
        /// <summary>
        /// WithdrawMessage and WithdrawCash are PascalCase, while withdraw_cash1 to withdraw_cash3
        /// are three distinct registered strings.
        /// </summary>
        public static readonly string WithdrawMessage = PropertyRegistry.Register("WithdrawMessage", false);
        public static readonly string WithdrawCash = PropertyRegistry.Register("WithdrawCash", false);
        public static readonly string withdraw_cash1 = PropertyRegistry.Register("withdraw_cash1", false);
        public static readonly string withdraw_cash2 = PropertyRegistry.Register("withdraw_cash2", false);
        public static readonly string withdraw_cash3 = PropertyRegistry.Register("withdraw_cash3", false);
    }

}
/// <summary>
/// appsflyer事件埋点
/// </summary>
public static class HallEvents
{
    /// <summary>
    /// 主界面埋点使用
    /// </summary>
    public static readonly string Event = EventRegistry.Register("Hall_behavior", false);
    /// <summary>
    /// Counter keys grouped under the "Hall_behavior" event; all five register false.
    /// </summary>
    public static class HallCountEvents
    {
        //加速页弹出
        public static readonly string fly_ct_number = PropertyRegistry.Register("fly_ct_number", false);
        //开始进度条转动
        public static readonly string annular_ct_number = PropertyRegistry.Register("annular_ct_number", false);
        //进度条转动完成
        public static readonly string annular_finish_number = PropertyRegistry.Register("annular_finish_number", false);
        //领取奖励弹出
        public static readonly string annular_get_number = PropertyRegistry.Register("annular_get_number", false);
        //直接领取
        public static readonly string collect_fly_number = PropertyRegistry.Register("collect_fly_number", false);
    }
}
/// <summary>
/// Registers "AD", a different event name from the "AD_Event" of GameEvents2.Event. Both classes
/// expose a field called Event, so callers must qualify it by class.
/// </summary>
public static class AdEvents
{
    //广告事件
    public static readonly string Event = EventRegistry.Register("AD", false);

    /// <summary>
    /// Registers the same two strings as ShopEvents.ad_load_code and ShopEvents.ad_show_code, so
    /// each of those field pairs holds what two Register calls returned for identical input.
    /// </summary>
    public static class AdCodeEvents
    {
        //广告加载数据统计
        public static readonly string ad_load_code_ = PropertyRegistry.Register("ad_load_code_", false);
        //广告显示数据统计
        public static readonly string ad_show_code_ = PropertyRegistry.Register("ad_show_code_", false);
    }
}
/// <summary>
/// appsflyer事件埋点
/// </summary>
public static class WwEvents
{
    /// <summary>
    /// 统计提现界面内容
    /// </summary>
    public static readonly string Event = EventRegistry.Register("ww_behavior", false);
    /// <summary>
    /// Keys grouped under the "ww_behavior" event.
    /// </summary>
    public static class WwEventKeys
    {
        /// <summary>
        /// ww_message registers false, while ww_ch below registers true.
        /// </summary>
        public static readonly string ww_message = PropertyRegistry.Register("ww_message", false);
        //网赚的次数
        public static readonly string ww_ch = PropertyRegistry.Register("ww_ch", true);
    }
}
/// <summary>
/// appsflyer事件埋点
/// </summary>
public static class VideoEvents
{
    /// <summary>
    /// 激励视频
    /// </summary>
    public static readonly string Event = EventRegistry.Register("video_behavior", false);
    /// <summary>
    /// Keys for the "video_behavior" event. Both register false, and Rewarded_videos_trigger_number
    /// keeps its capital R in the string.
    /// </summary>
    public static class VideoEventKeys
    {
        //看激励广告的人数
        public static readonly string watch_ad_people = PropertyRegistry.Register("watch_ad_people", false);
        //激励视频广告触发次数
        public static readonly string Rewarded_videos_trigger_number = PropertyRegistry.Register("Rewarded_videos_trigger_number", false);
    }
}
/// <summary>
/// appsflyer事件埋点
/// </summary>
public static class ThreeDaysGiftEvents
{
    /// <summary>
    /// 日期累计奖励
    /// </summary>
    public static readonly string Event = EventRegistry.Register("Three_days_gift_event", false);
    /// <summary>
    /// One key per day, three_day1_success to three_day3_success. These are separate strings from
    /// the three_days_gift_* keys in ShopEvents.
    /// </summary>
    public static class ThreeDaysGiftKeys
    {
        //第一天成功获取次数
        public static readonly string three_day1_success = PropertyRegistry.Register("three_day1_success", false);
        //第二天成功获取次数
        public static readonly string three_day2_success = PropertyRegistry.Register("three_day2_success", false);
        //第三天成功获取次数
        public static readonly string three_day3_success = PropertyRegistry.Register("three_day3_success", false);
    }
}
public static class PurchaseEvents
{
    public static readonly string Event = EventRegistry.Register("af_purchase", false);

    /// <summary>
    /// Only one key, af_revenue, is grouped under the "af_purchase" event.
    /// </summary>
    public static class PurchaseEventKeys
    {
        //小额付费的收入
        public static readonly string af_revenue = PropertyRegistry.Register("af_revenue", false);
    }
}
