// Stand-in for Android's Location (Android.Locations): a position fix.
namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public virtual double Latitude { get; set; }

        public virtual double Longitude { get; set; }

        public virtual float Accuracy { get; set; }
    }
}
