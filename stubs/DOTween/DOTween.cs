// Stand-in for DOTween (DG.Tweening): DOTween.To, DOVirtual.Float and the Transform shortcuts.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, rel =>
            {
                float s = getter(), e = rel ? s + endValue : endValue;
                return k => setter(s + (e - s) * k);
            });
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, Action<float> onVirtualUpdate)
        {
            return new Tweener(null, duration, rel => k => onVirtualUpdate(from + (to - from) * k));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform t, float end, float duration, bool snapping = false) { return LocalAxis(t, 0, end, duration, snapping); }
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration, bool snapping = false) { return LocalAxis(t, 1, end, duration, snapping); }
        public static Tweener DOLocalMoveZ(this Transform t, float end, float duration, bool snapping = false) { return LocalAxis(t, 2, end, duration, snapping); }

        static Tweener LocalAxis(Transform t, int axis, float end, float duration, bool snapping)
        {
            return new Tweener(t, duration, rel =>
            {
                Vector3 p0 = t.localPosition;
                float s = axis == 0 ? p0.x : axis == 1 ? p0.y : p0.z, e = rel ? s + end : end;
                return k =>
                {
                    Vector3 p = t.localPosition;
                    float v = s + (e - s) * k;
                    if (snapping) v = (float)Math.Round(v);
                    if (axis == 0) p.x = v; else if (axis == 1) p.y = v; else p.z = v;
                    t.localPosition = p;
                };
            });
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration)
        {
            return new Tweener(t, duration, rel =>
            {
                Vector3 s = t.position, e = rel ? s + end : end;
                return k => t.position = s + (e - s) * k;
            });
        }

        public static Tweener DOScale(this Transform t, Vector3 end, float duration)
        {
            return new Tweener(t, duration, rel =>
            {
                Vector3 s = t.localScale, e = rel ? s + end : end;
                return k => t.localScale = s + (e - s) * k;
            });
        }

        // Straight segments from the start position through the waypoints, at even speed.
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Ignore, int resolution = 10)
        {
            // pathType, pathMode and resolution are ignored, so a CatmullRom path is still
            // straight lines in this stub, unlike DOTween, which curves it through the waypoints.
            return new Tweener(t, duration, rel =>
            {
                Vector3[] pts = new Vector3[path.Length + 1];
                pts[0] = t.position;
                float total = 0;
                for (int i = 0; i < path.Length; i++)
                {
                    pts[i + 1] = rel ? pts[0] + path[i] : path[i];
                    total += (pts[i + 1] - pts[i]).magnitude;
                }
                return k =>
                {
                    float d = Mathf.Clamp01(k) * total;
                    for (int i = 1; i < pts.Length; i++)
                    {
                        float len = (pts[i] - pts[i - 1]).magnitude;
                        if (d <= len || i == pts.Length - 1)
                        {
                            t.position = pts[i - 1] + (pts[i] - pts[i - 1]) * (len > 0 ? Mathf.Min(d / len, 1f) : 1f);
                            return;
                        }
                        d -= len;
                    }
                };
            });
        }
    }
}
