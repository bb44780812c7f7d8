/*
 * Builds the system info screen for up to two sound processors. A side is shown only when the
 * connection service has a device for it and a serial is stored for that side. SideFirst is filled
 * first, so a right-only setup puts the right side in SideFirst and leaves SideSecond null.
 * HardwareFirmwareRevision joins whatever sides exist, and CloseCommand closes the screen.
 */
using MvvmCross.Navigation;
using MvvmCross;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    public class SoundprocessorInfoViewModel : ViewModelBase
    {
        private IMvxNavigationService navigationService;

        public SoundprocessorInfoViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
			ScreenName = TrackScreens.AssistSystemInfo;

			if (ShouldDisplaySide(Side.Left))
                SideFirst = new SideInformationViewModel(Side.Left);

            if (ShouldDisplaySide(Side.Right))
            {
                // Left is taken first when present, so SideSecond is set only when both sides are
                // shown.
                if (SideFirst == null)
                    SideFirst = new SideInformationViewModel(Side.Right);
                else
                    SideSecond = new SideInformationViewModel(Side.Right);
            }
        }

        public SideInformationViewModel SideFirst { get; set; }
        public SideInformationViewModel SideSecond { get; set; }

        /// <summary>
        /// A new command is created on each read.
        /// </summary>
        public IMvxAsyncCommand CloseCommand => new MvxAsyncCommand(async () =>
        {
            await navigationService.Close(this);
        });

        public string HardwareFirmwareRevision
        {
            get
            {
                // With both sides it gives "leftRevision / rightRevision"; with one side it gives
                // just that value; with none it gives an empty string.
                if (SideFirst!= null && SideSecond != null)
                {
                    return $"{SideFirst.HardwareAndFirmwareRevision} / {SideSecond.HardwareAndFirmwareRevision}";
                }
                else if (SideFirst != null)
                {
                    return SideFirst.HardwareAndFirmwareRevision;
                }
                else if (SideSecond != null)
                {
                    return SideSecond.HardwareAndFirmwareRevision;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        private bool ShouldDisplaySide(Side side)
        {
            var settingService = Mvx.IoCProvider.Resolve<ISettingsService>();
            var connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            // A side whose device is missing is never shown. This keeps SideInformationViewModel
            // from being built without a device.
            if (connectionService.Devices[side] != null)
            {
                if (side == Side.Left)
                    return !string.IsNullOrEmpty(settingService.SerialLeftSide);
                else if (side == Side.Right)
                    return !string.IsNullOrEmpty(settingService.SerialRightSide);
            }
            return false;
        }
    }
}
