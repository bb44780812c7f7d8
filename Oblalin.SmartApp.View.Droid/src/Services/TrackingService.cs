/*
 * Reports app usage to a Google Analytics tracker: screens and events are sent on request, and
 * connection and battery messages from the messenger become device events. The constructor reads
 * the stored opt-in setting, creates the tracker and subscribes to both message types on the main
 * thread. Each handler builds an EventBuilder, adding custom dimensions for model, side and a
 * de-identified serial when a device connects, and passes it to the private SendEvent overload.
 * That overload fills in category, action, label and value and hands the builder to Send, which
 * drops the hit whenever DisableTracking is set.
 */
using Android.App;
using Android.Gms.Analytics;
using static Android.Gms.Analytics.HitBuilders;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.DataLog;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using Java.IO;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Java.Util;
using Audiology.General;
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.Core.Services.Locations;

namespace Oblalin.SmartApp.View.Droid.Services
{
    // https://developers.google.com/analytics/devguides/collection/android/v2/events
    public class TrackingService : ITrackingService
    {
        /// <summary>
        /// This many leading serial number characters stay readable; the rest is replaced by the
        /// hash.
        /// </summary>
        private const int NUMBER_OF_SERIAL_NUMBER_CHARACTERS_TO_KEEP = 6;
        /// <summary>
        /// Used as the starting value in the single-side branch and as the marker, checked there,
        /// that no available side was found.
        /// </summary>
        private const String DEFAULT_VALUE = "Unknown";

        private readonly ISettingsService settingsService;
        private readonly Tracker tracker;
        private MvxSubscriptionToken connectionStatusToken;
        private MvxSubscriptionToken deviceStatusToken;

        public TrackingService()
        {
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            // Tracking starts from the stored opt-in setting, but can be changed later through
            // DisableTracking.
            DisableTracking = !settingsService.GoogleAnalyticsAreEnabled;

            var analytics = GoogleAnalytics.GetInstance(Application.Context);

            // All hits from this service go through this one tracker, so a screen name set on it
            // stays in place for the hits that follow.
            tracker = analytics.NewTracker("YOUR_GA_TRACKING_ID");

	        var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

            // The subscription tokens are kept in fields because the messenger holds subscriptions
            // weakly, and they would end once the token is collected.
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(OnConnectStatusMessage);

            deviceStatusToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(OnDeviceUpdateMessage);
        }

        /// <summary>
        /// Starts from an empty builder, so these events carry no custom dimensions; the battery
        /// and disconnect events use this path.
        /// </summary>
        public void SendEvent(String eventCategory, String eventAction, String eventLabel = null, float? eventValue = null)
        {
            var eventBuilder = new EventBuilder();
            SendEvent(eventBuilder, eventCategory, eventAction, eventLabel, eventValue);
        }

        /// <summary>
        /// Sends a screen view under whatever name SetScreenName last gave the tracker, so
        /// SetScreenName should be called first.
        /// </summary>
        public void SendAppView()
        {
            var screenViewBuilder = new ScreenViewBuilder();
            Send(screenViewBuilder);
        }

        public void SetScreenName(String name)
        {
            tracker.SetScreenName(name);
        }

        public bool DisableTracking { get; set; }

        /// <summary>
        /// The builder may already carry custom dimensions from OnConnectStatusMessage; this
        /// overload only adds the standard event fields on top of them.
        /// </summary>
        private void SendEvent(EventBuilder eventBuilder, String eventCategory, String eventAction, String eventLabel = null, float? eventValue = null)
        {
            // Fractions are cut off, e.g. 2.9 becomes 2, and a missing value is sent as 0.
            long convertedEventValue = eventValue.HasValue ? (long)eventValue.Value : 0;

            eventBuilder.SetCategory(eventCategory)
                        .SetAction(eventAction)
                        .SetLabel(eventLabel)
                        .SetValue(convertedEventValue);

            Send(eventBuilder);
        }

        /// <summary>
        /// Takes the common HitBuilder base type so that event builders and screen view builders
        /// share the same DisableTracking gate.
        /// </summary>
        private void Send(HitBuilders.HitBuilder builder)
        {
            // Every hit goes through this check, so disabling tracking stops events and screen
            // views alike.
            if (!DisableTracking)
            {
                tracker.Send(builder.Build());
            }
        }

        private void OnDeviceUpdateMessage(DeviceUpdateMessage message)
        {
            // Every other DeviceUpdateState is ignored here.
            if (DeviceUpdateState.BatteryChange == message.Status)
            {
                IConnectionService connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
                // Right is checked before Left, and the device must be available before its
                // battery level counts.
                foreach (Side side in new List<Side>() { Side.Right, Side.Left })
                {
                    // Each low-battery side sends its own event, so two low sides send two events.
                    if (connectionService.Devices[side].Available && 
                        connectionService.Devices[side].BatteryLevel == BatteryLevel.Low)
                    {
                        SendEvent(TrackingEventCategory.DeviceStatus, TrackingEventAction.DeviceBatteryLow);
                    }
                }
            }
        }


