// Stands in for DOTween (DG.Tweening): Tween, Tweener, Sequence, DOTween.To/Sequence, Ease, RotateMode,
// the settings/control extensions src calls, and DOTween's hidden "[DOTween]" runner that advances
// every tween by Time.deltaTime on the engine stand-in's simulated clock.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, InOutBack }

    public enum RotateMode { LocalAxisAdd }

    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal float duration;
        internal int loops = 1;
        internal Ease easeType = Ease.OutQuad;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool started;
        internal float elapsed;
        internal int completedLoops;

        // True once the object the tween drives has been destroyed.
        internal abstract bool TargetGone { get; }
        internal abstract void Goto(float time);

        // Advances by dt; loops restart from the start value; the last loop ends exactly on the end value.
        internal void Update(float dt)
        {
            if (!isPlaying) return;
            if (TargetGone) { this.Kill(); return; }
            elapsed += dt;
            while (duration > 0 && elapsed >= duration && (loops < 0 || completedLoops < loops - 1))
            {
                elapsed -= duration;
                completedLoops++;
            }
            if (loops >= 0 && completedLoops >= loops - 1 && elapsed >= duration)
            {
                Goto(duration);
                this.Kill();
                if (onComplete != null) onComplete();
                return;
            }
            Goto(elapsed);
        }
    }

    public class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly bool hasTarget;
        readonly Func<Action<float>> startup;
        Action<float> apply;

        // startup reads the start value when the tween first runs and gives the setter for an eased 0..1 value.
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            hasTarget = !ReferenceEquals(target, null);
            this.duration = duration;
            this.startup = startup;
            DOTween.Add(this);
        }

        internal override bool TargetGone => hasTarget && target == null;

        internal override void Goto(float time)
        {
            if (!started) { started = true; apply = startup(); }
            apply(duration > 0 ? DOTween.Evaluate(easeType, Mathf.Clamp01(time / duration)) : 1f);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal Sequence()
        {
            easeType = Ease.Linear;
            DOTween.Add(this);
        }

        internal void Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.duration;
        }

        internal override bool TargetGone => items.Exists(i => i.Value.TargetGone);

        // Tweens after the time are rewound (last first), the ones reached are set to their own time.
        internal override void Goto(float time)
        {
            started = true;
            for (int i = items.Count - 1; i >= 0; i--)
                if (items[i].Key > time && items[i].Value.started) items[i].Value.Goto(0);
            foreach (var i in items)
                if (i.Key <= time) i.Value.Goto(Mathf.Min(time - i.Key, i.Value.duration));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                float from = getter();
                return e => setter(from + (endValue - from) * e);
            });
        }

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
                if (t.active) t.Update(dt);
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutBack:
                    const float s = 1.70158f * 1.525f;
                    t *= 2;
                    if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
                    t -= 2;
                    return 0.5f * (t * t * ((s + 1) * t + s) + 2);
                default: return -t * (t - 2);
            }
        }
    }

    public static class TweenExtensions
    {
        // complete=true jumps to the end value (and calls onComplete) before killing.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            t.active = false;
            DOTween.tweens.Remove(t);
            if (complete)
            {
                t.Goto(t.duration);
                if (t.onComplete != null) t.onComplete();
            }
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null) t.isPlaying = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null) t.isPlaying = true;
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        // -1 loops forever; like DOTween, has no effect once the tween has started.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (!t.started) t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Append(t);
            return s;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // The hidden runner: advances every tween each frame; when destroyed (scene reset) drops them all.
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }

        void OnDestroy()
        {
            DOTween.tweens.Clear();
        }
    }
}
