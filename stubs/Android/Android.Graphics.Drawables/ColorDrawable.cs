// Stand-in for Android's ColorDrawable (Android.Graphics.Drawables): a plain colour.
namespace Android.Graphics.Drawables
{
    public class ColorDrawable : Drawable
    {
        public virtual Color Color { get; set; }
    }
}
