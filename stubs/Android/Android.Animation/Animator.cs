// Stand-in for Android's Animator (Android.Animation): nothing runs over time, so Start ends the animation at once and raises AnimationEnd.
using System;

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        public event EventHandler AnimationEnd;

        public virtual long StartDelay { get; set; }

        public abstract Animator SetDuration(long duration);
        public virtual void Start() => AnimationEnd?.Invoke(this, EventArgs.Empty);

        // Nothing is ever running, so there is nothing to cancel.
        public virtual void Cancel() { }

        public interface IAnimatorListener
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }
}
