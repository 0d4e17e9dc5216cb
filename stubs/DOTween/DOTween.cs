// Stand-in for DOTween (DG.Tweening); not the library: a plain replacement where a tween sets its end value at once.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Easing curves the game names; the stand-in does not animate, so they only tag the tween.</summary>
    public enum Ease { InOutSine, InOutCubic, InOutCirc, InOutExpo }

    /// <summary>A tween that has already reached its end value.</summary>
    public class Tweener
    {
        readonly Action restore;

        internal Tweener(Action apply, Action restore)
        {
            apply();
            this.restore = restore;
        }

        /// <summary>Makes the given value the start: the target ends back at the value it had.</summary>
        public Tweener From() { restore(); return this; }

        /// <summary>Relative or not, the target ends at the value it had.</summary>
        public Tweener From(bool isRelative) { return From(); }

        public Tweener SetEase(Ease ease) { return this; }

        public Tweener SetDelay(float delay) { return this; }

        /// <summary>The tween is always complete already.</summary>
        public void Complete() { }
    }

    /// <summary>The DO... shortcuts the game calls.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float start = target.fillAmount;
            return new Tweener(() => target.fillAmount = endValue, () => target.fillAmount = start);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return new Tweener(() => target.position = endValue, () => target.position = start);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localPosition, end = start;
            end.x = endValue;
            return new Tweener(() => target.localPosition = end, () => target.localPosition = start);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localPosition, end = start;
            end.y = endValue;
            return new Tweener(() => target.localPosition = end, () => target.localPosition = start);
        }
    }
}
