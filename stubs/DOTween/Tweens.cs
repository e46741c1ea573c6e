// Stand-in for DOTween (DG.Tweening): DOScale and DOScaleY tween a transform's local scale over the
// frames on scaled time, and OnComplete runs when the tween ends. Host steps them each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Transform target;
        internal Vector3 from, to;
        internal float duration, elapsed;
        internal Action complete;

        public Tweener OnComplete(Action action)
        {
            complete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Add(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Add(target, new Vector3(target.localScale.x, endValue, target.localScale.z), duration);
        }

        static Tweener Add(Transform target, Vector3 to, float duration)
        {
            var tween = new Tweener { target = target, from = target.localScale, to = to, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static void Step(float deltaTime)
        {
            foreach (var tween in tweens.ToList())
            {
                if (!tween.target)
                {
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += deltaTime;
                var k = Mathf.Clamp01(tween.elapsed / tween.duration);
                tween.target.localScale = tween.from + (tween.to - tween.from) * k;
                if (k >= 1)
                {
                    tweens.Remove(tween);
                    tween.complete?.Invoke();
                }
            }
        }
    }
}
