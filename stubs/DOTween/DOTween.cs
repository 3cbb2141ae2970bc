// Stand-in for DOTween (DG.Tweening), only the calls the game makes: a tween moves its value over
// scaled time after its delay (linear for every ease), From() runs from the given value to the
// current one, loops (Yoyo, -1 for forever) repeat it, OnComplete runs when it ends, Complete
// jumps to the end and Kill stops it. The engine's frames tick it; a tween whose target is
// destroyed is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InBack, OutBack, OutQuart }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, waited, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool started;
        internal TweenCallback onComplete;

        internal abstract void Begin();
        internal abstract void Apply(float t);

        internal bool Dead
        {
            get { return target is UnityEngine.Object o && o == null; }
        }

        /// <summary>Advances the tween; true once it has ended.</summary>
        internal bool Tick(float dt)
        {
            if (!started)
            {
                waited += dt;
                if (waited + 1e-6f < delay) return false;
                dt = waited - delay;
                started = true;
                Begin();
            }
            elapsed += dt;
            if (loops > 0 && elapsed + 1e-6f >= duration * loops)
            {
                End();
                return true;
            }
            Apply(Position(elapsed));
            return false;
        }

        float Position(float time)
        {
            if (duration <= 0) return 1;
            int loop = (int) (time / duration);
            float t = (time - loop * duration) / duration;
            return loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - t : t;
        }

        internal void End()
        {
            if (!started)
            {
                started = true;
                Begin();
            }
            Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;
        internal Action from;

        internal override void Begin() { begin?.Invoke(); }
        internal override void Apply(float t) { apply(t); }
    }

    public sealed class Sequence : Tween
    {
        internal override void Begin() { }
        internal override void Apply(float t) { }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();

        static DOTween()
        {
            Engine.Ticked += Tick;
        }

        static void Tick(float dt)
        {
            foreach (var t in running.ToArray())
            {
                if (!running.Contains(t)) continue;
                if (t.Dead || t.Tick(dt)) running.Remove(t);
            }
        }

        /// <summary>Ends every tween of that target at its end value; infinite loops are left running.</summary>
        public static int Complete(object targetOrId, bool withCallbacks = false)
        {
            var done = running.Where(t => Equals(t.target, targetOrId) && t.loops > 0).ToArray();
            foreach (var t in done)
            {
                running.Remove(t);
                t.End();
            }
            return done.Length;
        }

        public static void KillAll() { running.Clear(); }

        /// <summary>Stops every tween of that target where it is.</summary>
        internal static int Kill(object targetOrId)
        {
            return running.RemoveAll(t => Equals(t.target, targetOrId));
        }

        internal static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            var tw = new Tweener { target = target, duration = duration };
            T start = default(T), to = end;
            bool isFrom = false;
            tw.begin = () =>
            {
                if (!isFrom) start = get();
            };
            tw.apply = t => set(lerp(start, to, t));
            tw.from = () =>
            {
                isFrom = true;
                start = end;
                to = get();
                set(start);
            };
            running.Add(tw);
            return tw;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Tweener From(this Tweener t)
        {
            t.from();
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return Vector3.LerpUnclamped(a, b, t); }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.To(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Lerp);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Lerp);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => target.position, v => target.position = v, endValue, duration, Lerp);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => target.position.y,
                v => target.position = new Vector3(target.position.x, v, target.position.z), endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        /// <summary>Shakes around the position it starts from, less and less, and ends there.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration,
                (start, end, t) => t >= 1 ? start : start + UnityEngine.Random.insideUnitSphere * strength * (1 - t));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a),
                endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
        {
            return DOTween.To(target, () => target.GetColor(property), c => target.SetColor(property, c), endValue, duration, Color.Lerp);
        }

        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target); }

        public static int DOKill(this Component target) { return DOTween.Kill(target); }

        public static int DOComplete(this Material target, bool withCallbacks = false) { return DOTween.Complete(target); }
    }
}
