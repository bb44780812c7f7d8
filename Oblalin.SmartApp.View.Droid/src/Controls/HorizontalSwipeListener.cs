/*
 * Turns Android fling gestures into left or right swipe events. A GestureDetector calls OnFling,
 * which passes the start and end touch points and the horizontal speed to HandleOnFlingEvent. That
 * method converts the dp thresholds to pixels for the stored context with UnitConverter, then
 * raises SwipeRightDetected or SwipeLeftDetected.
 */
using Android.Content;
using Android.Views;
using System;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class HorizontalSwipeListener : GestureDetector.SimpleOnGestureListener
    {
        private Context context;

        public event EventHandler SwipeRightDetected;

        public event EventHandler SwipeLeftDetected;

        private int SWIPE_THRESHOLD = 125;

        private int SWIPE_VELOCITY_THRESHOLD = 100;

        public HorizontalSwipeListener(Context context)
        {
            this.context = context;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return HandleOnFlingEvent(e1, e2, velocityX);
        }

        private bool HandleOnFlingEvent(MotionEvent start, MotionEvent end, float velocityX)
        {
            // The thresholds are recomputed on every fling; at 320 dpi, 125 dp becomes 250 px and
            // 100 dp becomes 200.
            var minDistance = (int)UnitConverter.ConvertDpToPixel(SWIPE_THRESHOLD, context);
            var minVelocity = (int)UnitConverter.ConvertDpToPixel(SWIPE_VELOCITY_THRESHOLD, context);

            float diffY = end.GetAxisValue(Axis.Y) - start.GetAxisValue(Axis.Y);
            float diffX = end.GetAxisValue(Axis.X) - start.GetAxisValue(Axis.X);
            // The fling must be mostly horizontal, long enough and fast enough; otherwise it
            // returns false and the fling is left unhandled.
            if (Math.Abs(diffX) > Math.Abs(diffY) && Math.Abs(diffX) > minDistance && Math.Abs(velocityX) > minVelocity)
            {
                if (diffX > 0)
                {
                    SwipeRightDetected?.Invoke(this, EventArgs.Empty);
                    return true;
                }
                else
                {
                    SwipeLeftDetected?.Invoke(this, EventArgs.Empty);
                    return true;
                }
            }
            return false;
        }
    }
}
