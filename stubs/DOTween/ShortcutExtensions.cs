// Stands in for DOTween's shortcut extensions (ShortcutExtensions, DOTweenModuleUI, DOTweenModulePhysics2D):
// the DO* calls src makes on Transform, Image and Rigidbody2D. Each reads its start value when the
// tween first runs and writes the interpolated value through the ordinary Unity API.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.position;
                return e => target.position = Snap(from + (endValue - from) * e, snapping);
            });
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return MoveX(target, false, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return MoveX(target, true, endValue, duration, snapping);
        }

        // Moves x of the world or local position.
        static Tweener MoveX(Transform target, bool local, float endValue, float duration, bool snapping)
        {
            return new Tweener(target, duration, () =>
            {
                float from = (local ? target.localPosition : target.position).x;
                return e =>
                {
                    Vector3 p = local ? target.localPosition : target.position;
                    p.x = Snap(from + (endValue - from) * e, snapping);
                    if (local) target.localPosition = p; else target.position = p;
                };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return e => target.localScale = from + (endValue - from) * e;
            });
        }

        // LocalAxisAdd (the only mode): turns by endValue (euler degrees) around the object's own axes.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new Tweener(target, duration, () =>
            {
                Quaternion from = target.rotation;
                return e => target.rotation = from * Quaternion.Euler(endValue * e);
            });
        }

        // Random x/y offsets of the local position within strength, a new one vibrato times a second,
        // shrinking to nothing (fadeOut), back on the start position at the end. randomness is not modelled.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            int points = Math.Max(2, (int)(vibrato * duration));
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                int seg = -1;
                return e =>
                {
                    int s = Math.Min((int)(e * points), points);
                    if (s == seg) return;
                    seg = s;
                    float k = s >= points ? 0 : strength * (fadeOut ? 1 - (float)s / points : 1);
                    Vector3 offset = new Vector3(UnityEngine.Random.Range(-k, k), UnityEngine.Random.Range(-k, k), 0);
                    target.localPosition = Snap(from + offset, snapping);
                };
            }).SetEase(Ease.Linear);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.color.a;
                return e =>
                {
                    Color c = target.color;
                    c.a = from + (endValue - from) * e;
                    target.color = c;
                };
            });
        }

        // No physics is stepped here, so the body's position is set directly each frame.
        public static Tweener DOMove(this Rigidbody2D target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector2 from = target.position;
                return e => target.position = Snap(from + (endValue - from) * e, snapping);
            });
        }

        static float Snap(float v, bool snapping)
        {
            return snapping ? (float)Math.Round(v) : v;
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v;
        }
    }
}
