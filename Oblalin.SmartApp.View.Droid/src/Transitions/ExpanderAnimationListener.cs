/*
 * Drives an expand animation for one view. At start the view is made visible at zero height and
 * fully transparent. On every frame its height follows the animated value, and its alpha is the
 * fraction of maxHeight reached so far.
 */
using Android.Animation;
using Android.Views;
using Java.Lang;
using System;

namespace Oblalin.SmartApp.View.Droid.Transitions
{
    public class ExpanderAnimationListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener, Animator.IAnimatorListener
    {
        private readonly Android.Views.View view;
        private readonly float maxHeight;

        public ExpanderAnimationListener(Android.Views.View view, float maxHeight)
        {
            this.view = view;
            this.maxHeight = maxHeight;
        }

        public void OnAnimationStart(Animator animation)
        {
            this.view.LayoutParameters.Height = 0;
            this.view.Alpha = 0;
            this.view.Visibility = ViewStates.Visible;
        }

        public void OnAnimationUpdate(ValueAnimator animation)
        {
            this.view.LayoutParameters.Height = (int)animation.AnimatedValue;
            // For example, a value of 50 with a maxHeight of 200 gives alpha 0.25.
            this.view.Alpha = (float)animation.AnimatedValue / this.maxHeight;
            this.view.RequestLayout();
        }

        public void OnAnimationCancel(Animator animation)
        {
        }

        public void OnAnimationEnd(Animator animation)
        {
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }
    }
}
