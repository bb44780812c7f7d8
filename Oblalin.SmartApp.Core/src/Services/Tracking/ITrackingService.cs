/*
 * Sends analytics events, app views and screen names; eventLabel and eventValue are optional and
 * default to null.
 */
namespace Oblalin.SmartApp.Core.Services.Tracking
{
    public interface ITrackingService
    {
        bool DisableTracking { get; set; }

        void SendEvent(string eventCategory, string eventAction, string eventLabel = null, float? eventValue = null);
        void SendAppView();
        void SetScreenName(string name);
    }
}
