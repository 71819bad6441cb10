// Stand-in for the DOTween tweening library (DG.Tweening): the shortcut extensions on Transform, Text and SpriteRenderer that the scripts call.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration, () => from = target.localPosition, e =>
            {
                target.localPosition = new Vector3(Lerp(from.x, endValue.x, e, snapping), Lerp(from.y, endValue.y, e, snapping), Lerp(from.z, endValue.z, e, snapping));
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.Add(target, duration, () => from = target.localPosition.x, e =>
            {
                Vector3 p = target.localPosition;
                p.x = Lerp(from, endValue, e, snapping);
                target.localPosition = p;
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.Add(target, duration, () => from = target.localPosition.y, e =>
            {
                Vector3 p = target.localPosition;
                p.y = Lerp(from, endValue, e, snapping);
                target.localPosition = p;
            });
        }

        /// <summary>
        /// Turns the world rotation to the given Euler angles, each axis the short way round
        /// (a half turn goes backwards, towards lower angles).
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Rotate(target, endValue, duration, false);
        }

        /// <summary>
        /// As DORotate, on the local rotation.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return Rotate(target, endValue, duration, true);
        }

        static Tweener Rotate(Transform target, Vector3 endValue, float duration, bool local)
        {
            Vector3 from = Vector3.zero;
            Vector3 delta = Vector3.zero;
            return DOTween.Add(target, duration, () =>
            {
                from = (local ? target.localRotation : target.rotation).eulerAngles;
                delta = AngleDelta(from, endValue);
            }, e =>
            {
                Quaternion r = Quaternion.Euler(from.x + delta.x * e, from.y + delta.y * e, from.z + delta.z * e);
                if (local)
                    target.localRotation = r;
                else
                    target.rotation = r;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration, () => from = target.localScale, e =>
            {
                target.localScale = new Vector3(Lerp(from.x, endValue.x, e, false), Lerp(from.y, endValue.y, e, false), Lerp(from.z, endValue.z, e, false));
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            Color from = endValue;
            return DOTween.Add(target, duration, () => from = target.color, e => target.color = LerpColor(from, endValue, e));
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color from = endValue;
            return DOTween.Add(target, duration, () => from = target.color, e => target.color = LerpColor(from, endValue, e));
        }

        /// <summary>
        /// Pauses the running tweens whose target is this component, or resumes them if paused.
        /// Returns how many were flipped.
        /// </summary>
        public static int DOTogglePause(this Component target)
        {
            return DOTween.TogglePause(target);
        }

        /// <summary>
        /// Kills the running tweens whose target is this transform. Returns how many were killed.
        /// </summary>
        public static int DOKill(this Transform target)
        {
            return DOTween.Kill(target);
        }

        static float Lerp(float a, float b, float e, bool snapping)
        {
            float v = a + (b - a) * e;
            return snapping ? (float)Math.Round(v) : v;
        }

        static Color LerpColor(Color a, Color b, float e)
        {
            return new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e);
        }

        static Vector3 AngleDelta(Vector3 from, Vector3 to)
        {
            return new Vector3(AngleDelta(from.x, to.x), AngleDelta(from.y, to.y), AngleDelta(from.z, to.z));
        }

        // The difference wrapped into [-180, 180), with some slack so a half turn read back
        // from a rotation as 179.99 or 180.01 still goes the same way.
        static float AngleDelta(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d < -180.01f)
                d += 360f;
            else if (d >= 179.99f)
                d -= 360f;
            return d;
        }
    }
}
