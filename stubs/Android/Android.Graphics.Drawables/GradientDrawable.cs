// Stand-in for Android's GradientDrawable (Android.Graphics.Drawables): a shape with colour and rounded corners; nothing is drawn.
namespace Android.Graphics.Drawables
{
    public class GradientDrawable : Drawable
    {
        public virtual void SetColor(int argb) { }
        public virtual void SetCornerRadius(float radius) { }
    }
}
