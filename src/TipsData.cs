/*
 * Holds one tip's text and animation timings, taken from a static pool of reusable instances.
 */
using System.Collections.Generic;

public class TipsData
{

    public string ValueStr;
    /// <summary>
    /// 一进来生动画时长
    /// </summary>
    public float ShowTipsAniTime = 0.2f;
    /// <summary>
    /// 停留时间
    /// </summary>
    public float TipsStayAniTime = 1f;
    /// <summary>
    /// 渐变消失时间
    /// </summary>
    public float TipsVanishTime = 1.5f;
    /// <summary>
    /// 渐变消失过程中移动程度
    /// </summary>
    public int TipsVanishMoveDic = 100;

    /// <summary>
    /// Created lazily with two instances. GetTips takes from the front and Rest appends, so a third
    /// request before any Rest returns null.
    /// </summary>
    static List<TipsData> pool;
    public static TipsData GetTips(string val) {
        return GetTips(val, 0.2f, 1f, 1.5f, 100);
    }
    public static TipsData GetTips(string val, float ShowTipsAniTime, float TipsStayAniTime, float TipsVanishTime, int TipsVanishMoveDic)
    {
        if (pool == null)
        {
            pool = new List<TipsData>()
            {
                new TipsData(),new TipsData()
            };
        }
        if (pool.Count <= 0) return null;
        TipsData mData = pool[0];
        pool.RemoveAt(0);
        // Every field is overwritten, so values from an earlier use never carry over into a reused
        // instance.
        mData.ValueStr = val;
        mData.ShowTipsAniTime = ShowTipsAniTime;
        mData.TipsStayAniTime = TipsStayAniTime;
        mData.TipsVanishTime = TipsVanishTime;
        mData.TipsVanishMoveDic = TipsVanishMoveDic;
        return mData;

    }
    public void Rest()
    {
        pool.Add(this);
    }
}
