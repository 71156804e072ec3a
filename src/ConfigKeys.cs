/// <summary>
/// Nine config switches numbered 1 to 9; no member is 0, so default(ConfigKeys) has no name.
/// </summary>
public enum ConfigKeys
{
    VipLevel = 1,
    SLVLevel = 2,
    DoubleChestReward = 3,
    FreeDownImage = 4,
    DoubleLevelReward = 5,
    RemoveInterstitialAd = 6,
    UnlockSecret = 7,
    UnlockLive = 8,
    UnlockAssitant = 9,
}
