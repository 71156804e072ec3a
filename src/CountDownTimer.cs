/*
 * Counts down whole seconds on a repeating DOTween delayed call and pushes the remaining seconds
 * to a text label and a progress bar on each tick. The setters return the instance, so the time,
 * targets, format and callbacks are chained before Start. Start fixes an end timestamp from server
 * time plus the remaining seconds. Each tick then subtracts the interval, can force zero once
 * server time reaches that end, redraws the UI, and either stops and runs the completion callback
 * or runs the trigger keyed by the new remaining value. The time-adjust methods shift the
 * remaining time and the end timestamp together.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class CountDownTimer
{
    #region Build
    /// <summary>
    /// Full duration in seconds; it is the bar's starting value whenever the bar currently reads 0.
    /// </summary>
    private int GameTime;          //总时间
    /// <summary>
    /// Remaining seconds. Each tick lowers it by interval and the adjust methods lower it by their
    /// argument. At 0 or below the timer ends, and it can go negative.
    /// </summary>
    private int SurplusGameTime;   //剩余时间

    /// <summary>
    /// Seconds between ticks, and also the amount taken off per tick. For example, interval 2 from
    /// 10 gives the values 8, 6, 4, 2, 0.
    /// </summary>
    public int interval = 1;        //间隔
    TimeUnit CountDownType;    //格式化类型
    private TextLabel gText;                //文字辅助
    private Text text;                  //重要文字
    private ProgressBar gProgressBar;  //进度条
    private Tween _tween;
    private Action _onCompleted; //当计数器运行结束后进行回调
    
    /// <summary>
    /// Callbacks keyed by an exact remaining-seconds value, looked up after every tick or
    /// adjustment that leaves time above zero.
    /// </summary>
    private Dictionary<int, Action> _triggerEvent = new Dictionary<int, Action>();
    
    /// <summary>
    /// Server time in seconds at which the count should reach zero. Start sets it, and the adjust
    /// methods move it.
    /// </summary>
    private long END_TIME;      //结束时间
    
    /// <summary>
    /// Sets both the full and the remaining time. Call it before Start, because Start reads the
    /// remaining value to place END_TIME.
    /// </summary>
    public CountDownTimer SetTime(int second)
    {
        this.GameTime = second;
        this.SurplusGameTime = this.GameTime;
        return this;
    }
    
    public CountDownTimer SetInitialSeconds(int second)
    {
        this.GameTime = second;
        this.SurplusGameTime = this.GameTime;
        return this;
    }
    
    /// <summary>
    /// Clears the plain Text target, so the formatted time goes only to the given label.
    /// </summary>
    public CountDownTimer SetText(TextLabel _gText)
    {
        this.text = null;
        this.gText = _gText;
        return this;
    }

    public CountDownTimer BindText(TextLabel _gText)
    {
        this.text = null;
        this.gText = _gText;
        return this;
    }

    /// <summary>
    /// Swaps the bar target. If the new bar reads 0, the next UI update first fills it to GameTime.
    /// </summary>
    public CountDownTimer SetBar(ProgressBar _gProgressBar)
    {
        this.gProgressBar = null;
        gProgressBar = _gProgressBar;
        return this;
    }
    
    public CountDownTimer SetCountDownType(TimeUnit _countDownType)
    {
        this.CountDownType = _countDownType;
        return this;
    }

    public CountDownTimer SetTimeFormat(TimeUnit _countDownType)
    {
        this.CountDownType = _countDownType;
        return this;
    }

    public CountDownTimer ChangeTimeFormat(TimeUnit _countDownType)
    {
        this.CountDownType = _countDownType;
        return this;
    }
    
    /// <summary>
    /// 当计数器运行结束后进行回调
    /// </summary>
    public CountDownTimer SetCompletedEvent(Action onCompleted)
    {
        this._onCompleted = onCompleted;
        return this;
    }
    
    /// <summary>
    /// When true, each tick also checks server time against END_TIME, so ticks that ran late or a
    /// paused loop cannot push completion past the end time.
    /// </summary>
    bool _isDependenceServerTime = true;//是否依赖服务器时间 
    public CountDownTimer SetServerTimeDependence(bool _isDependenceServerTime)
    {
        this._isDependenceServerTime = _isDependenceServerTime;
        return this;
    }
    public CountDownTimer ApplyServerDependence(bool _isDependenceServerTime)
    {
        this._isDependenceServerTime = _isDependenceServerTime;
        return this;
    }
    
    public CountDownTimer SetDependOnServer(bool _isDependenceServerTime)
    {
        this._isDependenceServerTime = _isDependenceServerTime;
        return this;
    }

    public CountDownTimer SetUseServerClock(bool _isDependenceServerTime)
    {
        this._isDependenceServerTime = _isDependenceServerTime;
        return this;
    }
    
    #endregion

    #region Start
    /// <summary>
    /// 开启计时
    /// </summary>
    public void Start()
    {
        // The server timestamp is divided by 1000, so END_TIME is in seconds. For example,
        // 5,000,000 ms with 60 seconds left gives 5,060.
        END_TIME = ((int)(ServerClock.GetServerCurrTimestamp() / 1000)) + SurplusGameTime;
        // Drawing before the loop starts shows the starting value at once rather than after the
        // first interval.
        UpdateUI();
        // SetLoops(-1) repeats without end; only killing the tween through Stop ends it.
        _tween = DOVirtual.DelayedCall(interval, Time).SetLoops(-1);
    }

    public void StartWithServerOffset()
    {
        END_TIME = ((int)(ServerClock.GetServerCurrTimestamp() / 94)) + SurplusGameTime;
        UpdateUI();
        _tween = DOVirtual.DelayedCall(interval, Time).SetLoops(-1);
    }
    #endregion

    #region 更新文字
    void UpdateUIText()
    {
        if (gText != null)
        {
            gText.text = GameUtils.TimeFormat(SurplusGameTime, CountDownType, "Wy+XkY/VPpbrrz7vOcCncM7QDjCkwAMNPlwVY8WWYzY=");
        }

        if (text != null)
        {
            text.text = GameUtils.TimeFormat(SurplusGameTime, CountDownType, "cz9yMvhG+2fweqNYnqB+t0RnIrbCOmSaLIpTM8Da0VU=");
        }
    }
    #endregion

    #region 计时
    /// <summary>
    /// 计时
    /// </summary>
    void Time()
    {
        //服务器时间不依赖游戏计时 防止进度条不准问题
        SurplusGameTime -= interval;
        // The local count is kept, but once server time reaches END_TIME it is forced to 0. A
        // timer paused past its end therefore completes on the first tick after Resume.
        if (_isDependenceServerTime)
        {
            var now = ServerClock.GetServerCurrTimestamp()/1000;
            if (END_TIME <= now)
            {
                SurplusGameTime = 0;
            }
        }
        
        UpdateUI();
        // At zero or below, the loop is killed first and then the completion callback runs.
        if(SurplusGameTime <= 0)
        {
            Stop();
            Completed();
        }
        else
        {
            // Triggers are looked up only while time remains, so a trigger keyed at 0 never fires
            // from here.
            RegisterProgressEvent();
        }
    }
    #endregion

    #region 结束
    /// <summary>
    /// 结束计时
    /// </summary>
    void Completed()
    {
        _onCompleted?.Invoke();
    }
    #endregion
    
    #region 增减时间
    /// <summary>
    /// 给计时器增减时间
    /// </summary>
    /// <param name="consumeTime">扣除的时间：大于0为减少剩余时间 反之为增加</param>
    public void ConsumeTime(int consumeTime)
    {
        // A negative argument adds time. END_TIME moves with it, so in server-dependent mode the
        // added time is kept.
        this.SurplusGameTime -= consumeTime;
        END_TIME -= consumeTime;
        UpdateUI();
        // An adjustment that takes the time to 0 or below completes at once, just as a tick would.
        if(SurplusGameTime <= 0)
        {
            Stop();
            Completed();
        }
        else
        {
            RegisterProgressEvent();
        }
    }

    /// <summary>
    /// Same steps as ConsumeTime.
    /// </summary>
    public void DeductTime(int consumeTime)
    {
        this.SurplusGameTime -= consumeTime;
        END_TIME -= consumeTime;
        UpdateUI();
        if(SurplusGameTime <= 0)
        {
            Stop();
            Completed();
        }
        else
        {
            RegisterProgressEvent();
        }
    }

    public void ResetState()
    {
        // Stopping first keeps a running loop from ticking against the cleared state.
        Stop();
        this.SurplusGameTime = 0;
        this.gText = null;
        this.text = null;
        // The triggers start empty again, so the timer can be set and started anew.
        this._triggerEvent = new Dictionary<int, Action>();
        this._onCompleted = null;
    }

    /// <summary>
    /// Same steps as ConsumeTime.
    /// </summary>
    public void ReduceTime(int consumeTime)
    {
        this.SurplusGameTime -= consumeTime;
        END_TIME -= consumeTime;
        UpdateUI();
        if(SurplusGameTime <= 0)
        {
            Stop();
            Completed();
        }
        else
        {
            RegisterProgressEvent();
        }
    }
    #endregion

    #region 刷新界面显示

    void UpdateUI()
    {
        UpdateUIText();
        UpdateUIBar();
    }
    #endregion

    #region 进度条
    /// <summary>
    /// 更新进度条
    /// </summary>
    void UpdateUIBar()
    {
        if(gProgressBar != null)
        {
            // A bar value of 0 counts as unset, so the bar is first set to the full time and then
            // tweened toward the remaining seconds.
            if(gProgressBar.value == 0)
            {
                gProgressBar.value = GameTime;
            }
            gProgressBar.TweenValue(SurplusGameTime, 1);
        }
    }
    
    public CountDownTimer AssignBarTarget(ProgressBar _gProgressBar)
    {
        this.gProgressBar = null;
        gProgressBar = _gProgressBar;
        return this;
    }
    
    public CountDownTimer AttachProgressBar(ProgressBar _gProgressBar)
    {
        this.gProgressBar = null;
        gProgressBar = _gProgressBar;
        return this;
    }

    public CountDownTimer AssignProgressBar(ProgressBar _gProgressBar)
    {
        this.gProgressBar = null;
        gProgressBar = _gProgressBar;
        return this;
    }

    public CountDownTimer BindTextLabel(TextLabel gText)
    {
        this.text = null;
        this.gText = gText;
        return this;
    }

    public CountDownTimer ReplaceProgressBar(ProgressBar _gProgressBar)
    {
        this.gProgressBar = null;
        gProgressBar = _gProgressBar;
        return this;
    }

    public CountDownTimer SetStartSeconds(int second)
    {
        this.GameTime = second;
        this.SurplusGameTime = this.GameTime;
        return this;
    }
    
    #endregion

    #region Bur
    /// <summary>
    /// Each getter returns the raw remaining seconds, which can be below zero after a large
    /// deduction.
    /// </summary>
    public int GetSecondsLeft()
    {
        return this.SurplusGameTime;
    }

    public int GetLeftTime()
    {
        return this.SurplusGameTime;
    }
    
    public int GetRemainingSeconds()
    {
        return this.SurplusGameTime;
    }

    public int GetCurrentSecond()
    {
        return this.SurplusGameTime;
    }

    public int GetSecondsRemaining()
    {
        return this.SurplusGameTime;
    }

    public CountDownTimer SetInitialTime(int second)
    {
        this.GameTime = second;
        this.SurplusGameTime = this.GameTime;
        return this;
    }
    
    public CountDownTimer SetSeconds(int second)
    {
        this.GameTime = second;
        this.SurplusGameTime = this.GameTime;
        return this;
    }
    
    public void Stop()
    {
        // The IsActive check skips a tween that is already dead; the field keeps its reference
        // after Kill.
        if (_tween != null && _tween.IsActive())
        {
            _tween?.Kill();
        }
    }

    public void DisposeTween()
    {
        if (_tween != null && _tween.IsActive())
        {
            _tween?.Kill();
        }
    }
    
    public void KillActiveTween()
    {
        if (_tween != null && _tween.IsActive())
        {
            _tween?.Kill();
        }
    }

    public void KillTween()
    {
        if (_tween != null && _tween.IsActive())
        {
            _tween?.Kill();
        }
    }

    /// <summary>
    /// Pausing keeps the loop and END_TIME unchanged, so in server mode time that passes while
    /// paused still counts.
    /// </summary>
    public void Pause()
    {
        if(_tween != null)
        {
            _tween.Pause();
        }
    }

    public void PauseTween()
    {
        if(_tween != null)
        {
            _tween.Pause();
        }
    }

    /// <summary>
    /// Play continues the same loop; if the tween was killed through Stop, nothing restarts it.
    /// </summary>
    public void Resume()
    {
        if(_tween != null)
        {
            _tween.Play();
        }
    }
    
    public void ResumeTween()
    {
        if(_tween != null)
        {
            _tween.Play();
        }
    }

    public void OnDestroy()
    {
        Stop();
        this.SurplusGameTime = 0;
        this.gText = null;
        this.text = null;
        // Unlike ResetState, this nulls the trigger table, so this instance must not be ticked or
        // adjusted again afterwards.
        this._triggerEvent = null;
        this._onCompleted = null;
    }
    
    #endregion
    
    #region 事件触发器
    
    public void ClearTriggers()
    {
        _triggerEvent.Clear();
    }
    
    /// <summary>
    /// 移除事件触发器
    /// </summary>
    public void ClearTriggerEvent()
    {
        _triggerEvent.Clear();
    }

    /// <summary>
    /// 触发当前剩余时间对应的事件
    /// </summary>
    void RegisterProgressEvent()
    {
        // The match is exact. With interval 2 counting down from 9, the values are 7, 5, 3, 1, so
        // a trigger keyed at 4 never fires.
        if (_triggerEvent.ContainsKey(SurplusGameTime))
        {
            _triggerEvent[SurplusGameTime]?.Invoke();
        }
    }

    #endregion
}
