/// <summary>
/// Reward kinds where coin is 101 and the other three run from 0 to 2.
/// </summary>
public enum RewardKind
{
    coin = 101,
    move_out = 0,
    undo = 1,
    refresh = 2,
}
