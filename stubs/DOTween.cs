// Stand-in for DOTween (DG.Tweening), written from its callers: linear tweens, relative ends, loops, yoyo and sequences.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public abstract class Tween(float duration)
    {
        internal int createdFrame = Time.frameCount;
        internal bool started;
        internal float duration = duration;
        protected bool relative;
        int loops = 1;
        LoopType loopType;
        float elapsed;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        public Tween SetRelative()
        {
            relative = true;
            return this;
        }

        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        internal bool Advance()
        {
            elapsed += Time.deltaTime;
            Goto(Math.Min(elapsed, FullDuration));
            return elapsed < FullDuration;
        }

        internal void Goto(float time)
        {
            int loop = Math.Min((int)(time / duration), loops < 0 ? int.MaxValue : loops - 1);
            float timeInLoop = time - loop * duration;
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - timeInLoop : timeInLoop);
            started = true;
        }

        protected abstract void Apply(float time);
    }

    public class Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float length) : Tween(length)
    {
        Vector3 start;

        protected override void Apply(float time)
        {
            if (!started)
            {
                start = getter();
                end = relative ? start + end : end;
            }
            // Progress is linear here, while DOTween eases tweens with OutQuad unless told
            // otherwise.
            setter(start + (end - start) * (time / duration));
        }
    }

    public class Sequence() : Tween(0)
    {
        List<(float at, Tween tween)> tweens = new List<(float, Tween)>();
        float lastAppended;

        public Sequence Append(Tween tween)
        {
            lastAppended = duration;
            return Insert(duration, tween);
        }

        public Sequence Join(Tween tween) => Insert(lastAppended, tween);

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.tweens.Remove(tween);
            tweens.Add((atPosition, tween));
            duration = Math.Max(duration, atPosition + tween.FullDuration);
            return this;
        }

        public float Duration(bool includeLoops) => includeLoops ? FullDuration : duration;

        // a tween starts when the sequence first reaches it
        protected override void Apply(float time)
        {
            foreach ((float at, Tween tween) in tweens)
            {
                if (time >= at || tween.started)
                {
                    tween.Goto(Math.Clamp(time - at, 0, tween.FullDuration));
                }
            }
        }
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;

        /// <summary>
        /// The body is empty, so all three settings are ignored; DOTween applies them when it
        /// initializes.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) => Add(new Tweener(getter, setter, endValue, duration));

        public static Sequence Sequence() => Add(new Sequence());

        static T Add<T>(T tween) where T : Tween
        {
            if (!runner)
            {
                GameObject holder = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(holder);
                runner = holder.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
            return tween;
        }
    }

    // advances the tweens from the frame after they were made
    class TweenRunner : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween tween in DOTween.tweens.ToArray())
            {
                if (tween.createdFrame < Time.frameCount && !tween.Advance())
                {
                    DOTween.tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here and in DOMoveY; in DOTween, true rounds the tweened values to
        /// whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping) => DOTween.To(() => target.position, value => target.position = value, endValue, duration);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) => DOTween.To(() => target.position, value => target.position = new Vector3(value.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping) => DOTween.To(() => target.position, value => target.position = new Vector3(target.position.x, value.y, target.position.z), new Vector3(0, endValue, 0), duration);

        /// <summary>
        /// mode is ignored, and the Euler angles go straight from start to end, while DOTween's
        /// Fast mode takes the shortest route.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) => DOTween.To(() => target.localEulerAngles, value => target.localEulerAngles = value, endValue, duration);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) => DOTween.To(() => target.localScale, value => target.localScale = new Vector3(target.localScale.x, value.y, target.localScale.z), new Vector3(0, endValue, 0), duration);
    }
}
