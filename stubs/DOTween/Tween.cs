// Stand-in for the DOTween library: local-move tweens on a Transform, run over scaled game time by the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist in this stub. DOTween's Ease enum has many more, such as InOutSine;
    /// its OutBack uses the same 1.70158 overshoot as the stub.
    /// </summary>
    public enum Ease { Linear, OutQuad, OutBack }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        static Tween() { Engine.Tick += TickAll; }

        readonly Transform target;
        readonly Vector3 end;
        readonly float duration;
        readonly bool onlyX;
        Vector3 start;
        float elapsed;
        internal float delay;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        int completedLoops;

        /// <summary>False once the tween has ended and was killed.</summary>
        public bool active { get; private set; }

        /// <summary>True from the first frame it plays, after its delay.</summary>
        public bool playedOnce { get; private set; }

        /// <summary>Time played in the current loop, without the delay.</summary>
        public float position { get; private set; }

        internal Tween(Transform target, Vector3 end, float duration, bool onlyX)
        {
            this.target = target;
            this.end = end;
            this.duration = duration;
            this.onlyX = onlyX;
            active = true;
            running.Add(this);
        }

        public bool IsComplete() { return completedLoops > 0; }

        public int CompletedLoops() { return completedLoops; }

        static void TickAll()
        {
            foreach (Tween t in running.ToArray()) t.Tick(Time.deltaTime);
            running.RemoveAll(t => !t.active);
        }

        void Tick(float dt)
        {
            if (target == null) { active = false; return; }
            elapsed += dt;
            if (elapsed < delay) return;
            if (!playedOnce)
            {
                playedOnce = true;
                start = target.localPosition;
            }
            position = Math.Min(duration, elapsed - delay);
            float p = duration <= 0f ? 1f : position / duration;
            Vector3 to = onlyX ? new Vector3(end.x, start.y, start.z) : end;
            target.localPosition = start + (to - start) * Curve(p);
            if (p < 1f) return;
            // The stub records at most one completed loop and stops there, while DOTween tweens
            // can repeat through SetLoops.
            completedLoops = 1;
            try
            {
                onComplete?.Invoke();
            }
            catch (Exception e)
            {
                Engine.Report(e);
            }
            active = false;
        }

        float Curve(float p)
        {
            if (ease == Ease.Linear) return p;
            if (ease == Ease.OutQuad) return p * (2f - p);
            const float s = 1.70158f;
            float t = p - 1f;
            return 1f + (s + 1f) * t * t * t + s * t * t;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Transform target, Vector3 end, float duration, bool onlyX) : base(target, end, duration, onlyX) { }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, new Vector3(endValue, 0f, 0f), duration, true);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, endValue, duration, false);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
