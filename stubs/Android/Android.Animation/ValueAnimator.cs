// Stand-in for Android's ValueAnimator (Android.Animation): Start jumps to the last value, reports it to the update handlers and listeners, then ends.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Animation
{
    public class ValueAnimator : Animator
    {
        private readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();
        private object[] values = new object[0];

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public virtual Java.Lang.Object AnimatedValue { get; private set; }

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = values.Cast<object>().ToArray() };
        public virtual void SetIntValues(params int[] values) => this.values = values.Cast<object>().ToArray();
        public virtual void AddUpdateListener(IAnimatorUpdateListener listener) => updateListeners.Add(listener);
        /// <summary>
        /// The duration is ignored in this stub, and nothing is timed; Android's ValueAnimator
        /// stores it and spreads the values over that span.
        /// </summary>
        public override Animator SetDuration(long duration) => this;

        public override void Start()
        {
            if (values.Length > 0)
            {
                AnimatedValue = new Java.Lang.Object(values[values.Length - 1]);
                Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
                updateListeners.ForEach(l => l.OnAnimationUpdate(this));
            }

            base.Start();
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }

        public interface IAnimatorUpdateListener
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }
    }
}
