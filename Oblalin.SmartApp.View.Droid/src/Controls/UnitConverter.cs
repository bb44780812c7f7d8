/*
 * Converts between density-independent pixels and screen pixels using the screen density in dpi
 * divided by the 160 dpi baseline; for example, 10 dp is 20 px at 320 dpi.
 */
using Android.Content;
using Android.Util;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class UnitConverter
    {
        public static float ConvertDpToPixel(float dp, Context context)
        {
            DisplayMetrics metrics = context.Resources.DisplayMetrics;

            return dp * ((int)metrics.DensityDpi / 160f);
        }

        public static float ConvertPixelsToDp(float px, Context context)
        {
            DisplayMetrics metrics = context.Resources.DisplayMetrics;

            return px / ((int)metrics.DensityDpi / 160f);
        }
    }
}
