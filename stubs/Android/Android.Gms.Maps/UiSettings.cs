// Stand-in for Android's UiSettings (Android.Gms.Maps): stored map control settings.
namespace Android.Gms.Maps
{
    public sealed class UiSettings : Java.Lang.Object
    {
        public bool MyLocationButtonEnabled { get; set; }
    }
}
