// Stand-in for Android's RectF (Android.Graphics): a rectangle handed to Canvas, which draws nothing, so its sides are not kept.
namespace Android.Graphics
{
    public class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom) { }
    }
}
