// Stand-in for Android's ImageView (Android.Widget): takes its image and draws nothing.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public virtual void SetImageResource(int resId) { }
        public virtual void SetImageDrawable(Drawable drawable) { }
    }
}
