// Stand-in for Android's MotionEvent (Android.Views): one touch point at a time; Obtain makes one (as a test's finger would).
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        private float x;
        private float y;

        public MotionEventActions Action { get; private set; }
        public long EventTime { get; private set; }
        public float RawY => y;

        public float GetX() => x;
        public float GetAxisValue(Axis axis) => axis == Axis.X ? x : y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { Action = action, EventTime = eventTime, x = x, y = y };
        }
    }
}
