/// <summary>
/// Holds string constants whose values are the matching GameDataKeys string with "Preferences_" in
/// front, apart from currency101 and currency102, which have no GameDataKeys counterpart. The
/// prefix keeps every one of these strings distinct from the GameDataKeys values.
/// </summary>
public static class PreferenceKeys2
{
    public const string currency101 = "Preferences_currency101";
    public const string currency102 = "Preferences_currency102";
    public const string playerName = "Preferences_playerName";
    public const string playerAvatarId = "Preferences_playerAvatarId";
    public const string isShowRewardFly101 = "Preferences_isShowRewardFly101";
    public const string playReawrd111 = "Preferences_playReawrd111";
    public const string isShowRewardFly111 = "Preferences_isShowRewardFly111";
}
