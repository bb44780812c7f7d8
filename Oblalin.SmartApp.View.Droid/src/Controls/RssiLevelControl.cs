/*
 * Shows a signal-level bar whose indicator child slides down by a top margin derived from Level
 * between MinValue and MaxValue. Setting Level, or gaining window focus, computes the target
 * margin and animates to it. The control is its own ValueAnimator update listener, writing each
 * animated value into the indicator's top margin. On focus change the inflated root's size is
 * copied into the layout parameters so the margin math works in pixels.
 */
using Android.Animation;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class RssiLevelControl : LinearLayout, ValueAnimator.IAnimatorUpdateListener
    {
        private Android.Views.View levelView;

        private ValueAnimator animator;

        private int level;

        private ViewGroup rootLayout;

        /// <summary>
        /// The JNI handle constructor wraps a view that is already inflated, so it only looks up
        /// the existing children and sets up the animator.
        /// </summary>
        protected RssiLevelControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            levelView = FindViewById<Android.Views.View>(Resource.Id.LevelIndicator);
            // The null-conditional tolerates a wrapped view without the indicator child;
            // rootLayout is then null too.
            rootLayout = (ViewGroup)levelView?.Parent;

            animator = new ValueAnimator();
            animator.AddUpdateListener(this);
            // Each level change animates over 500 ms, whatever the distance.
            animator.SetDuration(500);
        }

        public RssiLevelControl(Context context) : base(context)
        {
            InflateViewAndSetupAnimator();
        }

        public RssiLevelControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InflateViewAndSetupAnimator();
        }

        public RssiLevelControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            InflateViewAndSetupAnimator();
        }

        public RssiLevelControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            InflateViewAndSetupAnimator();
        }

        public bool Disabled
        {
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        public int Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
                // Every assignment recomputes and animates; if the target margin is unchanged the
                // range is empty and nothing starts.
                UpdateLevelView();
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);

            // Copies the inflated root's pixel size into both this control's and the indicator's
            // layout parameters, since CalculateTopMargin reads LayoutParameters.Height.
            levelView.LayoutParameters.Height = rootLayout.Height;
            levelView.LayoutParameters.Width = rootLayout.Width;
            LayoutParameters.Height = rootLayout.Height;
            LayoutParameters.Width = rootLayout.Width;
            UpdateLevelView();
        }

        public void OnAnimationUpdate(ValueAnimator animation)
        {
            var animationLayoutParams = (LinearLayout.LayoutParams)levelView.LayoutParameters;
            animationLayoutParams.TopMargin = (int)animator.AnimatedValue;
            levelView.LayoutParameters = animationLayoutParams;
            levelView.RequestLayout();
        }

        private void InflateViewAndSetupAnimator()
        {
            ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.RssiConnectivityLevelUi, this, true);

            levelView = FindViewById<Android.Views.View>(Resource.Id.LevelIndicator);
            // The indicator's parent is the inflated root whose size drives the margin math.
            rootLayout = (ViewGroup)levelView.Parent;

            animator = new ValueAnimator();
            animator.AddUpdateListener(this);
            animator.SetDuration(500);
        }

        private void UpdateLevelView()
        {
            AnimateTopMarginChanges(CalculateTopMargin());
        }

        private int CalculateTopMargin()
        {
            if (MaxValue == MinValue)
            {
                // With no range, the margin equals the full height, which pushes the indicator all
                // the way down.
                return LayoutParameters.Height;
            }

            // This is integer division: with height 100 and range 30, each unit is 3 px and the
            // remainder is lost.
            int pixelPerUnit = LayoutParameters.Height / (MaxValue - MinValue);
            // Math.Abs makes negative readings count by magnitude: height 100, range 0..100 and
            // Level -60 give 100 - 40 * 1 = 60 px of margin.
            return LayoutParameters.Height - ((MaxValue - Math.Abs(level)) * pixelPerUnit);
        }

        private void AnimateTopMarginChanges(int topMargin)
        {
            // Cancelling first makes the new range start from wherever the previous animation left
            // the margin.
            animator.Cancel();
            var range = GetRange(((LayoutParams)levelView.LayoutParameters).TopMargin, topMargin);
            if (range.Length > 0)
            {
                animator.SetIntValues(range);
                animator.Start();
            }
        }

        /// <summary>
        /// Lists the integer steps between two values: 10 to 14 gives 10, 11, 12, 13; 14 to 10
        /// gives 13, 12, 11, 10; equal values give an empty array.
        /// </summary>
        private static int[] GetRange(int fromValue, int toValue)
        {
            if (toValue > fromValue)
            {
                return Enumerable.Range(fromValue, toValue - fromValue).ToArray();
            }
            else
            {
                return Enumerable.Reverse(Enumerable.Range(toValue, fromValue - toValue)).ToArray();
            }
        }
    }
}
