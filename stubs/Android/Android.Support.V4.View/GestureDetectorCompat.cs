// Stand-in for Android's GestureDetectorCompat (Android.Support.V4.View): from a down and an up touch it reports a tap, or a fling with the speed of the move when the finger moved.
using System;
using Android.Content;
using Android.Views;

namespace Android.Support.V4.View
{
    public class GestureDetectorCompat : Java.Lang.Object
    {
        private readonly GestureDetector.IOnGestureListener listener;
        private MotionEvent down;

        public GestureDetectorCompat(Context context, GestureDetector.IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    down = e;
                    return listener.OnDown(e);
                case MotionEventActions.Up when down != null:
                    float seconds = Math.Max(e.EventTime - down.EventTime, 1) / 1000f;
                    float dx = e.GetAxisValue(Axis.X) - down.GetAxisValue(Axis.X), dy = e.GetAxisValue(Axis.Y) - down.GetAxisValue(Axis.Y);
                    return dx == 0 && dy == 0 ? listener.OnSingleTapUp(e) : listener.OnFling(down, e, dx / seconds, dy / seconds);
                default:
                    return false;
            }
        }
    }
}
