/*
 * Row type for the "turntable" config table: id, sequence, wheel item, quantity, a weight, plus
 * Boost and weight2 integer arrays.
 */
using UnityEngine;

[ConfigPath("turntable", true)]
public class TurntableConfig
{
    public int id;
    public int Seq;
    public int wheel_item;
    public float quantity;
    public int weight;
    public int[] Boost;
    public int[] weight2;
   /// <summary>
		///<para>无参构造函数</para>
		/// </summary>
		public TurntableConfig()
    {
    }
}
