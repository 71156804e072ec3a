// Stand-in for the UI toolkit's timers, tweens, controllers and transitions (FairyGUI-style Timers, GTweener, Controller, Transition; not the real toolkit).
using System;
using System.Collections.Generic;
using UnityEngine;

// Runs toolkit work once per engine frame (EngineLoop.Tickers); a job returning false is dropped.
static class ToolkitTicker
{
    static readonly List<Func<float, bool>> jobs = new List<Func<float, bool>>();
    static bool hooked;
    public static void Add(Func<float, bool> job)
    {
        if (!hooked) { hooked = true; EngineLoop.Tickers += Tick; }
        jobs.Add(job);
    }
    static void Tick(float dt)
    {
        foreach (var job in jobs.ToArray())
            if (!job(dt)) jobs.Remove(job);
    }
}

public class GlobalTimers
{
    class Entry { public float interval, elapsed; public int repeat; public object param; public bool removed; }
    public static readonly GlobalTimers Instance = new GlobalTimers();
    readonly Dictionary<ObjectCallback, Entry> entries = new Dictionary<ObjectCallback, Entry>();

    // repeat 0 repeats forever.
    public void Add(float interval, int repeat, ObjectCallback callback, object callbackParam = null)
    {
        if (callback == null) return;
        if (entries.TryGetValue(callback, out var old)) { old.interval = interval; old.repeat = repeat; old.param = callbackParam; old.elapsed = 0; return; }
        var e = new Entry { interval = interval, repeat = repeat, param = callbackParam };
        entries[callback] = e;
        ToolkitTicker.Add(dt =>
        {
            if (e.removed) return false;
            e.elapsed += dt;
            if (e.elapsed + 1e-4f < e.interval) return true;
            e.elapsed = 0;
            bool last = e.repeat > 0 && --e.repeat == 0;
            if (last) Remove(callback);
            callback(e.param);
            return !last && !e.removed;
        });
    }

    public bool Exists(ObjectCallback callback) => callback != null && entries.ContainsKey(callback);

    public void Remove(ObjectCallback callback)
    {
        if (callback != null && entries.TryGetValue(callback, out var e)) { e.removed = true; entries.Remove(callback); }
    }
}

public enum EaseType { Linear, SineIn, SineOut, SineInOut, QuadIn, QuadOut, QuadInOut }

public interface ITweener
{
    void Kill(bool complete = false);
}

public class TweenHandle : ITweener
{
    public object target { get; private set; }
    public float duration { get; private set; }
    public float delay { get; private set; }
    public EaseType easeType { get; private set; } = EaseType.QuadOut;
    public bool completed { get; private set; }
    float elapsed;
    bool killed;
    Action<float> apply;
    CompleteCallback onComplete;
    TweenCallback2 onComplete1;

    internal static TweenHandle Start(object target, float duration, Action<float> apply)
    {
        var tw = new TweenHandle { target = target, duration = duration, apply = apply };
        ToolkitTicker.Add(tw.Step);
        return tw;
    }

    public TweenHandle SetDelay(float value) { delay = value; return this; }
    public TweenHandle SetEase(EaseType value) { easeType = value; return this; }
    public TweenHandle OnComplete(CompleteCallback callback) { onComplete = callback; return this; }
    public TweenHandle OnComplete(TweenCallback2 callback) { onComplete1 = callback; return this; }

    public void Kill(bool complete = false)
    {
        if (killed || completed) return;
        if (complete) Finish(); else killed = true;
    }

    bool Step(float dt)
    {
        if (killed || completed) return false;
        if (target is ListItemBase o && o.isDisposed) { killed = true; return false; }
        elapsed += dt;
        if (elapsed < delay) return true;
        if (duration <= 0 || elapsed - delay >= duration) { Finish(); return false; }
        apply((elapsed - delay) / duration);
        return true;
    }

    void Finish()
    {
        completed = true;
        apply(1f);
        onComplete?.Invoke();
        onComplete1?.Invoke(this);
    }
}

public class UiController
{
    public string name;
    public UiComponent parent { get; internal set; }
    public readonly List<string> pageNames = new List<string>();
    int _selected;
    EventListener _onChanged;

    public UiController(string name, int pages)
    {
        this.name = name;
        for (int i = 0; i < pages; i++) pageNames.Add(i.ToString());
    }

    public EventListener onChanged => _onChanged ??= new EventListener(this, "onChanged");
    public int pageCount => pageNames.Count;

    public int selectedIndex
    {
        get => _selected;
        set
        {
            if (value == _selected) return;
            if (value < -1 || value >= pageNames.Count) throw new ArgumentOutOfRangeException(nameof(value), $"controller '{name}' of '{parent?.name}' has {pageNames.Count} pages, not {value}");
            _selected = value;
            _onChanged?.Call();
        }
    }

    public string selectedPage
    {
        get => _selected >= 0 && _selected < pageNames.Count ? pageNames[_selected] : null;
        set { int i = pageNames.IndexOf(value); if (i >= 0) selectedIndex = i; }
    }
}

public class UiTransition
{
    public string name;
    public UiComponent owner { get; internal set; }
    public float duration;
    public float timeScale = 1f;
    public bool playing { get; private set; }
    int run;
    ActionCallback pending;

    public UiTransition(string name, float duration) { this.name = name; this.duration = duration; }

    public void Play() => Play(1, 0f, null);
    public void Play(ActionCallback onComplete) => Play(1, 0f, onComplete);

    // times -1 loops until Stop.
    public void Play(int times, float delay, ActionCallback onComplete = null)
    {
        int id = ++run;
        playing = true;
        pending = onComplete;
        float elapsed = 0;
        ToolkitTicker.Add(dt =>
        {
            if (id != run) return false;
            if (owner != null && owner.isDisposed) { Stop(false); return false; }
            elapsed += dt * timeScale;
            if (elapsed + 1e-4f < delay + duration) return true;
            if (times < 0 || --times > 0) { elapsed = delay; return true; }
            playing = false;
            run++;
            pending = null;
            onComplete?.Invoke();
            return false;
        });
    }

    public void Stop(bool setToComplete = true, bool processCallback = false)
    {
        if (!playing) return;
        run++;
        playing = false;
        var cb = pending;
        pending = null;
        if (processCallback) cb?.Invoke();
    }
}
