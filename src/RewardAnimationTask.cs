using System;
using UnityEngine;


/// <summary>
/// Plays the counting-up of one reward over time, handing out the value in slices each frame.
/// </summary>
public class RewardAnimationTask {
        /// <summary>
		///<para>当前奖励数据</para>
		/// </summary>
		public RewardEntry rewardSingleData;
        /// <summary>
		///<para>是否播放音效</para>
		/// </summary>
		public bool isPlayAudio;
        /// <summary>
		///<para>播放的音效名</para>
		/// </summary>
		public string audioName;
        /// <summary>
		///<para>是否需要飞行，统计收益数据</para>
		/// </summary>
		public bool isNeedFly;
        /// <summary>
		///<para>是否需要数值变化</para>
		/// </summary>
		public bool isNeedValueChange;
        /// <summary>
		///<para>单个收益还是累积收益</para>
		/// </summary>
		public bool isSingle;
    /// <summary>
		///<para>当前收益的总值</para>
		/// </summary>
		private decimal totalValue;
    /// <summary>
		///<para>当前收益的累加数值，用于计算数值变化进度情况</para>
		/// </summary>
		private decimal currShowValue;
    /// <summary>
		///<para>是否已经结束</para>
		/// </summary>
		private bool isCompleted;
    /// <summary>
		///<para>默认的起始值飞行时间</para>
		/// </summary>
		private decimal defaultStartFlyTime = 0.45m;
        /// <summary>
		///<para>更新数值变化</para>
		/// </summary>
		public event Action<decimal> ValueUpdated;
        /// <summary>
		///<para>事件结束回调</para>
		/// </summary>
		public event Action OnEnded;
        /// <summary>
		///<para>UI关闭事件</para>
		/// </summary>
		public event Action OnUiClosed;
        /// <summary>
		///<para>构建一份收益数据，需要提供当前收益数据</para>
		/// </summary>
		public RewardAnimationTask(RewardEntry data)
    {
        this.rewardSingleData = data;
        this.totalValue = data.GetTotalValue();
        // The remaining amount starts at the full total and is drawn down to zero.
        this.currShowValue = this.totalValue;
    }
        /// <summary>
		///<para>注入数值更新方法</para>
		/// </summary>
		public void SetUpdate(Action<decimal> updateCb)
    {
        // Assignment replaces every handler already attached, not just adds one.
        this.ValueUpdated = updateCb;
    }
        /// <summary>
		///<para>注入事件结束回调</para>
		/// </summary>
		public void SetUpdateComplete(Action endEventCb)
    {
        this.OnEnded = endEventCb;
    }
  /// <summary>
		///<para>释放所有外部引用</para>
		/// </summary>
		public void Dispose()
		{
			this.ValueUpdated = null;
			this.OnEnded = null;
			this.OnUiClosed = null;
		}
        /// <summary>
		///<para>更新</para>
		/// </summary>
		public void Update()
    {
        // Once ended, further frames do nothing.
        if (isCompleted) return;
        // Slice per frame is total times frame time over 0.45 seconds, e.g. total 9 at 0.015 s per
        // frame gives 0.3, about 30 frames.
        var flyValue = totalValue * Convert.ToDecimal(Time.deltaTime) / defaultStartFlyTime;
        if (currShowValue >= flyValue)
        {
            currShowValue -= flyValue;
            if(isNeedValueChange)
                this.ValueUpdated?.Invoke(flyValue);
        }
        else
        {
           // The last partial slice is paid out on its own frame and the end fires on the next
           // one.
           if (currShowValue>decimal.Zero)
           {
               if(isNeedValueChange)
                  this.ValueUpdated?.Invoke(currShowValue);
               currShowValue = default;
              return;
           }
          // A zero total reaches here on the first frame and ends at once without any value
          // update.
          EndEvent();
        }
    }
        /// <summary>
		///<para>事件结束，触发事件</para>
		/// </summary>
		public void EndEvent()
    {
        this.OnEnded?.Invoke();
        // Cleared so the end callback runs only once even if this is called again.
        this.OnEnded = null;
        isCompleted = true;
    }
        /// <summary>
		///<para>UI关闭事件,触发事件</para>
		/// </summary>
		public void UICloseEvent()
    {
        this.OnUiClosed?.Invoke();
    }
}
