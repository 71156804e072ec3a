/*
 * Spreads a coin total over several frames and reports it in steps. Each Updata call takes a step
 * of CoinSum * deltaTime / valueSpeed from the amount still left in AddCoinSum and passes that
 * step to CoinsAdded. When the amount left is smaller than one step, the whole remainder is paid
 * out instead. The next call after that raises Finished. Finished is cleared after it fires, but
 * Closed is not, so Closed can fire many times until Dispose clears every handler.
 */
using System;
using UnityEngine;

public class CoinFlyAnimation : IDisposable
{
    public float CoinSum;
    public float AddCoinSum;
    public int RewardId;
    public Vector2 target;
    public Vector2 origin;

    public Vector2 center;
    public event Action<float> CoinsAdded;

    public event Action Finished;

    /// <summary>
    /// Sets how long a full drain takes, whatever the size of the sum: the whole CoinSum is paid
    /// out in about 0.45 seconds of frame time.
    /// </summary>
    private float valueSpeed = 0.45f;
    public bool IsPlayAudio;

    /// <summary>
    /// RewardReward滚动飞入参数赋值
    /// </summary>
    /// <param name="rewardId"></param>
    /// <param name="coinSum"></param>
    /// <param name="origin">位置 为屏幕中心位置 0,0</param>
    /// <param name="target">位置</param>
    public CoinFlyAnimation(int rewardId, float coinSum, Vector2 origin = default, Vector2 target = default)
    {
        RewardId = rewardId;
        CoinSum = coinSum;
        this.origin = origin;
        this.target = target;
        // The amount still to be paid out starts as the full sum and counts down to zero.
        AddCoinSum = CoinSum;
    }

    public void Dispose()
    {
        CoinsAdded = null;
        Finished = null;
        Closed = null;
    }

    /// <summary>
    /// RaiseFinished, RaiseCompleted, RaiseEnded and EndEvent all do the same thing: they fire
    /// Finished once and then drop its handlers.
    /// </summary>
    public void RaiseFinished()
    {
        Finished?.Invoke();
        Finished = null;
    }

    public void RaiseCompleted()
    {
        Finished?.Invoke();
        Finished = null;
    }

    public void RaiseEnded()
    {
        Finished?.Invoke();
        Finished = null;
    }

    public void Updata()
    {
        // Example: with CoinSum 100 and a 0.015 s frame, the step is 100 * 0.015 / 0.45 ≈ 3.33
        // coins.
        float temp = CoinSum * Time.deltaTime / valueSpeed;
        if (AddCoinSum > 0f && AddCoinSum >= temp)
        {
            AddCoinSum -= temp;
            CoinsAdded?.Invoke(temp);
        }
        else
        {
            // A remainder smaller than a step is paid out whole, so the amounts reported add up to
            // CoinSum apart from float rounding.
            if (AddCoinSum > 0f)
            {
                CoinsAdded?.Invoke(AddCoinSum);
                AddCoinSum = 0;
            }
            else
            {
                // This is reached once nothing is left. It is also reached on the first call when
                // CoinSum is zero or negative.
                EndEvent();
            }
        }
    }

    public void EndEvent()
    {
        Finished?.Invoke();
        Finished = null;
    }

    public event Action Closed;

    /// <summary>
    /// UICloseEvent, RaiseClosed, NotifyClosed, NotifyUiClosed and NotifyDone all do the same
    /// thing: they fire Closed without clearing it.
    /// </summary>
    public void UICloseEvent()
    {
        Closed?.Invoke();
    }

    public void RaiseClosed()
    {
        Closed?.Invoke();
    }

    public void NotifyClosed()
    {
        Closed?.Invoke();
    }

    public void NotifyUiClosed()
    {
        Closed?.Invoke();
    }

    public void NotifyDone()
    {
        Closed?.Invoke();
    }
}
