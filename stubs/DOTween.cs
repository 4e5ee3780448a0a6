// Stand-in for the DOTween tweening add-on (DG.Tweening, DG.Tweening.Core): a tween moves its value
// over its duration as the host's frames advance, starts after SetDelay, repeats with SetLoops and
// calls OnComplete when it ends; Kill and DOKill stop it without the callback. A tween made during
// a frame starts counting on the next one; a tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InBounce, OutBounce, OutElastic }
    public enum LoopType { Restart, Yoyo, Incremental }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal double elapsed;
        internal int bornFrame;
        internal bool started, killed;

        internal abstract void Startup();
        internal abstract void Apply(float position);

        internal void Goto(double run)
        {
            int cycle = duration > 0 ? (int)Math.Floor(run / duration + 1e-9) : 0;
            float p = duration > 0 ? (float)((run - cycle * (double)duration) / duration) : 1f;
            if (loops >= 0 && cycle >= loops) { cycle = loops - 1; p = 1f; }
            // LoopType.Incremental plays like Restart in this stub: each loop starts again from
            // the start value. DOTween instead adds each loop's change onto the next loop.
            if (loopType == LoopType.Yoyo && cycle % 2 == 1) p = 1f - p;
            Apply(Eased(Mathf.Clamp01(p)));
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (float)Math.Pow(1 - t, 3);
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                // Ease.Unset, OutQuad, InOutQuart, InBounce, OutBounce and OutElastic all fall to
                // this OutQuad curve in this stub, so bounce and elastic eases neither bounce nor
                // overshoot as they do in DOTween.
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        internal void Finish(bool complete)
        {
            if (killed) return;
            killed = true;
            if (!complete) return;
            if (!started) { started = true; Startup(); }
            Goto(loops < 0 ? duration : duration * (double)loops);
            if (onComplete != null)
            {
                try { onComplete(); }
                catch (Exception e) { EngineHost.Report(e); }
            }
        }
    }

    public abstract class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make<float, FloatOptions>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        /// <summary>
        /// Only tweens whose target is this very object are matched. DOTween also matches ids, and
        /// this stub has none, so a tween from DOTween.To can only be stopped through its own Kill.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (!t.killed && t.target != null && ReferenceEquals(t.target, targetOrId)) { t.Finish(complete); n++; }
            return n;
        }

        internal static TweenerCore<T, TOpt> Make<T, TOpt>(object target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
            where TOpt : struct
        {
            var t = new TweenerCore<T, TOpt> { target = target, getter = getter, setter = setter, endValue = end, duration = duration, lerp = lerp };
            t.bornFrame = EngineHost.InFrame ? EngineHost.FrameCount : -1;
            tweens.Add(t);
            return t;
        }

        internal static void KillAll() { tweens.Clear(); }

        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed || (t.target is UnityEngine.Object o && o == null)) { tweens.Remove(t); continue; }
                if (t.bornFrame == EngineHost.FrameCount) continue;
                t.elapsed += dt;
                double run = t.elapsed - t.delay;
                if (run < -1e-5) continue;
                if (!t.started) { t.started = true; t.Startup(); }
                if (t.loops >= 0 && run >= t.duration * (double)t.loops - 1e-5)
                {
                    tweens.Remove(t);
                    t.Finish(true);
                }
                else t.Goto(Math.Max(0, run));
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops; t.loopType = loopType; return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t != null) t.Finish(complete); }
    }

    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, VectorOptions> V(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float d)
        {
            return DOTween.Make<Vector3, VectorOptions>(target, g, s, end, d, Vector3.LerpUnclamped);
        }
        static TweenerCore<float, FloatOptions> F(object target, DOGetter<float> g, DOSetter<float> s, float end, float d)
        {
            return DOTween.Make<float, FloatOptions>(target, g, s, end, d, (a, b, t) => a + (b - a) * t);
        }
        internal static TweenerCore<Color, ColorOptions> C(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float d)
        {
            return DOTween.Make<Color, ColorOptions>(target, g, s, end, d, Color.LerpUnclamped);
        }

        public static TweenerCore<Vector3, VectorOptions> DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return V(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        }
        public static TweenerCore<Vector3, VectorOptions> DOScale(this Transform t, float endValue, float duration)
        {
            return DOScale(t, new Vector3(endValue, endValue, endValue), duration);
        }
        public static TweenerCore<float, FloatOptions> DOScaleX(this Transform t, float endValue, float duration)
        {
            return F(t, () => t.localScale.x, x => t.localScale = new Vector3(x, t.localScale.y, t.localScale.z), endValue, duration);
        }
        /// <summary>
        /// The snapping argument is ignored here and in the other move shortcuts, so values are
        /// never rounded to whole numbers as DOTween does when it is true.
        /// </summary>
        public static TweenerCore<Vector3, VectorOptions> DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return V(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        }
        public static TweenerCore<float, FloatOptions> DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return F(t, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration);
        }
        public static TweenerCore<float, FloatOptions> DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return F(t, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, duration);
        }
        public static TweenerCore<float, FloatOptions> DOMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return F(t, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration);
        }
        public static TweenerCore<float, FloatOptions> DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return F(t, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration);
        }
        public static TweenerCore<Vector3, VectorOptions> DOBlendableMoveBy(this Transform t, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 moved = Vector3.zero;
            return V(t, () => Vector3.zero, v => { t.position += v - moved; moved = v; }, byValue, duration);
        }
        public static TweenerCore<float, FloatOptions> DOOrthoSize(this Camera c, float endValue, float duration)
        {
            return F(c, () => c.orthographicSize, x => c.orthographicSize = x, endValue, duration);
        }
        public static TweenerCore<Color, ColorOptions> DOColor(this Material m, Color endValue, float duration)
        {
            return C(m, () => m.color, x => m.color = x, endValue, duration);
        }
        public static TweenerCore<Color, ColorOptions> DOFade(this Material m, float endValue, float duration)
        {
            // The end colour keeps the rgb the material has when DOFade is called, and that rgb is
            // tweened together with alpha. DOTween's DOFade changes only the alpha.
            Color c = m.color;
            return C(m, () => m.color, x => m.color = x, new Color(c.r, c.g, c.b, endValue), duration);
        }
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOKill(this Material target, bool complete = false) { return DOTween.Kill(target, complete); }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, ColorOptions> DOColor(this Graphic g, Color endValue, float duration)
        {
            return ShortcutExtensions.C(g, () => g.color, x => g.color = x, endValue, duration);
        }
        public static TweenerCore<Color, ColorOptions> DOFade(this Image g, float endValue, float duration)
        {
            Color c = g.color;
            return ShortcutExtensions.C(g, () => g.color, x => g.color = x, new Color(c.r, c.g, c.b, endValue), duration);
        }
        public static TweenerCore<float, FloatOptions> DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Make<float, FloatOptions>(t, () => t.anchoredPosition.y, y => t.anchoredPosition = new Vector2(t.anchoredPosition.x, y),
                endValue, duration, (a, b, p) => a + (b - a) * p);
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal T1 startValue, endValue;
        internal Func<T1, T1, float, T1> lerp;
        internal override void Startup() { startValue = getter(); }
        internal override void Apply(float position) { setter(lerp(startValue, endValue, position)); }
    }

    /// <summary>The form every tween of this stand-in takes: its value and end value are one type.</summary>
    public class TweenerCore<T, TPlugOptions> : TweenerCore<T, T, TPlugOptions> where TPlugOptions : struct { }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
}
