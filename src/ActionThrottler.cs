/*
 * Limits an action to one run per ignore window plus one trailing run: a call after the window
 * runs it at once, and calls inside it restart a delay whose uncanceled expiry runs it later. One
 * lock guards the timestamp, pending flag and cancellation source that Invoke and the callback
 * share.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using UnityEngine;

#region 具体解决方式实现

public class ActionThrottler
{
    private readonly TimeSpan _ignoreTime;
    private readonly Action _action;
    private DateTime _lastInvokeTime = DateTime.MinValue;
    private readonly object _lock = new object();

    private CancellationTokenSource _debounceCts;
    private bool _debounceRequested = false;

    public ActionThrottler(Action action, TimeSpan ignoreTime)
    {
        _action = action;
        _ignoreTime = ignoreTime;
    }

    public void Invoke()
    {
        lock (_lock)
        {
            DateTime now = DateTime.UtcNow;
            if (now - _lastInvokeTime >= _ignoreTime)
            {
                _lastInvokeTime = now;
                _debounceRequested = false;
                _debounceCts?.Cancel();
                _action();

                
                Debug.Log("调用一次");
            }
            else
            {
                // 仍在忽略时间内，进入防抖模式
                _debounceRequested = true;
                // Restarting the delay makes the trailing run follow the last suppressed call;
                // with a 1s window, calls at 0, 0.3 and 0.6s run the action at 0 and about 1.6s.
                _debounceCts?.Cancel();
                _debounceCts = new CancellationTokenSource();
                var token = _debounceCts.Token;

                // 延迟调度防抖检查
                Task.Delay(_ignoreTime, token).ContinueWith(task => DebounceCallback(task), TaskScheduler.Default);
            }
        }
    }

    private void DebounceCallback(Task task)
    {
        if (task.IsCanceled)
        {
            return;
        }

        lock (_lock)
        {
            if (_debounceRequested)
            {
                _lastInvokeTime = DateTime.UtcNow;
                _debounceRequested = false;
                _action();

                Debug.Log("调用一次");
            }
        }
    }
}

#endregion
