// Working replacement for DOTween (DG.Tweening), with only what the game calls: tweens and sequences that change values
// over the frames, linearly, held and advanced by a hidden DontDestroyOnLoad updater object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType
    {
        Yoyo
    }

    public class Tween
    {
        internal float duration;
        internal bool unscaled;
        internal Func<Action<float>> begin;
        Action<float> apply;
        Action onComplete;
        float elapsed;
        int loops = 1;
        bool yoyo;

        // beginは最初に動く時に始めの値を取り、進み具合(0～1)を当てる関数を返す
        internal Tween(float duration, Func<Action<float>> begin)
        {
            this.duration = duration;
            this.begin = begin;
            DOTweenUpdater.Add(this);
        }

        public Tween SetLoops(int loops, LoopType loopType)
        {
            // In DOTween a loops value of -1 means endless looping; here it makes the total time
            // negative, so the tween sets its end value and completes on its first frame.
            this.loops = loops;
            yoyo = loopType == LoopType.Yoyo;
            return this;
        }

        public Tween SetUpdate(bool isIndependentUpdate)
        {
            unscaled = isIndependentUpdate;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        // 終わったらtrue
        internal bool Advance(float deltaTime)
        {
            apply ??= begin();
            float total = duration * loops;
            elapsed = Math.Min(elapsed + deltaTime, total);
            int loop = elapsed < total ? (int)(elapsed / duration) : loops - 1;
            float t = duration > 0f ? elapsed / duration - loop : 1f;
            // Progress is applied as it is, a linear ease, while DOTween eases with OutQuad by
            // default.
            apply(yoyo && loop % 2 == 1 ? 1f - t : t);
            if (elapsed < total) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public class Sequence : Tween
    {
        List<(float at, Action callback)> callbacks = new List<(float, Action)>();

        internal Sequence() : base(0f, null)
        {
            begin = () => t =>
            {
                while (callbacks.Count > 0 && callbacks[0].at <= t * duration)
                {
                    Action callback = callbacks[0].callback;
                    callbacks.RemoveAt(0);
                    callback();
                }
            };
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(Action callback)
        {
            callbacks.Add((duration, callback));
            return this;
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static Tween ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration) =>
            To(() => getter().a, a =>
            {
                Color color = getter();
                color.a = a;
                setter(color);
            }, endValue, duration);

        internal static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration) =>
            new Tween(duration, () =>
            {
                float from = getter();
                return t => setter(from + (endValue - from) * t);
            });
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) =>
            Move(() => target.position, position => target.position = position, endValue, duration);

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            Move(() => target.localPosition, position => target.localPosition = position, endValue, duration);

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration) =>
            DOTween.To(() => target.localPosition.x, x => target.localPosition.x = x, endValue, duration);

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration) =>
            DOTween.To(() => target.localPosition.y, y => target.localPosition.y = y, endValue, duration);

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.To(() => target.alpha, alpha => target.alpha = alpha, endValue, duration);

        static Tween Move(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
            new Tween(duration, () =>
            {
                Vector3 from = getter();
                return t => setter(new Vector3(from.x + (endValue.x - from.x) * t, from.y + (endValue.y - from.y) * t, from.z + (endValue.z - from.z) * t));
            });
    }

    class DOTweenUpdater : MonoBehaviour
    {
        static DOTweenUpdater updater;
        List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (!updater)
            {
                GameObject UpdaterObj = new GameObject("[DOTween]");
                DontDestroyOnLoad(UpdaterObj);
                updater = UpdaterObj.AddComponent<DOTweenUpdater>();
            }
            updater.tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.Advance(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) tweens.Remove(tween);
            }
        }
    }
}
