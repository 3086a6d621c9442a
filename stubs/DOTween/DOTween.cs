// Stand-in for DOTween (DG.Tweening): the tweens the game starts, run over frames on the engine
// stand-in's clock by a hidden updater object, with their ease, loops and completion callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, OutCirc }
    public enum LoopType { Restart, Yoyo, Incremental }

    public class Tween
    {
        internal object target;
        internal float duration, start = Time.time;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale, killed;
        internal TweenCallback onComplete;
        internal Action<float> apply;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        // Runs on the engine's clock, ending on the same frame as an Invoke of the same length.
        internal void Step(float now)
        {
            float end = start + duration;
            float t = duration <= 0 || now >= end ? 1 : (now - start) / duration;
            // Only Yoyo reverses direction here; Incremental plays like Restart, whereas DOTween's
            // Incremental adds the whole change again on each loop.
            bool backwards = loopType == LoopType.Yoyo && loopsDone % 2 == 1;
            apply(Evaluate(ease, backwards ? 1 - t : t));
            if (t < 1) return;
            loopsDone++;
            if (loops < 0 || loopsDone < loops) { start = end; return; }
            killed = true;
            onComplete?.Invoke();
        }

        public bool IsPlaying() { return !killed; }
        public void Kill(bool complete = false)
        {
            if (killed) return;
            killed = true;
            if (complete) { apply(1); onComplete?.Invoke(); }
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.ignoreTimeScale = isIndependentUpdate; t.start = isIndependentUpdate ? Time.unscaledTime : Time.time; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored here; in DOTween it rounds the tweened values to whole
        /// numbers.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.localPosition.x;
            return Start(target, duration, k => { Vector3 p = target.localPosition; p.x = from + (endValue - from) * k; target.localPosition = p; });
        }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.localPosition.y;
            return Start(target, duration, k => { Vector3 p = target.localPosition; p.y = from + (endValue - from) * k; target.localPosition = p; });
        }
        /// <summary>
        /// The randomness and snapping arguments are ignored: the stub moves along strength on a
        /// sine that fades over the duration, whereas DOTween shakes toward random directions.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 origin = target.localPosition;
            return Start(target, duration, k =>
            {
                float amount = k >= 1 ? 0 : (fadeOut ? 1 - k : 1) * (float)Math.Sin(k * vibrato * Math.PI * 2);
                target.localPosition = origin + strength * amount;
            }).SetEase(Ease.Linear);
        }
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return Start(target, duration, k => { Color c = target.color; c.a = from + (endValue - from) * k; target.color = c; });
        }
        public static int DOKill(this Component target, bool complete = false) { return TweenUpdater.KillTarget(target, complete); }

        static Tweener Start(object target, float duration, Action<float> apply)
        {
            Tweener t = new Tweener { target = target, duration = duration, apply = apply };
            TweenUpdater.Add(t);
            return t;
        }
    }

    /// <summary>Runs the live tweens each frame.</summary>
    public class TweenUpdater : MonoBehaviour
    {
        static TweenUpdater instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenUpdater>();
            }
            instance.tweens.Add(t);
        }

        internal static int KillTarget(object target, bool complete)
        {
            if (instance == null) return 0;
            int n = 0;
            foreach (Tween t in instance.tweens.ToArray())
                if (t.target == target && !t.killed) { t.Kill(complete); n++; }
            return n;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.killed && (!(t.target is Component c) || c != null)) t.Step(t.ignoreTimeScale ? Time.unscaledTime : Time.time);
                if (t.killed || t.target is Component d && d == null) tweens.Remove(t);
            }
        }
    }
}
