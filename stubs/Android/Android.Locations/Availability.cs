// Stand-in for Android's Availability (Android.Locations): status of a location provider.
namespace Android.Locations
{
    public enum Availability
    {
    }
}
