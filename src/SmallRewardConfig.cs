/*
 * Row type for the table that the ConfigPath attribute names "SmallrewardNum", with three parallel
 * sets of rates, reward values, boost tables and weight tables numbered 1 to 3.
 */
using UnityEngine;

[ConfigPath("SmallrewardNum", true)]
public class SmallRewardConfig
{
    public int id;
    public float[] NormalRate1;
    public float[] NormalRate2;
    public float[] NormalRate3;
    public float RewardValue1;
    public float RewardValue2;
    public float RewardValue3;
    public int[] BoostTable1;
    public int[] BoostTable2;
    public int[] BoostTable3;
    public int[] WeightTable1;
    public int[] WeightTable2;
    public int[] WeightTable3;
   /// <summary>
		///<para>无参构造函数</para>
		/// </summary>
		public SmallRewardConfig()
    {
    }
}
