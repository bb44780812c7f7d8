// Stand-in for Android's Drawable (Android.Graphics.Drawables): something a view can show; nothing is drawn.
namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }
}
