/// <summary>
/// Plain data holder for a level number, a type and a config index.
/// </summary>
public class LevelInfo{
    public int level_;
    public int type;
    public int config_index;
}
