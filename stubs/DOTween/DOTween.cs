// Stand-in for the DOTween tweening library (DG.Tweening): the tween list, Tweener and Ease; tweens advance once per frame in scaled time.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Easing curves. A tween with no SetEase uses OutQuad.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutBack
    }

    /// <summary>
    /// One running tween. The start value is read when the tween starts (after its delay);
    /// at the end the value is set to the end value, the tween is removed and OnComplete called.
    /// </summary>
    public class Tweener
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool started;
        internal bool paused;
        internal bool killed;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal bool TargetGone()
        {
            // Unity's fake null: a destroyed object compares equal to null.
            UnityEngine.Object o = target as UnityEngine.Object;
            return o == null;
        }

        internal void Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay)
                return;

            if (!started)
            {
                started = true;
                begin();
            }

            float p = duration > 0f ? Math.Min(1f, (elapsed - delay) / duration) : 1f;
            apply(Evaluate(ease, p));

            if (p >= 1f)
            {
                killed = true;
                if (onComplete != null)
                    onComplete();
            }
        }

        internal static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return p;
                case Ease.OutBack:
                    const float s = 1.70158f;
                    float q = p - 1f;
                    return q * q * ((s + 1f) * q + s) + 1f;
                default:
                    return p * (2f - p);
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        /// <summary>
        /// Kills every tween without completing it (no OnComplete).
        /// </summary>
        public static void KillAll()
        {
            foreach (Tweener t in tweens)
                t.killed = true;
            tweens.Clear();
        }

        /// <summary>
        /// Called by the engine loop once per frame with the scaled frame time. Tweens made
        /// during this step (in an OnComplete) first move in the next one.
        /// </summary>
        internal static void Step(float dt)
        {
            Tweener[] current = tweens.ToArray();
            foreach (Tweener t in current)
            {
                if (t.killed)
                    continue;
                if (t.TargetGone())
                {
                    t.killed = true;
                    continue;
                }
                if (!t.paused)
                    t.Advance(dt);
            }
            tweens.RemoveAll(t => t.killed);
        }

        internal static Tweener Add(object target, float duration, Action begin, Action<float> apply)
        {
            Tweener t = new Tweener();
            t.target = target;
            t.duration = duration;
            t.begin = begin;
            t.apply = apply;
            tweens.Add(t);
            return t;
        }

        /// <summary>
        /// Kills the running tweens whose target is the given object, without completing them.
        /// </summary>
        internal static int Kill(object target)
        {
            List<Tweener> running = RunningOn(target);
            foreach (Tweener t in running)
                t.killed = true;
            return running.Count;
        }

        /// <summary>
        /// Flips the pause state of the running tweens whose target is the given object.
        /// </summary>
        internal static int TogglePause(object target)
        {
            List<Tweener> running = RunningOn(target);
            foreach (Tweener t in running)
                t.paused = !t.paused;
            return running.Count;
        }

        static List<Tweener> RunningOn(object target)
        {
            return tweens.FindAll(t => !t.killed && ReferenceEquals(t.target, target));
        }
    }
}
