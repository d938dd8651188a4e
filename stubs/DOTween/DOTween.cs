// Stand-in for DOTween (DG.Tweening): tweens run in the frame loop, reach their end value after delay + duration, then call OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutCubic, InOutCirc, OutBack }

    public abstract class Tween
    {
        internal float duration;
        internal float delay;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal TweenCallback onUpdate;
        internal bool killed;
        float elapsed;
        Action<float> apply;
        readonly Func<Action<float>> startup;

        internal Tween(float duration, Func<Action<float>> startup)
        {
            this.duration = duration;
            this.startup = startup;
            DOTween.Add(this);
        }

        // Advances the tween; true once it has ended.
        internal bool Step(float dt)
        {
            if (killed) return true;
            elapsed += dt;
            if (elapsed < delay) return false;
            float t = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            Goto(t);
            if (t < 1f) return false;
            killed = true;
            if (onComplete != null) onComplete();
            return true;
        }

        void Goto(float t)
        {
            if (apply == null) apply = startup();
            apply(DOTween.Evaluate(ease, t));
            if (onUpdate != null) onUpdate();
        }

        internal void Kill(bool complete)
        {
            if (killed) return;
            if (complete)
            {
                Goto(1f);
                if (onComplete != null) onComplete();
            }
            killed = true;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Func<Action<float>> startup) : base(duration, startup) { }
    }

    public class Sequence : Tween
    {
        internal Sequence(float duration, Func<Action<float>> startup) : base(duration, startup) { }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        // Runs the tweens every frame.
        class Runner : MonoBehaviour
        {
            void Update()
            {
                float dt = Time.deltaTime;
                foreach (Tween t in tweens.ToArray())
                    if (t.Step(dt)) tweens.Remove(t);
            }
        }

        internal static void Add(Tween t)
        {
            tweens.Add(t);
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float start = getter();
                return t => setter(start + (endValue - start) * t);
            });
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float start = getter().a;
                return t =>
                {
                    Color c = getter();
                    c.a = start + (endValue - start) * t;
                    setter(c);
                };
            });
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
                case Ease.InOutCirc:
                    return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f : (Mathf.Sqrt(1f - Mathf.Pow(-2f * t + 2f, 2f)) + 1f) / 2f;
                case Ease.OutBack:
                    const float s = 1.70158f;
                    float u = t - 1f;
                    return 1f + (s + 1f) * u * u * u + s * u * u;
                default: return t * (2f - t);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { t.Kill(complete); }

        public static float Delay(this Tween t) { return t.delay; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(duration, () =>
            {
                Vector3 start = target.localPosition;
                return t => { if (target) target.localPosition = start + (endValue - start) * t; };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Vector3 start = target.localScale;
                return t => { if (target) target.localScale = start + (endValue - start) * t; };
            });
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Quaternion start = target.rotation;
                return t => { if (target) target.rotation = Nlerp(start, endValue, t); };
            });
        }

        // Blends the rotations component-wise along the shorter way and renormalises.
        static Quaternion Nlerp(Quaternion a, Quaternion b, float t)
        {
            float s = Quaternion.Dot(a, b) < 0f ? -1f : 1f;
            return Quaternion.Normalize(new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t,
                a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t));
        }

        // Shakes the scale around its start, fading out, and ends where it began.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return new Tweener(duration, () =>
            {
                Vector3 start = target.localScale;
                return t =>
                {
                    if (target) target.localScale = start + punch * (Mathf.Sin(t * vibrato * Mathf.PI) * (1f - t));
                };
            }).SetEase(Ease.Linear);
        }

        // Moves to endValue in numJumps arcs of jumpPower height.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return new Sequence(duration, () =>
            {
                Vector3 start = target.position;
                int jumps = Mathf.Max(numJumps, 1);
                return t =>
                {
                    if (!target) return;
                    float p = t * jumps - Mathf.Floor(t * jumps);
                    if (t >= 1f) p = 0f;
                    Vector3 pos = start + (endValue - start) * t;
                    pos.y += jumpPower * 4f * p * (1f - p);
                    target.position = pos;
                };
            });
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float start = target.color.a;
                return t =>
                {
                    if (!target) return;
                    Color c = target.color;
                    c.a = start + (endValue - start) * t;
                    target.color = c;
                };
            });
        }
    }
}
