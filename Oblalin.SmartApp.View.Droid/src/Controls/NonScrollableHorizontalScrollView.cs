/*
 * A horizontal scroll view that ignores the user's touches and moves only when code asks it to.
 * Both touch hooks return false, so drags neither scroll it nor are taken from its children.
 * HorizontalScrollTo animates the scrollX property to the requested pixel offset over the given
 * milliseconds.
 */
using Android.Animation;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class NonScrollableHorizontalScrollView : HorizontalScrollView
    {
        protected NonScrollableHorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public NonScrollableHorizontalScrollView(Context context) : base(context) { }
        public NonScrollableHorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public NonScrollableHorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public NonScrollableHorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            return false;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return false;
        }

        public void HorizontalScrollTo(int x, int scrollDuration)
        {
            // ObjectAnimator drives the view's scrollX setter from the current offset to x, so the
            // move is smooth rather than a jump.
            ObjectAnimator animator = ObjectAnimator.OfInt(this, "scrollX", x);
            animator.SetDuration(scrollDuration);
            animator.Start();
        }
    }
}
