// Stand-in for Android's ImageButton (Android.Widget): starts with a colour background, as the app's layouts give their image buttons one.
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Widget
{
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Background = new ColorDrawable();
        }
    }
}
