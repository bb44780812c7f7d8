// Stand-in for Android's DisplayMetrics (Android.Util): a medium-density (160 dpi) display, so 1 dp = 1 px.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetricsDensity DensityDpi => DisplayMetricsDensity.Medium;
    }
}
