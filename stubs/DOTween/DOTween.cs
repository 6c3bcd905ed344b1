// Replacement for the DOTween tween library (namespace DG.Tweening): tweens that move their targets
// linearly frame by frame in scaled time, sequences, loops, OnComplete and DOKill, updated once a frame
// by a hidden object that the library makes on first use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal int loops = 1;
        internal LoopType loopType;

        internal abstract bool Alive { get; }

        /// <summary>Moves on by dt; returns the time left over once it has completed, else -1.</summary>
        internal abstract float Run(float dt);
    }

    public class Tweener : Tween
    {
        internal readonly Component target;
        readonly float duration;
        readonly Func<Action<float>> start;
        Action<float> apply;
        float elapsed;
        int loop;

        /// <summary>start reads the target's value when the tween starts and returns the setter for a
        /// progress from 0 to 1.</summary>
        internal Tweener(Component target, float duration, Func<Action<float>> start)
        {
            this.target = target;
            this.duration = duration;
            this.start = start;
            DOTween.Add(this);
        }

        internal override bool Alive => target;

        internal override float Run(float dt)
        {
            apply ??= start();
            elapsed += dt;
            while (elapsed >= duration)
            {
                elapsed -= duration;
                apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 0 : 1);
                if (++loop == loops)
                {
                    onComplete?.Invoke();
                    return elapsed;
                }
            }
            float k = elapsed / duration;
            apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - k : k);
            return -1;
        }
    }

    /// <summary>Plays what was appended one after another.</summary>
    public class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();

        internal override bool Alive => tweens.All(t => t.Alive);

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            tweens.Add(t);
            return this;
        }

        internal override float Run(float dt)
        {
            while (tweens.Count > 0)
            {
                dt = tweens[0].Run(dt);
                if (dt < 0)
                {
                    return -1;
                }
                tweens.RemoveAt(0);
            }
            onComplete?.Invoke();
            return dt;
        }
    }

    public class DOTween : MonoBehaviour
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTween updater;

        internal static void Add(Tween t)
        {
            if (!updater)
            {
                updater = new GameObject("[DOTween]").AddComponent<DOTween>();
            }
            tweens.Add(t);
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        /// <summary>A tween whose target is destroyed stops silently.</summary>
        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (tweens.Contains(t) && (!t.Alive || t.Run(Time.deltaTime) >= 0))
                {
                    tweens.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(Component target, float duration, Func<float> get, Action<float> set, float end) =>
            new Tweener(target, duration, () =>
            {
                float from = get();
                return k => set(from + (end - from) * k);
            });

        public static Tweener DOFade(this Graphic g, float endValue, float duration) =>
            To(g, duration, () => g.color.a, a => g.color.a = a, endValue);

        public static Tweener DOFade(this CanvasGroup cg, float endValue, float duration) =>
            To(cg, duration, () => cg.alpha, a => cg.alpha = a, endValue);

        public static Tweener DOColor(this Graphic g, Color endValue, float duration) =>
            new Tweener(g, duration, () =>
            {
                Color c = g.color;
                return k => g.color = new Color(c.r + (endValue.r - c.r) * k, c.g + (endValue.g - c.g) * k,
                    c.b + (endValue.b - c.b) * k, c.a + (endValue.a - c.a) * k);
            });

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) =>
            To(t, duration, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) =>
            To(t, duration, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            To(t, duration, () => t.localScale.y, y => t.localScale = new Vector3(t.localScale.x, y, t.localScale.z), endValue);

        /// <summary>Stops every tween on that target without completing it.</summary>
        public static void DOKill(this Component target) =>
            DOTween.tweens.RemoveAll(t => t is Tweener w && ReferenceEquals(w.target, target));
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>OnComplete runs once, after the last loop.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>Loops of -1 repeat for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }
}
