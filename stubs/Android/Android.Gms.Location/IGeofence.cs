// Stand-in for Android's IGeofence (Android.Gms.Location): a watched area, known by its request id; disposable like every Java object.
using System;

namespace Android.Gms.Location
{
    public interface IGeofence : IDisposable
    {
        string RequestId { get; }
    }
}
