// A small working replacement for the tween library, not the library itself: the Transform tweens
// that the scripts start, moved once a frame by the engine stand-in's loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        static Tween()
        {
            Scene.LateFrame += () =>
            {
                // The newest first, so that of several tweens on one value the oldest, which
                // ends first, sets it last.
                foreach (var t in running.ToArray().Reverse()) t.Step();
                running.RemoveAll(t => t.done);
            };
        }

        readonly Transform target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 end;
        readonly float duration;
        readonly bool snapping;
        Vector3 start;
        float elapsed;
        bool begun, done;
        TweenCallback onComplete;

        internal Tween(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snapping)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.end = end;
            this.duration = duration;
            this.snapping = snapping;
            running.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        void Step()
        {
            if (!target) { done = true; return; }
            if (!begun) { start = get(); begun = true; }
            elapsed += Time.deltaTime;
            float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            var v = Vector3.Lerp(start, end, t);
            if (snapping) v = new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));
            // A tween with nothing to move writes nothing, so it does not hold the value against
            // another tween.
            if (start.x != end.x || start.y != end.y || start.z != end.z) set(t >= 1 ? end : v);
            if (t >= 1)
            {
                done = true;
                onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => new Tween(target, () => target.position, v => target.position = v, endValue, duration, snapping);

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
            => new Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
            => new Tween(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, false);
    }
}
