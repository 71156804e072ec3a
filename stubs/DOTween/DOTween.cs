// Stand-in for the DOTween library's DG.Tweening (not the real library): tweens advance with UnityEngine.EngineLoop.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease { Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic }
    public enum LoopType { Restart, Yoyo }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public interface IDOTweenInit { IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity); }

    public class Tween
    {
        public TweenCallback onComplete, onUpdate, onKill;
        internal TweenCallback onStepComplete;
        public object id;
        public bool active { get; internal set; } = true;
        internal float duration, delay, elapsed;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease ease = DOTween.defaultEaseType;
        internal bool playing = true, autoKill = true, isIndependentUpdate, complete, started;

        internal Tween(float duration) { this.duration = duration; DOTween.Add(this); }

        internal virtual void Begin() { }
        internal virtual void Apply(float easedTime) { }

        internal void Advance(float dt)
        {
            if (!active || !playing || complete) return;
            if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
            if (!started) { started = true; Begin(); }
            elapsed += dt;
            while (active && !complete && elapsed >= duration - 1e-4f)
            {
                elapsed = duration > 0 ? Math.Max(0f, elapsed - duration) : 0;
                completedLoops++;
                bool last = loops >= 0 && completedLoops >= loops;
                Apply(loopType == LoopType.Yoyo && completedLoops % 2 == 1 ? 1f : loopType == LoopType.Yoyo ? 0f : 1f);
                onUpdate?.Invoke();
                onStepComplete?.Invoke();
                if (last) { Finish(); return; }
                if (duration <= 0) return;
            }
            if (!active || complete) return;
            float t = duration > 0 ? elapsed / duration : 1f;
            if (loopType == LoopType.Yoyo && completedLoops % 2 == 1) t = 1f - t;
            Apply(DOTween.Evaluate(ease, t));
            onUpdate?.Invoke();
        }

        internal void Finish()
        {
            complete = true;
            onComplete?.Invoke();
            if (autoKill) DoKill();
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            onKill?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        readonly Action start;
        readonly Action<float> apply;
        internal Tweener(float duration, Action start, Action<float> apply) : base(duration) { this.start = start; this.apply = apply; }
        internal override void Begin() => start?.Invoke();
        internal override void Apply(float easedTime) => apply?.Invoke(easedTime);
    }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static float defaultEaseOvershootOrAmplitude = 1.70158f;
        public static float defaultEasePeriod;
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween() { EngineLoop.Tickers += Update; }

        sealed class Init_ : IDOTweenInit { public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity) => this; }
        public static IDOTweenInit Init() => new Init_();
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }

        internal static void Add(Tween t) => tweens.Add(t);

        static void Update(float dt)
        {
            foreach (var t in tweens.ToList()) t.Advance(dt);
            tweens.RemoveAll(t => !t.active);
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            var hit = tweens.Where(t => t.active && Equals(t.id, targetOrId)).ToList();
            foreach (var t in hit) t.Kill(complete);
            return hit.Count;
        }

        public static int KillAll(bool complete = false)
        {
            var all = tweens.Where(t => t.active).ToList();
            foreach (var t in all) t.Kill(complete);
            return all.Count;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float s = 0;
            return new Tweener(duration, () => s = getter(), t => setter(s + (endValue - s) * t));
        }

        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
        {
            double s = 0;
            return new Tweener(duration, () => s = getter(), t => setter(s + (endValue - s) * t));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Vector2 s = default;
            return new Tweener(duration, () => s = getter(), t => setter(s + (endValue - s) * t));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 s = default;
            return new Tweener(duration, () => s = getter(), t => setter(s + (endValue - s) * t));
        }

        internal static float Evaluate(Ease ease, float t)
        {
            const float h = (float)Math.PI / 2;
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * h);
                case Ease.OutSine: return (float)Math.Sin(t * h);
                case Ease.InOutSine: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                default: return t;
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
            => new Tween(delay) { onStepComplete = callback, isIndependentUpdate = ignoreTimeScale };

        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float v = from;
            var tw = DOTween.To(() => v, x => v = x, to, duration);
            tw.onUpdate = () => onVirtualUpdate(v);
            return tw;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Complete();
            t.DoKill();
        }
        public static void Complete(this Tween t)
        {
            if (t == null || !t.active || t.complete) return;
            if (!t.started) { t.started = true; t.Begin(); }
            t.Apply(1f);
            t.onUpdate?.Invoke();
            t.onStepComplete?.Invoke();
            t.Finish();
        }
        public static T Play<T>(this T t) where T : Tween { if (t != null) t.playing = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { if (t != null) t.playing = false; return t; }
        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing && !t.complete;
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }
}
