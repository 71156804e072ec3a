/*
 * Gathers reward entries for display, merges entries that share an id, and carries display type,
 * condition and rate settings with them. Completion listeners are added through AddCompleted and
 * all run when OnCompleted is called with a success flag.
 */
using System;
using System.Linq;
using System.Collections.Generic;

public class RewardCollection{
    /// <summary>
		///<para>界面表现的收益数据列表</para>
		/// </summary>
		private List<RewardEntry> rewardDataList;
    /// <summary>
		///<para>收益来源表现</para>
		/// </summary>
		public RewardDisplayType displayType;
    /// <summary>
		///<para>显示条件</para>
		/// </summary>
		public RewardCondition condition;
		private Action<bool> completedCallback;
    /// <summary>
		///<para>是否单个收益</para>
		/// </summary>
		public bool isSingle;
    public decimal ctRate;
    public RewardCollection()
    {
        ResetRewardList();
    }
    /// <summary>
		/// 清一所有数据
		/// </summary>
		private void ResetRewardList()
        {
            // Clearing the existing list in place keeps any reference already returned by
            // GetRewardDataList pointing at the current data.
            if (rewardDataList != null)
            {
                rewardDataList.Clear();
                return;
            }
            rewardDataList = new List<RewardEntry>();
        }
    /// <summary>
		///<para>获取界面表现的收益数据列表</para>
		/// </summary>
		public List<RewardEntry> GetRewardDataList()
    {
        // Returns the live list, not a copy, so callers see and can change the same entries.
        return rewardDataList;
    }
  /// <summary>
		///<para>收益事件执行触发</para>
		/// </summary>
		public void OnCompleted(bool isSuccess)
    {
        completedCallback?.Invoke(isSuccess);
    }
  /// <summary>
		/// <para>获取可飞行奖励的数量</para>
		/// </summary>
		public int GetRewardFlyCount()
		{
			// Counts entries whose id passes RewardEntry.IsCanFly, that is 101, 102 or 111.
			return this.GetRewardDataList().Count(a=>a.IsCanFly());
		}
        /// <summary>
		///<para>添加收益</para>
		/// </summary>
		public void AddReward(RewardEntry rewardSingleData)
    {
        if(rewardDataList == null)
            rewardDataList = new List<RewardEntry>();
        var isNew = true;
        // Only the first entry with a matching id gets the added value. Example: existing id 101
        // with value 5 plus a new id 101 with value 3 leaves one entry with value 8, and the new
        // object is not stored.
        foreach (var a in rewardDataList.Where(item => item.id == rewardSingleData.id))
        {
            a.value += rewardSingleData.value;
            isNew = false;
            break;
        }
        if(isNew)
            rewardDataList.Add(rewardSingleData);
    }
    /// <summary>
		///<para>注入结束事件</para>
		/// </summary>
		public void AddCompleted(Action<bool> onCompleted)
    {
        // += keeps earlier listeners; adding the same delegate twice makes it run twice.
        completedCallback+=onCompleted;
    }
}