        private void OnConnectStatusMessage(ConnectStatusMessage message)
        {
            if (ConnectionProgressStatus.Connected == message.Status)
            {
                EventBuilder eventBuilder = new EventBuilder();
                // In demo mode no device data is read from the connection service at all.
                if (Mvx.IoCProvider.Resolve<ISettingsService>().DemoMode)
                {
                    // Demo connections use fixed dimension values, so real device data is never
                    // sent.
                    eventBuilder.SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_MODEL, "DEMO")
                                .SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_SIDE, Side.Right.ToString())
                                .SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_CALLANO_ID, "DEMO");
                }
                else
                {
                    IConnectionService connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
                    // Both bilateral modes join the data of every available side into one value
                    // per dimension.
                    if (connectionService.ConnectionMode == ConnectionMode.Bilateral || 
                        connectionService.ConnectionMode == ConnectionMode.BilateralSync)
                    {
                        List<Side> sides = new List<Side>() { Side.Right, Side.Left};
                        string model = "";
                        string serialNumber = "";
                        // Example: Right model A and Left model B give "_A_B", trimmed below to
                        // "A_B"; with only Right available the result is just "A". If no side is
                        // available both strings stay empty and the event is still sent with empty
                        // dimensions.
                        foreach (Side side in sides)
                        {
                            if (connectionService.Devices[side].Available)
                            {
                                model += "_" + connectionService.Devices[side].Model;
                                serialNumber += "_" + DeidentifySerialNumber(connectionService.Devices[side].SerialNumber);
                            }
                        }

                        if (!String.IsNullOrEmpty(model))
                        {
                            // Drops the leading "_", e.g. "_A_B" becomes "A_B".
                            model = model.Substring(1);
                        }
                        if (!String.IsNullOrEmpty(serialNumber))
                        {
                            serialNumber = serialNumber.Substring(1);
                        }

                        // The side dimension is always "Bilateral" here, whichever sides were
                        // actually available.
                        eventBuilder.SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_MODEL, model)
                                    .SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_SIDE, "Bilateral")
                                    .SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_CALLANO_ID, serialNumber);
                    }
                    else
                    {
                        // In any other connection mode only one device is reported: the first
                        // available side, Right before Left.
                        List<Side> sides = new List<Side>() { Side.Right, Side.Left };
                        string sideName = DEFAULT_VALUE;
                        string model = DEFAULT_VALUE;
                        string serialNumber = DEFAULT_VALUE;
                        foreach (Side side in sides)
                        {
                            if (connectionService.Devices[side].Available)
                            {
                                model = connectionService.Devices[side].Model;
                                sideName = side.ToString();
                                serialNumber = DeidentifySerialNumber(connectionService.Devices[side].SerialNumber);

                                // Stops at the first available side, so Left is read only when
                                // Right is unavailable.
                                break;
                            }
                        }

                        // If neither side is available, no Connected event is sent at all.
                        if (String.Equals(model, DEFAULT_VALUE))
                        {
                            return;
                        }

                        eventBuilder.SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_MODEL, model)
                                    .SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_SIDE, sideName)
                                    .SetCustomDimension(Core.Constants.GoogleAnalytics.DIMENSION_INDEX_CALLANO_ID, serialNumber);
                    }
                }

                // Both the demo branch and the device branches reach this same call, so every
                // Connected event carries the same three dimensions.
                SendEvent(eventBuilder, TrackingEventCategory.DeviceStatus, TrackingEventAction.DeviceConnected);
            }
            // Disconnect and failure events are skipped in demo mode; this check reads the
            // settings instance kept from the constructor.
            if (!this.settingsService.DemoMode)
            {
                if (ConnectionProgressStatus.Disconnected == message.Status ||
                    ConnectionProgressStatus.Failed == message.Status)
                {
                    SendEvent(TrackingEventCategory.DeviceStatus, TrackingEventAction.DeviceDisconnected);
                }
            }
	        // The refitting notice goes to the data log service directly, so DisableTracking does
	        // not stop it.
	        if (ConnectionProgressStatus.RefittingFinished == message.Status)
	        {
	           Mvx.IoCProvider.Resolve<IDataLogService>().HandleProgramStatistics(true);
	        }
        }

	 

        /// <summary>
        /// Keeps the first 6 characters and fills the rest with Base32 of the MD5 hash, so the
        /// output has the same length as the input; e.g. a 10-character serial becomes 6 original
        /// characters plus 4 hash characters. Serials shorter than 6 characters make Substring
        /// throw.
        /// </summary>
        private string DeidentifySerialNumber(string serialNumber)
        {
            MD5 md5Hash = MD5.Create();
            // The whole serial, kept prefix included, is hashed, so two serials with the same
            // first six characters still get different filler.
            byte[] input = System.Text.Encoding.UTF8.GetBytes(serialNumber);
            byte[] hash = md5Hash.ComputeHash(input);

            // A serial of exactly six characters gives zero here and comes back unchanged, with no
            // hash characters appended.
            int remainingLength = serialNumber.Length - NUMBER_OF_SERIAL_NUMBER_CHARACTERS_TO_KEEP;
            // Only as many Base32 characters as were cut off are taken from the start of the
            // encoded hash.
            return serialNumber.Substring(0, NUMBER_OF_SERIAL_NUMBER_CHARACTERS_TO_KEEP) + 
                Albireo.Base32.Base32.Encode(hash).Substring(0, remainingLength);
        }
    }
}
