/*
 * Row type for the "VipClub" config table, holding a VIP type, regular and discount prices, and
 * two integer arrays of subscription benefits.
 */
using UnityEngine;

[ConfigPath("VipClub", true)]
public class VipClubConfig
{
    public int id;
    public int VipType;
    public float DiscountPrice;
    public float Price;
    public int[] SubscriptionBenefits1;
    public int[] SubscriptionBenefits2;
   /// <summary>
		///<para>无参构造函数</para>
		/// </summary>
		public VipClubConfig()
    {
    }
}
