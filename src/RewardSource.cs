using System;
using System.Collections.Generic;

/// <summary>
/// Where a reward comes from; rewards from None are not credited.
/// </summary>
public enum RewardSource
{
    None,
    Play,
    AdTask,
    SignIn,
    LuckyWheel,
    H5Icon,
    Passview,
}

/// <summary>
/// How a reward is shown (RewardController tests the bits).
/// </summary>
[Flags]
public enum RewardDisplayType
{
    Number = 1,
    ValueChange = 2,
    Dialog = 4,
    RewardFly = 8,
}

// Whether the reward popup offers the ad multiplier.
public enum RewardCondition
{
    None,
    AD,
}

/// <summary>
/// The rewards of the multiplier popup: parallel lists of item ids (RewardKind, 101 coins) and
/// amounts.
/// </summary>
public class RewardConfig
{
    public List<int> type;
    public List<int> reward;
}
