// Stand-in for Android's DisplayMetricsDensity (Android.Util): display density in dpi.
namespace Android.Util
{
    public enum DisplayMetricsDensity
    {
        Medium = 160
    }
}
