/// <summary>
/// What a finished (or failed) level hands to the result screens: the reward (ch_number), its
/// rate, the multiplier wheel's boosts and the level.
/// </summary>
public class LevelResult
{
    public bool IsWin;
    public bool IsLevelSuccess;
    public bool IsH5Reward;
    public float ch_number;
    public int rate;
    public int[] boost_array;
    public int level;
}
