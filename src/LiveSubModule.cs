/// <summary>
/// Supplies empty model load and unload hooks, plus LiveData, a plain holder of integer counters
/// and a long.
/// </summary>
public class LiveSubModule : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}

public class LiveData
{
    public int AD_num;
    public int progress;
    public int Singleprogress;
    public long LiveADTime;
}
