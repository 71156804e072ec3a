public class LiveSubModule : ModelBase
{
    protected override void OnSubInit()
    {
    }

    protected override void OnSubRelease()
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
