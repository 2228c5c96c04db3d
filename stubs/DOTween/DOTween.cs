// Stand-in for DOTween (DG.Tweening): a small tween library, written from its callers, that
// really tweens. Tweens advance with the engine's frames in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only two eases exist here, where DOTween has many more; OutQuad is the default in both.
    /// </summary>
    public enum Ease { OutQuad, Linear }

    public delegate void TweenCallback();
    public delegate void DOSetter<T>(T pNewValue);

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Action<float> apply;
        internal Ease ease = Ease.OutQuad;
        internal bool started;
        TweenCallback onStart, onComplete;

        public Tweener OnStart(TweenCallback action) { onStart = action; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener SetEase(Ease e) { ease = e; return this; }

        internal void Begin()
        {
            started = true;
            onStart?.Invoke();
        }

        // Moves on by dt; at the end, sets the end value and runs OnComplete. True when done.
        internal bool Advance(float dt)
        {
            if (!started) Begin();
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
            apply(ease == Ease.Linear ? t : t * (2 - t));
            if (t < 1) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static DOTweenComponent driver;

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            Add(null, duration, t => setter(startValue + (endValue - startValue) * t));

        public static void Clear() => tweens.Clear();

        /// <summary>
        /// This returns nothing, where DOTween's CompleteAll returns the number of tweens it
        /// completed.
        /// </summary>
        public static void CompleteAll()
        {
            foreach (Tweener t in tweens.ToArray())
            {
                tweens.Remove(t);
                t.Advance(float.MaxValue);
            }
        }

        internal static Tweener Add(UnityEngine.Object target, float duration, Action<float> apply)
        {
            if (driver == null) driver = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            var tween = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        // A tween whose target is destroyed is killed, as DOTween's safe mode does.
        internal static void Step(float dt)
        {
            foreach (Tweener t in tweens.ToArray())
                if (tweens.Contains(t) && ((object)t.target != null && t.target == null || t.Advance(dt))) tweens.Remove(t);
        }
    }

    // The library's own behaviour, which advances every tween each frame.
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() => DOTween.Step(Time.deltaTime);
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float t) => a + (b - a) * t;

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            // The start value is read when the tween is made here, whereas DOTween reads it when
            // the tween starts, on a later frame.
            float from = target.localPosition.y;
            return DOTween.Add(target, duration, t =>
                target.localPosition = new Vector3(target.localPosition.x, Lerp(from, endValue, t), target.localPosition.z));
        }

        // The short way round on each axis.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localRotation.eulerAngles;
            float Delta(float a, float b) => ((b - a) % 360 + 540) % 360 - 180;
            Vector3 by = new Vector3(Delta(from.x, endValue.x), Delta(from.y, endValue.y), Delta(from.z, endValue.z));
            return DOTween.Add(target, duration, t =>
                target.localRotation = Quaternion.Euler(from.x + by.x * t, from.y + by.y * t, from.z + by.z * t));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return DOTween.Add(target, duration, t => target.localScale = from + (endValue - from) * t);
        }

        // Image and Text: the alpha of the colour.
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return DOTween.Add(target, duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, Lerp(from, endValue, t)));
        }
    }
}
