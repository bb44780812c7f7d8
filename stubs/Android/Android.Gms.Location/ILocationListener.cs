// Stand-in for Android's ILocationListener (Android.Gms.Location): told of location fixes (none are delivered here).
namespace Android.Gms.Location
{
    public interface ILocationListener
    {
        void OnLocationChanged(Android.Locations.Location location);
    }
}
