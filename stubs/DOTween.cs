// Stand-in for DOTween (DG.Tweening): only the tween calls that the game's UIAnimation makes. Each
// tween moves its value every frame, on scaled time, from where it stands to its end over the duration.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class Tween
    {
        internal float elapsed, duration;
        internal Action<float> apply;
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween t in tweens.ToArray())
                {
                    t.elapsed += Time.deltaTime;
                    float k = t.duration > 0 ? Math.Min(1, t.elapsed / t.duration) : 1;
                    if (k >= 1) tweens.Remove(t);
                    t.apply(k);
                }
            }
        }

        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = getter();
            // Values move linearly in this stub, while DOTween eases with OutQuad by default and
            // offers kill, pause and callbacks, none of which exist here.
            return Play(duration, k => setter(start + (endValue - start) * k));
        }

        internal static Tween Play(float duration, Action<float> apply)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            Tween tween = new Tween { duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return DOTween.Play(duration, k => target.position = Vector3.Lerp(start, endValue, k));
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return DOTween.Play(duration, k => target.localScale = Vector3.Lerp(start, endValue, k));
        }
    }
}
