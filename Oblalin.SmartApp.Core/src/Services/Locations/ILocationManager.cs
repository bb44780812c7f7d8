/*
 * Holds the current coordinates and accuracy as settable doubles, and registers, unregisters and
 * synchronizes Location entries.
 */
namespace Oblalin.SmartApp.Core.Services.Locations
{
    public interface ILocationManager
    {
        double CurrentLongitude { get; set; }
        double CurrentLatitude { get; set; }
        double CurrentAccuracy { get; set; }
        void SyncLocations();
        void RegisterLocation(Location location);
        void UnRegisterLocation(Location location);
    }
}
