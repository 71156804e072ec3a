/// <summary>
/// Gathers string constants whose values spell out exactly their own identifiers, for code
/// elsewhere to use instead of repeating literals. The class has no state and no methods, and
/// nothing ties one key to another beyond shared prefixes such as Secret, LevelUnlockList, Chat and
/// Petty. Because the members are const, C# copies each value into every referencing assembly at
/// compile time, so a changed value only reaches callers once they are rebuilt. Renaming a constant
/// leaves its string unchanged, while editing a string changes the key that callers use.
/// </summary>
public static class GameDataKeys
{
    public const string UserID = "UserID";
    public const string FirstLogin = "FirstLogin";
    public const string coin = "coin";
    public const string ticket = "ticket";
    public const string maxCoin = "maxCoin";
    public const string nextOpenWheelStampTime = "nextOpenWheelStampTime";
    public const string thisDayWatchSlyderVideoNum = "thisDayWatchSlyderVideoNum";
    public const string playerName = "playerName";
    public const string playerAvatarId = "playerAvatarId";
    public const string signState = "signState";
    public const string gameOfCount = "gameOfCount";
    public const string gameLevel = "gameLevel";
    public const string exchangeAccount = "exchangeAccount";
    public const string exchangeName = "exchangeName";
    /// <summary>
    /// The 101, 102 and 111 suffixes make these separate strings; isShowRewardFly111 and
    /// playReawrd111 share a suffix but are still two distinct keys.
    /// </summary>
    public const string isShowRewardFly101 = "isShowRewardFly101";
    public const string isShowRewardFly102 = "isShowRewardFly102";
    public const string playReawrd111 = "playReawrd111";
    public const string isShowRewardFly111 = "isShowRewardFly111";
    public const string isShowOpenReward = "isShowOpenReward";
    public const string isLastH5Tab = "isLastH5Tab";
    public const string adChFlyShowTime = "adChFlyShowTime";
    public const string h5StayTime = "h5StayTime";
    public const string videoWatchCount = "videoWatchCount";
    public const string makeupTaskHistory = "makeupTaskHistory";
    public const string makeupTaskH5Time = "makeupTaskH5Time";
    public const string gameStartCount = "gameStartCount";
    public const string loginGameTodayTimes = "loginGameTodayTimes";
    public const string date = "date";
    public const string ch_level = "ch_level";
    public const string SaveObject = "SaveObject";
    public const string LevelData = "LevelData";
    public const string AdWatchCount = "AdWatchCount";
    public const string AvailableDiceRolls = "AvailableDiceRolls";
    public const string propBackNum = "propBackNum";
    public const string propRefreshNum = "propRefreshNum";
    public const string propRemoveNum = "propRemoveNum";
    public const string resurrectionState = "resurrectionState";
    public const string gameExperience = "gameExperience";
    public const string getFirstReaward = "getFirstReaward";
    public const string noviceGuide = "noviceGuide";
    public const string gameTime = "gameTime";
    public const string gameDay = "gameDay";
    /// <summary>
    /// SecretUnlockList, SecretUnlockCd and SecretUnlockADs share a prefix but are distinct
    /// strings, as is IsUnlockSecret, which puts the words in another order.
    /// </summary>
    public const string SecretUnlockList = "SecretUnlockList";
    public const string SecretUnlockCd = "SecretUnlockCd";
    public const string SecretUnlockADs = "SecretUnlockADs";
    public const string IsUnlockSecret = "IsUnlockSecret";
    /// <summary>
    /// Shares its name with ConfigKeys.VipLevel, but this is the string "VipLevel" and not the enum
    /// value 1; C# converts neither to the other implicitly.
    /// </summary>
    public const string VipLevel = "VipLevel";
    public const string VipExpirationTime = "VipExpirationTime";
    public const string LiveDataList = "LiveDataList";
    public const string IsUnlockLive = "IsUnlockLive";
    public const string ApplePayTransactionID = "ApplePayTransactionID";
    public const string LiveDataDic = "LiveDataDic";
    /// <summary>
    /// LevelUnlockList and the five suffixed LevelUnlockList keys further down are six different
    /// strings, so each one names a separate entry.
    /// </summary>
    public const string LevelUnlockList = "LevelUnlockList";
    public const string IsUnlockChat = "IsUnlockChat";
    public const string ChatData = "ChatData";
    public const string ChatNumber = "ChatNumber";
    public const string ChatRecoverDays = "ChatRecoverDays";
    public const string ChatFreeNumber = "ChatFreeNumber";
    public const string curResVersion = "curResVersion";
    public const string LevelUnlockListFree = "LevelUnlockListFree";
    public const string LevelUnlockListAD = "LevelUnlockListAD";
    public const string LevelUnlockListSpecial = "LevelUnlockListSpecial";
    public const string LevelUnlockListVIP = "LevelUnlockListVIP";
    public const string LevelUnlockListNew = "LevelUnlockListNew";
    public const string clearAllOrder = "clearAllOrder";
    public const string ArrowResultLevel = "ArrowResultLevel";
    public const string ArrowDarkTheme = "ArrowDarkTheme";
    public const string ArrowTheme = "ArrowTheme";
    public const string ExchangeModeToggle = "ExchangeModeToggle";
    public const string ExchangeProcessMode = "ExchangeProcessMode";
    public const string CHProcessMode = "CHProcessMode";
    public const string NewWatchCd = "NewWatchCd";
    /// <summary>
    /// The eight Petty keys have only their prefix in common; nothing here groups them or keeps
    /// their entries consistent with one another.
    /// </summary>
    public const string PettyState = "PettyState";
    public const string PettyAccount = "PettyAccount";
    public const string PettyFirstName = "PettyFirstName";
    public const string PettyLastName = "PettyLastName";
    public const string PettyOrderID = "PettyOrderID";
    public const string PettyDateTime = "PettyDateTime";
    public const string PettyAmount = "PettyAmount";
    public const string PettyDataLimit = "PettyDataLimit";
}
