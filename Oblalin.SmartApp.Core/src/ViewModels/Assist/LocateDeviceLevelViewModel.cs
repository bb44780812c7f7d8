/*
 * Drives a screen that helps the user find their sound processors by showing a live
 * signal-strength level for the left and right side. The constructor subscribes to device and
 * connection messages, reads the current availability of both sides from the connection service
 * and seeds the two level values. Connection messages keep the connected flags up to date and
 * start or stop RSSI reading per side, while device messages carry the new RSSI values into the
 * bound level properties. RSSI reading runs only while the view reports itself active through
 * ViewIsActive, and Clear must be called to drop both message subscriptions.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    using Audiology.General;
    using Oblalin.SmartApp.Core.Services.Connection;
    using Oblalin.SmartApp.Core.Services.Settings;
    using MvvmCross;
    using MvvmCross.Plugin.Messenger;

    // The value we use to display a RSSI graph for a sound processor that cannot be found
    // needs to be a charge that is smaller than what we can get from the connection service
    // for a connected sound processor. Which is somewhere in the range -50 -> -80
    public class LocateDeviceLevelViewModel : ViewModelBase
    {
        /// <summary>
        /// Negated when used, so a side that is not connected shows a level of -100.
        /// </summary>
        private const int RSSI_DISPLAY_VALUE_WHEN_SP_DISCONNECTED = 100;
        private const int RSSI_MAXIMUM_LEVEL_VALUE = 100;
        private const int RSSI_MINIMUM_LEVEL_VALUE = 0;
        private IConnectionService connectionService;
        private ISettingsService settingsService;
        /// <summary>
        /// The tokens are held in fields because an MvvmCross messenger subscription only lasts
        /// while its token is still referenced; Clear releases them.
        /// </summary>
        private MvxSubscriptionToken deviceUpdateToken;
        private MvxSubscriptionToken connectStatusToken;
        private bool deviceLeftConnected;
        private bool deviceRightConnected;
        private int rssiLevelLeft;
        private int rssiLevelRight;
        private bool viewIsActive;

        /// <summary>
        /// The order matters: the connected flags are read from the connection service before
        /// UpdateRSSIDisplayValues, because that method picks between the live RSSI and the
        /// disconnected value from those fields. The fields are set directly here, so no property
        /// change is raised during construction.
        /// </summary>
        public LocateDeviceLevelViewModel()
            : base()
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            this.deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(this.OnDeviceUpdate);
            this.connectStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(this.OnConnectStatusUpdate);
            this.settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            this.connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            this.deviceLeftConnected = this.connectionService.Devices[Side.Left].Available;
            this.deviceRightConnected = this.connectionService.Devices[Side.Right].Available;
            this.UpdateRSSIDisplayValues();
        }

        /// <summary>
        /// Each token is nulled after unsubscribing, so calling Clear more than once does nothing
        /// further.
        /// </summary>
        public override void Clear()
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            if (deviceUpdateToken != null)
            {
                messenger.Unsubscribe<DeviceUpdateMessage>(deviceUpdateToken);
                deviceUpdateToken = null;
            }

            if (connectStatusToken != null)
            {
                messenger.Unsubscribe<ConnectStatusMessage>(connectStatusToken);
                connectStatusToken = null;
            }
        }

        public bool ViewIsActive
        {
            get
            {
                return this.viewIsActive;
            }

            // Reading is started or stopped only for sides that are available right now; a side
            // that connects later is started from OnConnectStatusUpdate while the view is active.
            set
            {
                this.viewIsActive = value;

                if (this.viewIsActive)
                {
                    this.StartReadingRssiLevel();
                }
                else
                {
                    this.StopReadingRssiLevel();
                }
            }
        }

        public string TitleText
        {
            get
            {
                // The plural title is used only when serials are stored for both sides; with one
                // or neither stored the singular title is returned.
                if (this.DeviceLeftShow && this.DeviceRightShow)
                {
                    return TextSource.GetText("LocateDevice.Level.MySoundprocessors");
                }
                else
                {
                    return TextSource.GetText("LocateDevice.Level.MySoundprocessor");
                }
            }
        }

        public string GettingFartherAwayText => TextSource.GetText("LocateDevice.Level.FartherAway");

        public string GettingCloserText => TextSource.GetText("LocateDevice.Level.Closer");

        public bool DeviceLeftShow
        {
            get
            {
                // Visibility comes from the stored serial number, not from the connection, so a
                // side with a stored serial is shown even while it is disconnected.
                return !string.IsNullOrEmpty(this.settingsService.SerialLeftSide);
            }
        }

        public bool DeviceLeftConnected
        {
            get
            {
                return this.deviceLeftConnected;
            }

            set
            {
                this.deviceLeftConnected = value;
                this.RaisePropertyChanged(() => this.DeviceLeftConnected);
            }
        }

        public bool DeviceRightShow
        {
            get
            {
                return !string.IsNullOrEmpty(this.settingsService.SerialRightSide);
            }
        }

        public bool DeviceRightConnected
        {
            get
            {
                return this.deviceRightConnected;
            }

            set
            {
                this.deviceRightConnected = value;
                this.RaisePropertyChanged(() => this.DeviceRightConnected);
            }
        }

        // The signal meter view uses a min/max value so that the signal bars don't get frozen
        // at either far left or right if the signal strength is above or below those values
        public int RssiLevelLeft
        {
            get
            {
                return rssiLevelLeft;
            }

            set
            {
                // The value is stored as delivered, with no clamping to the minimum and maximum
                // values, and a change notification is raised on every set, even when the value is
                // unchanged.
                rssiLevelLeft = value;
                RaisePropertyChanged(() => RssiLevelLeft);
            }
        }

        // The signal meter view uses a min/max value so that the signal bars don't get frozen
        // at either far left or right if the signal strength is above or below those values
        public int RssiLevelRight
        {
            get
            {
                return rssiLevelRight;
            }

            set
            {
                this.rssiLevelRight = value;
                this.RaisePropertyChanged(() => this.RssiLevelRight);
            }
        }

        public int RssiLevelMaximumValue
        {
            get
            {
                return RSSI_MAXIMUM_LEVEL_VALUE;
            }
        }

        public int RssiLevelMinimumValue
        {
            get
            {
                return RSSI_MINIMUM_LEVEL_VALUE;
            }
        }

        /// <summary>
        /// Both sides are checked in turn, and a side whose device is not available is skipped
        /// instead of started.
        /// </summary>
        private void StartReadingRssiLevel()
        {
            Side[] sides = new Side[] { Side.Left, Side.Right };
            foreach (var side in sides)
            {
                if (this.connectionService.Devices[side].Available)
                {
                    this.connectionService.Devices[side].StartReadingRssiLevel();
                }
            }
        }

        private void StopReadingRssiLevel()
        {
            Side[] sides = new Side[] { Side.Left, Side.Right };
            foreach (var side in sides)
            {
                if (this.connectionService.Devices[side].Available)
                {
                    this.connectionService.Devices[side].StopReadingRssiLevel();
                }
            }
        }

        /// <summary>
        /// On Connected only the flag of the side in the message is refreshed, and reading starts
        /// for it if the view is active; the level itself is not refreshed here and changes once an
        /// RssiChange device update arrives.
        /// </summary>
        private void OnConnectStatusUpdate(ConnectStatusMessage message)
        {
            if (message.Status == ConnectionProgressStatus.Connected)
            {
                if (message.Side == Side.Left)
                {
                    this.DeviceLeftConnected = this.connectionService.Devices[message.Side].Available;
                }

                if (message.Side == Side.Right)
                {
                    this.DeviceRightConnected = this.connectionService.Devices[message.Side].Available;
                }

                if (this.ViewIsActive)
                {
                    if (this.connectionService.Devices[message.Side].Available)
                    {
                        this.connectionService.Devices[message.Side].StartReadingRssiLevel();
                    }
                }
            }
            else if (message.Status == ConnectionProgressStatus.Disconnected || message.Status == ConnectionProgressStatus.BluetoothStateOff)
            {
                if (message.Side == Side.Left)
                {
                    this.DeviceLeftConnected = this.connectionService.Devices[message.Side].Available;
                    this.connectionService.Devices[message.Side].StopReadingRssiLevel();
                }

                if (message.Side == Side.Right)
                {
                    this.DeviceRightConnected = this.connectionService.Devices[message.Side].Available;
                    this.connectionService.Devices[message.Side].StopReadingRssiLevel();
                }

                this.UpdateRSSIDisplayValues();
            }
            else if (message.Status == ConnectionProgressStatus.Searching)
            {
                this.DeviceLeftConnected = this.connectionService.Devices[Side.Left].Available;
                this.DeviceRightConnected = this.connectionService.Devices[Side.Right].Available;
            }

            // Raised for every status, including ones not handled above, so bound views re-read
            // whether each side should be shown.
            this.RaisePropertyChanged(() => this.DeviceRightShow);
            this.RaisePropertyChanged(() => this.DeviceLeftShow);
        }

        /// <summary>
        /// Only RssiChange updates are used; the sender is cast to IConnectionDevice and its Side
        /// selects which level receives its current Rssi.
        /// </summary>
        private void OnDeviceUpdate(DeviceUpdateMessage message)
        {
            if (message.Status == DeviceUpdateState.RssiChange)
            {
                var device = (IConnectionDevice)message.Sender;
                if (device.Side == Side.Left)
                {
                    this.RssiLevelLeft = device.Rssi;
                }

                if (device.Side == Side.Right)
                {
                    this.RssiLevelRight = device.Rssi;
                }
            }
        }

        // This method updates the RSSI level display used on the locate sound processor level view with the correct values
        private void UpdateRSSIDisplayValues()
        {
            // Example: with the left side connected and reporting -65, RssiLevelLeft becomes -65;
            // with the right side not connected, RssiLevelRight becomes -100.
            this.RssiLevelLeft = deviceLeftConnected ? this.connectionService.Devices[Side.Left].Rssi : -RSSI_DISPLAY_VALUE_WHEN_SP_DISCONNECTED;
            this.RssiLevelRight = deviceRightConnected ? this.connectionService.Devices[Side.Right].Rssi : -RSSI_DISPLAY_VALUE_WHEN_SP_DISCONNECTED;
        }
    }
}
