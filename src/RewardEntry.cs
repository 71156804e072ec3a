/*
 * One reward item: an id, a value, rate multipliers and screen positions used for a flying reward
 * effect. The constructor sets both rates to 1, and GetTotalValue multiplies value by rate,
 * rounded to two decimals. InitFlyPosition fills in only the positions that are still zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardEntry{
    public int id;
    public int type;
    public decimal value;
    public decimal multiRate;
    public decimal rate;
    public RewardSource origin;
    public Vector2 startPosition;
    public Vector2 endPosition;
    public int index;
  /// <summary>
		///<para>收益项构造函数</para>
		/// </summary>
		public RewardEntry(int id,decimal value,RewardSource origin,int index=0)
    {
        this.id=id;
        this.value=value;
        this.origin=origin;
        this.index=index;
        InitRates();
    }
    /// <summary>
    /// Both rates are still at their default of zero here, so after construction rate and multiRate
    /// are both 1.
    /// </summary>
    private void InitRates()
    {
        EnsureRate();
        EnsureMultiRate();
    }
    private void EnsureRate()
    {
		if(rate == decimal.Zero)
		{
			rate = decimal.One;
		}
    }
    private void EnsureMultiRate()
    {
		if(multiRate == decimal.Zero)
		{
			multiRate = decimal.One;
		}
    }
    public void InitFlyPosition()
    {
        InitStartPosition();
        InitEndPosition();
    }
    private void InitStartPosition()
    {
        if (startPosition == Vector2.zero)
        {
            // The default start is half the root size, which is the centre of the root area.
            startPosition = AudioSettings.root.size / 2f;
        }
    }
    private void InitEndPosition()
    {
        // A zero end position counts as unset; id 0 skips the lookup and leaves it at zero.
        if (endPosition == Vector2.zero && id != 0)
        {
            UiComponent itemUi = GameHelper.GetItemUI(id);
            ListItemBase child = itemUi?.GetChildAt(1);
            if (child != null)
            {
                // The target is the centre of the item's child at index 1, converted to root
                // coordinates.
                endPosition = itemUi.LocalToRoot((Vector2)child.position + child.size / 2f, AudioSettings.root);
            }
        }
    }
  /// <summary>
	/// <para>检查是否可飞行</para>
	/// </summary>
	public static bool IsCanFly(int id)
		{
			return id == 101 || id == 102 || id == 111;
		}
    public bool IsCanFly()
    {
        return IsCanFly(id);
    }
		/// <summary>
		/// <para>获取倍率后的数值</para>
		/// </summary>
		public decimal GetTotalValue()
		{
			// Math.Round on decimal rounds midpoints to even: a value of 2.345 with rate 1 gives
			// 2.34, and 2.355 gives 2.36.
			return Math.Round(value*rate,2);
		}
}
