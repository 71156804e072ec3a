/*
 * Row type for the "SubscriptionBenefits" config table, holding an id, a key, two descriptions and
 * an integer type.
 */
using System;
using UnityEngine;

[ConfigPath("SubscriptionBenefits", true)]
public class SubscriptionBenefitConfig
{
    public int id;
    public string key;
    public string SubscriptionDescription;
    public string staticDesc;
    public int Type;
   /// <summary>
		///<para>无参构造函数</para>
		/// </summary>
		public SubscriptionBenefitConfig()
    {
    }
}
