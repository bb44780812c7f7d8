// Stand-in for Android's Canvas (Android.Graphics): takes the app's drawing calls and draws nothing.
namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        public virtual void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
        public virtual void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
        public virtual void DrawOval(RectF oval, Paint paint) { }
    }
}
