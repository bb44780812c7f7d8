/*
 * Replaces an image button's solid-colour background with a rounded rectangle of the same colour
 * and the given corner radius.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Oblalin.SmartApp.View.Droid.Views
{
    public static class ImageButtonExtensions
    {
        public static void SetCornerRadius(this ImageButton imageButton, int radius)
        {
            // The background must be a ColorDrawable: any other drawable fails the cast, and a
            // null background fails on reading Color.
            Color color = ((ColorDrawable)imageButton.Background).Color;
            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetColor(color);
            gradientDrawable.SetCornerRadius(radius);
            imageButton.SetBackgroundDrawable(gradientDrawable);
        }
    }
}
