/*
 * Keeps the map bindings for locating sound processors: each side's stored last-seen coordinates,
 * whether each side's marker shows, and the map centre and span. UpdateMap does all the work. It
 * reads positions from settings and availability from the connection service, then frames the map
 * on the phone location, on one side's position, or on the midpoint of both. It runs once in the
 * constructor and again whenever a connection status message changes the status to Searching or
 * Connected. Each property setter raises its own change notification, so one refresh raises a
 * series of them in the order the properties are set.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    using System;
    using Audiology.General;
    using Oblalin.SmartApp.Core.Services.Connection;
    using Oblalin.SmartApp.Core.Services.Locations;
    using Oblalin.SmartApp.Core.Services.Settings;
    using MvvmCross;
    using MvvmCross.Plugin.Messenger;

    /// <summary>
    /// Shows the last stored position of each processor that is not connected, or the phone's
    /// position when neither can be shown.
    /// </summary>
    public class LocateDeviceMapViewModel : ViewModelBase
    {
        /// <summary>
        /// Both service fields are reassigned by each UpdateMap call, which resolves the services
        /// again rather than keeping the first instances. They are null until the constructor's
        /// UpdateMap runs.
        /// </summary>
        private ISettingsService settingsService;
        private IConnectionService connectionService;
        private MvxSubscriptionToken connectionStatusToken;
        /// <summary>
        /// UpdateMap reads these backing fields directly right after the ShowLeft and ShowRight
        /// setters write them, so the framing choice always sees the flags just computed.
        /// </summary>
        private bool showLeft;
        private bool showRight;
        private double lastSeenLeftAtLatitude;
        private double lastSeenLeftAtLongitude;
        private double lastSeenRightAtLatitude;
        private double lastSeenRightAtLongitude;
        /// <summary>
        /// Starts at the enum's default value, so a first message carrying that same status counts
        /// as no change and is skipped.
        /// </summary>
        private ConnectionProgressStatus previousConnectionStatus;
        /// <summary>
        /// Span and centre are in degrees, like the stored coordinates they are derived from.
        /// </summary>
        private double mapSpanLongitude;
        private double mapSpanLatitude;
        private double mapCenterLongitude;
        private double mapCenterLatitude;

        /// <summary>
        /// The map is filled before subscribing, so the first view already has positions and a
        /// span.
        /// </summary>
        public LocateDeviceMapViewModel()
            : base()
        {
            this.UpdateMap();

            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // Messages are delivered on the main thread, so refreshes triggered by connection
            // changes set the bound properties there.
            this.connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(this.OnConnectionStatusChanged);
        }

        public override void Clear()
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // The token is nulled after unsubscribing, so a second Clear call does nothing beyond
            // resolving the messenger.
            if (connectionStatusToken != null)
            {
                messenger.Unsubscribe<ConnectStatusMessage>(connectionStatusToken);
                connectionStatusToken = null;
            }
        }

        public double MapSpanLongitude
        {
            get
            {
                return this.mapSpanLongitude;
            }

            set
            {
                this.mapSpanLongitude = value;
                this.RaisePropertyChanged(() => this.MapSpanLongitude);
            }
        }

        public double MapSpanLatitude
        {
            get
            {
                return this.mapSpanLatitude;
            }

            set
            {
                this.mapSpanLatitude = value;
                this.RaisePropertyChanged(() => this.MapSpanLatitude);
            }
        }

        public double MapCenterLongitude
        {
            get
            {
                return this.mapCenterLongitude;
            }

            set
            {
                this.mapCenterLongitude = value;
                this.RaisePropertyChanged(() => this.MapCenterLongitude);
            }
        }

        public double MapCenterLatitude
        {
            get
            {
                return this.mapCenterLatitude;
            }

            set
            {
                this.mapCenterLatitude = value;
                this.RaisePropertyChanged(() => this.MapCenterLatitude);
            }
        }

        public bool ShowLeft
        {
            get
            {
                return this.showLeft;
            }

            set
            {
                this.showLeft = value;
                this.RaisePropertyChanged(() => this.ShowLeft);
            }
        }

        public bool ShowRight
        {
            get
            {
                return this.showRight;
            }

            set
            {
                this.showRight = value;
                this.RaisePropertyChanged(() => this.ShowRight);
            }
        }

        public double LastSeenLeftAtLatitude
        {
            get
            {
                return this.lastSeenLeftAtLatitude;
            }

            set
            {
                this.lastSeenLeftAtLatitude = value;
                this.RaisePropertyChanged(() => this.LastSeenLeftAtLatitude);
            }
        }

        public double LastSeenLeftAtLongitude
        {
            get
            {
                return this.lastSeenLeftAtLongitude;
            }

            set
            {
                this.lastSeenLeftAtLongitude = value;
                this.RaisePropertyChanged(() => this.LastSeenLeftAtLongitude);
            }
        }

        public double LastSeenRightAtLatitude
        {
            get
            {
                return this.lastSeenRightAtLatitude;
            }

            set
            {
                this.lastSeenRightAtLatitude = value;
                this.RaisePropertyChanged(() => this.LastSeenRightAtLatitude);
            }
        }

        public double LastSeenRightAtLongitude
        {
            get
            {
                return this.lastSeenRightAtLongitude;
            }

            set
            {
                this.lastSeenRightAtLongitude = value;
                this.RaisePropertyChanged(() => this.LastSeenRightAtLongitude);
            }
        }

        private void OnConnectionStatusChanged(ConnectStatusMessage message)
        {
            // Repeated messages with the same status are ignored; only a change to Searching or
            // Connected refreshes the map.
            if (message.Status != this.previousConnectionStatus)
            {
                // Every new status is recorded, including ones that trigger no refresh. For
                // example, Connected, Connected, Disconnected, Connected refreshes on the first
                // and last messages only, because the Disconnected message resets the comparison.
                this.previousConnectionStatus = message.Status;

                if (message.Status == ConnectionProgressStatus.Searching)
                {
                    this.UpdateMap();
                }

                if (message.Status == ConnectionProgressStatus.Connected)
                {
                    this.UpdateMap();
                }
            }
        }

        // Update the map
        //
        // Get the connection service and the settings service via IoC
        // because it is shared between the locate and locate map viewmodel
        // - otherwise weird stuff will happen while debugging
        private void UpdateMap()
        {
            this.settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            this.connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();

            // Positions are copied through the public setters, raising a change for each, before
            // availability decides whether to show them. The copies are made even for a side that
            // ends up hidden.
            this.LastSeenLeftAtLatitude = this.settingsService.LastSeenLeftAtLatitude;
            this.LastSeenLeftAtLongitude = this.settingsService.LastSeenLeftAtLongitude;
            this.LastSeenRightAtLatitude = this.settingsService.LastSeenRightAtLatitude;
            this.LastSeenRightAtLongitude = this.settingsService.LastSeenRightAtLongitude;

            // A coordinate within 0.0001 of zero on either axis is treated as never stored, so
            // that side is hidden.
            if (!this.connectionService.Devices[Side.Left].Available
                    && Math.Abs(this.LastSeenLeftAtLatitude) > 0.0001
                    && Math.Abs(this.LastSeenLeftAtLongitude) > 0.0001)
            {
                this.ShowLeft = true;
            }
            else
            {
                this.ShowLeft = false;
            }

            // Same test as the left side, so a right processor that is currently available is
            // hidden whatever position is stored.
            if (!this.connectionService.Devices[Side.Right].Available
                    && Math.Abs(this.LastSeenRightAtLatitude) > 0.0001
                    && Math.Abs(this.LastSeenRightAtLongitude) > 0.0001)
            {
                this.ShowRight = true;
            }
            else
            {
                this.ShowRight = false;
            }

            // With no side to show, the map centres on the current phone location with a fixed 0.3
            // degree span.
            if (!this.showLeft && !this.showRight)
            {
                // The location manager is resolved only in this case, and whatever CurrentLatitude
                // and CurrentLongitude hold at this moment become the centre.
                var locationService = Mvx.IoCProvider.Resolve<ILocationManager>();
                this.MapCenterLatitude = locationService.CurrentLatitude;
                this.MapCenterLongitude = locationService.CurrentLongitude;
                this.MapSpanLongitude = 0.3;
                this.MapSpanLatitude = 0.3;
            }

            // With both sides shown the span becomes the larger of the two coordinate differences,
            // so the square region holds both points.
            if (this.showLeft && this.showRight)
            {
                // Example: latitudes 55.10 and 55.30 and longitudes 12.40 and 12.45 give spans
                // 0.20 and 0.05, both set to 0.20.
                this.MapSpanLatitude = Math.Abs(this.lastSeenRightAtLatitude - this.lastSeenLeftAtLatitude);
                // Identical stored positions give 0 for both spans, since the larger of two zeros
                // is taken.
                this.MapSpanLongitude = Math.Abs(this.lastSeenRightAtLongitude - this.lastSeenLeftAtLongitude);

                // Both spans end up equal to the larger difference; equal differences take the
                // else branch, which copies the same value.
                if (this.MapSpanLatitude > this.MapSpanLongitude)
                {
                    this.MapSpanLongitude = this.MapSpanLatitude;
                }
                else
                {
                    this.MapSpanLatitude = this.MapSpanLongitude;
                }

                // Midpoint of the two positions; for the latitudes above this is 55.20.
                this.MapCenterLatitude = this.lastSeenLeftAtLatitude + ((this.lastSeenRightAtLatitude - this.lastSeenLeftAtLatitude) * 0.5);
                // The centre is set after the spans here, so span changes are raised before centre
                // changes, unlike the other branches, which set the centre first.
                this.MapCenterLongitude = this.lastSeenLeftAtLongitude + ((this.lastSeenRightAtLongitude - this.lastSeenLeftAtLongitude) * 0.5);
            }
            else if (this.showLeft)
            {
                // Only the left side shows here, so the map centres on its stored position with
                // the same fixed 0.3 degree span used for the phone location.
                this.MapCenterLatitude = this.lastSeenLeftAtLatitude;
                this.MapCenterLongitude = this.lastSeenLeftAtLongitude;
                this.MapSpanLongitude = 0.3;
                this.MapSpanLatitude = 0.3;
            }
            else if (this.showRight)
            {
                // Mirrors the left-only case for the right position.
                this.MapCenterLatitude = this.lastSeenRightAtLatitude;
                this.MapCenterLongitude = this.lastSeenRightAtLongitude;
                this.MapSpanLongitude = 0.3;
                this.MapSpanLatitude = 0.3;
            }
        }
    }
}
