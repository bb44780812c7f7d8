// Stand-in for Android's Marker (Android.Gms.Maps.Model): a marker on a map that draws nothing.
namespace Android.Gms.Maps.Model
{
    public sealed class Marker : Java.Lang.Object
    {
        public void Remove() { }
    }
}
