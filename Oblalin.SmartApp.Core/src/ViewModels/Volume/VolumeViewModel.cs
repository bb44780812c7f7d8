/*
 * Drives a volume screen with four sliders, one for each side and for each of the microphone and
 * streaming levels. VolumeViewModel creates the SliderModel instances and pairs each with the
 * slider of the same mode on the other side. It also pushes the link setting to all four. A slider
 * shows the level from IConnectionService.Devices, tracks the user's value while it is dragged,
 * and writes the device level only when the drag ends. When linked, the opposite slider follows at
 * the offset captured at drag start, and mute requests go to both sides. Updates arrive through
 * messenger subscriptions on the main thread and refresh levels, mute and enabled state. Clear
 * removes these subscriptions.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using MvvmCross.WeakSubscription;

namespace Oblalin.SmartApp.Core.ViewModels.Volume
{
    /// <summary>
    /// The object initializer sets CurrentSide and IsStreaming only after the constructor has run.
    /// For that reason the constructor subscribes only to unpair messages, and the subscriptions
    /// that depend on side and mode are made in InitValues.
    /// </summary>
    public class SliderModel : ViewModelBase
    {
        private ICommand muteToggle;
        private ICommand volumeChangeBegin;
        private ICommand volumeChangeApply;

        /// <summary>
        /// volumeUserCurrent is what the slider shows and can be fractional after a device update.
        /// volumeCurrent is the last level taken from the device. InitValues writes both fields
        /// directly, without raising change notifications.
        /// </summary>
        public float volumeUserCurrent;
        public float volumeCurrent;

        private IConnectionService connectionService;
        /// <summary>
        /// Holds the difference between this slider and the opposite one, captured when a drag
        /// starts. Example: left at 8 and right at 5 gives 3, so dragging left to 10 sets right to
        /// 7.
        /// </summary>
        private float linkedOffset;

        private MvxSubscriptionToken connectionStatusToken;
        private MvxSubscriptionToken deviceUpdateToken;
        private MvxSubscriptionToken unpairDeviceToken;

        private bool mute = false;

        /// <summary>
        /// The lock is static, so it is shared by every SliderModel. Mute changes for both sides
        /// and both modes therefore run one at a time.
        /// </summary>
        private static readonly object applyMuteLock = new object();

        IMvxNavigationService navigationService;

        /// <summary>
        /// Must be set before LinkStereo becomes true, because the linked paths call it directly.
        /// </summary>
        public SliderModel OppositeSide;
        public Side CurrentSide;
        public bool IsStreaming;

        public SliderModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();

            IMvxMessenger messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

            // The unpair handler calls Clear, which also drops this subscription.
            unpairDeviceToken = messenger.SubscribeOnMainThread<UnpairDeviceMessage>(HandleUnpairDeviceStateChanged);
        }

        /// <summary>
        /// Each token is unsubscribed and then set to null, so a second call finds nothing to
        /// remove and does nothing.
        /// </summary>
        public override void Clear()
        {
            IMvxMessenger messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            if (connectionStatusToken != null)
            {
                messenger.Unsubscribe<ConnectStatusMessage>(connectionStatusToken);
                connectionStatusToken = null;
            }

            if (deviceUpdateToken != null)
            {
                messenger.Unsubscribe<DeviceUpdateMessage>(deviceUpdateToken);
                deviceUpdateToken = null;
            }

            if (unpairDeviceToken != null)
            {
                messenger.Unsubscribe<UnpairDeviceMessage>(unpairDeviceToken);
                unpairDeviceToken = null;
            }
        }

        /// <summary>
        /// Availability is read fresh on every access and is not stored. Handlers therefore raise
        /// IsDisabled explicitly when connection or mute state changes.
        /// </summary>
        public bool IsDisabled => !connectionService.Devices[CurrentSide].Available;

        public bool StreamingState { get; private set; }

        public float VolumeMax => 13.0f;

        public float VolumeMin => 1.0f;

        /// <summary>
        /// Truncates toward zero, so 7.8 shows as 7.
        /// </summary>
        public float VolumeDisplay => (int)volumeUserCurrent;

        /// <summary>
        /// Receives an absolute target, because the caller has already subtracted the offset. It
        /// clamps the target to 1..VolumeMax, whereas the user setter's lower bound is 0. Example:
        /// left dragged to 2 with offset 3 gives -1, which becomes 1. It neither writes the device
        /// nor touches OppositeSide, so linking cannot bounce back.
        /// </summary>
        public void ApplyLinkedVolumeByDelta(float volume)
        {
            volumeUserCurrent = volume;
            volumeUserCurrent = volumeUserCurrent < 1.0f ? 1.0f
                : volumeUserCurrent > this.VolumeMax ? this.VolumeMax : volumeUserCurrent;

            RaisePropertyChanged(() => VolumeUserCurrent);
            RaisePropertyChanged(() => VolumeDisplay);
        }

        // Value to support slider UI
        public float VolumeUserCurrent
        {
            get
            {
                // Truncating here makes the binding see whole steps even when the stored value is
                // fractional.
                return (int)volumeUserCurrent;
            }

            set
            {
                // ToInt truncates the decimals (intended).
                int val = (int)value;

                // The int is compared with the float field, so they match only when the stored
                // value is already a whole number.
                if(val == volumeUserCurrent)
                {
                    // Seem to be an issue with TwoWay binding raising the event with the same value - so force refresh
                    RaisePropertyChanged(() => VolumeUserCurrent);
                    return;
                }

                // Clamps to 0..VolumeMax, so 15 becomes 13 and -2 becomes 0. Only the value held
                // in memory changes; the device is written later by ApplyUserVolume.
                volumeUserCurrent = val < 0 ? 0.0f
                    : val > VolumeMax ? VolumeMax : val;

                // The opposite slider follows unless it is muted. The offset comes from the last
                // VolumeChangeBegin and starts at 0.
                if (LinkStereo && !OppositeSide.Mute)
                {
                    OppositeSide.ApplyLinkedVolumeByDelta(volumeUserCurrent - linkedOffset);
                }

                RaisePropertyChanged(() => VolumeUserCurrent);
                RaisePropertyChanged(() => VolumeDisplay);
            }
        }

        // Value to represent device (from configuration)
        public float VolumeCurrent
        {
            get
            {
                return volumeCurrent;
            }

            // A device-side value overwrites the user value, so the slider jumps to the device
            // level. Only VolumeUserCurrent and VolumeDisplay are raised, not VolumeCurrent
            // itself.
            set
            {
                volumeCurrent = value < 0.0f ? 0.0f
                    : value > VolumeMax ? VolumeMax : value;

                volumeUserCurrent = volumeCurrent;

                RaisePropertyChanged(() => VolumeUserCurrent);
                RaisePropertyChanged(() => VolumeDisplay);
            }
        }

        /// <summary>
        /// Built once and cached. It reads both sides through the truncating getters, so the
        /// captured offset is a whole number.
        /// </summary>
        public ICommand VolumeChangeBegin => volumeChangeBegin ?? (volumeChangeBegin = new MvxCommand(() =>
        {
            if(LinkStereo) {
                linkedOffset = VolumeUserCurrent - OppositeSide.VolumeUserCurrent;
            }
        }));

        /// <summary>
        /// Writes the truncated value to StreamingLevel or VolumeLevel, depending on the mode, and
        /// then sends a tracking event carrying the value. The write and the event are skipped when
        /// the device is missing, unavailable or locally muted.
        /// </summary>
        public void ApplyUserVolume()
        {
            IConnectionDevice device = connectionService.Devices[CurrentSide];
            if (device != null && device.Available && !Mute)
            {               
                if (IsStreaming)
                {
                    device.StreamingLevel = (int)volumeUserCurrent;
                }
                else
                {
                    device.VolumeLevel = (int)volumeUserCurrent;
                }

                string controlName;
                if (IsStreaming)
                {
                    controlName = CurrentSide == Side.Left ? "Streaming Volume Left" : "Streaming Volume Right";
                }
                else
                {
                    controlName = CurrentSide == Side.Left ? "Microphone Volume Left" : "Microphone Volume Right";
                }
                Tracking.SendEvent(TrackingEventCategory.Volume, controlName, volumeUserCurrent.ToString());
            }
        }

        // Value to represent end of slider event.
        public ICommand VolumeChangeApply => volumeChangeApply ?? (volumeChangeApply = new MvxCommand(() =>
        {
            // Task.Run moves the work off the main thread, so the property changes below are
            // raised from a worker thread.
            InvokeOnMainThread(async () =>
            {
                await Task.Run(() =>
                {
                    // If the value is already whole, the setter takes its equal-value path and
                    // only refreshes the binding.
                    VolumeUserCurrent = (float)System.Math.Floor(volumeUserCurrent);
                    ApplyUserVolume();

                    if (LinkStereo)
                    {
                        // The opposite slider already holds its linked value from the drag, so
                        // this step only writes that value to its device.
                        OppositeSide.ApplyUserVolume();
                    }
                });
            });
        }));

        /// <summary>
        /// Callers cannot await this method, so the Mute setter returns before the device is
        /// written. Inside the lock, a request that matches the device's current mute flag returns
        /// early: no message is published and no tracking event is sent.
        /// </summary>
        public async void ApplyMute(bool mute)
        {
            await Task.Run(() =>
            {
                lock (applyMuteLock)
                {
                    IMvxMessenger messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
                    string controlName = string.Empty;

                    if (IsStreaming)
                    {
                        if (connectionService.Devices[CurrentSide].StreamingMute.Equals(mute))
                        {
                            return;
                        }

                        // MuteWillChange lets VolumeViewModel disable the screen until a
                        // MuteChange message arrives.
                        messenger.Publish(new DeviceUpdateMessage(this)
                        {
                            Status = DeviceUpdateState.MuteWillChange,
                            Side = CurrentSide
                        });

                        if (mute)
                        {
                            RaisePropertyChanged(() => this.IsDisabled);
                            // The mute order is: VolumeCurrent set to 0, which also zeroes the
                            // user value, then the local flag, then the device. The unmute order
                            // is: clear the device flag first, then restore the slider from the
                            // device's StreamingLevel.
                            this.VolumeCurrent = 0;
                            this.mute = mute;
                            RaisePropertyChanged(() => Mute);

                            connectionService.Devices[CurrentSide].StreamingMute = true;
                        }
                        else
                        {
                            connectionService.Devices[CurrentSide].StreamingMute = false;
                            this.VolumeCurrent = connectionService.Devices[CurrentSide].StreamingLevel;
                            RaisePropertyChanged(() => this.IsDisabled);
                            this.mute = false;
                            RaisePropertyChanged(() => Mute);
                        }

                        controlName = CurrentSide == Side.Left ? "Streaming Volume Left" : "Streaming Volume Right";
                    }
                    else
                    {
                        if (connectionService.Devices[CurrentSide].VolumeMute.Equals(mute))
                        {
                            return;
                        }

                        messenger.Publish(new DeviceUpdateMessage(this)
                        {
                            Status = DeviceUpdateState.MuteWillChange,
                            Side = CurrentSide
                        });

                        // This branch leaves the local mute field and level untouched. They are
                        // refreshed only when UpdateMute runs on a later MuteChange or
                        // connect-status message.
                        connectionService.Devices[CurrentSide].VolumeMute = mute;

                        controlName = CurrentSide == Side.Left ? "Microphone Volume Left" : "Microphone Volume Right";
                    }

                    Tracking.SendEvent(TrackingEventCategory.Volume, controlName, mute ? TrackingEventLables.Mute : TrackingEventLables.Unmute);
                }
            });
        }

        public bool Mute
        {
            get
            {
                // Returns the locally cached flag, not the device state.
                return mute;
            }

            set
            {
                // Apply mute asynchronously - if volume change is performed shortly after changing mute, we need to ensure that preset is being set properly.
                ApplyMute(value);

                if(LinkStereo)
                {
                    // The opposite side gets the same request, and the static lock queues the two.
                    OppositeSide.ApplyMute(value);
                }
            }
        }

        public ICommand MuteToggle => muteToggle ?? (muteToggle = new MvxCommand(() =>
        {
            InvokeOnMainThread(async () =>
            {
                await Task.Run(() =>
                {
                    // The lambda returns the assigned value, and the resulting Task<bool> result
                    // is discarded.
                    return Mute = !Mute;
                });
            });
        }));

        /// <summary>
        /// Set for all four sliders through VolumeViewModel.LinkStereo.
        /// </summary>
        public bool LinkStereo { get; set; }

        /// <summary>
        /// VolumeViewModel's constructor calls this once per slider, after CurrentSide and
        /// IsStreaming are set, because the level read depends on both.
        /// </summary>
        public void InitValues()
        {
            IMvxMessenger messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

            if (IsStreaming)
            {
                volumeCurrent = connectionService.Devices[CurrentSide].StreamingLevel;
            }
            else
            {
                volumeCurrent = connectionService.Devices[CurrentSide].VolumeLevel;
            }

            volumeUserCurrent = volumeCurrent;

            deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(HandleDeviceUpdateMessage);
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(HandleConnectStatusMessage);
        }

        private void HandleConnectStatusMessage(ConnectStatusMessage message)
        {
            // Only a Connected status reloads the level. Any status refreshes IsDisabled and the
            // mute state.
            if (message.Status == ConnectionProgressStatus.Connected)
            {
                VolumeCurrent = IsStreaming 
                    ? connectionService.Devices[CurrentSide].StreamingLevel 
                    : connectionService.Devices[CurrentSide].VolumeLevel;
            }

            RaisePropertyChanged(() => this.IsDisabled);
            UpdateMute();
        }

        private void HandleDeviceUpdateMessage(DeviceUpdateMessage message)
        {
            // Messages for the other side are ignored. The status checks below are independent
            // ifs, so each one that matches runs.
            if (message.Side == CurrentSide)
            {
                if (message.Status == DeviceUpdateState.MuteChange)
                {
                    HandleMuteChange();
                }

                // A level change is taken only by the slider whose mode matches it. Microphone
                // changes ignore streaming sliders and the reverse.
                if (message.Status == DeviceUpdateState.MicrophoneVolumeChange && !IsStreaming)
                {
                    VolumeCurrent = connectionService.Devices[CurrentSide].VolumeLevel;
                }

                if (message.Status == DeviceUpdateState.StreamingVolumeChange && IsStreaming)
                {
                    VolumeCurrent = connectionService.Devices[CurrentSide].StreamingLevel;
                }

                if (message.Status == DeviceUpdateState.ActiveProgramChanged)
                {
                    VolumeCurrent = IsStreaming 
                        ? connectionService.Devices[CurrentSide].StreamingLevel 
                        : connectionService.Devices[CurrentSide].VolumeLevel;
                }
            }
        }

        private void HandleMuteChange()
        {
            // When the device is unavailable, nothing is updated here, so IsDisabled and Mute keep
            // their previous notifications.
            if (connectionService.Devices[CurrentSide].Available)
            {
                VolumeCurrent = IsStreaming 
                    ? connectionService.Devices[CurrentSide].StreamingLevel 
                    : connectionService.Devices[CurrentSide].VolumeLevel;

                RaisePropertyChanged(() => this.IsDisabled);
                UpdateMute();
            }
        }

        /// <summary>
        /// Writes the field rather than the Mute property, which would call ApplyMute and push the
        /// value back to the device. An unavailable device is shown as muted. Mute is raised even
        /// when the value is unchanged.
        /// </summary>
        private void UpdateMute()
        {
            if (connectionService.Devices[CurrentSide].Available)
            {
                if (IsStreaming)
                {
                    mute = connectionService.Devices[CurrentSide].StreamingMute;
                }
                else
                {
                    mute = connectionService.Devices[CurrentSide].VolumeMute;
                }
            }
            else
            {
                mute = true;
            }

            RaisePropertyChanged(() => Mute);
        }

        /// <summary>
        /// Nothing is awaited; the handler only drops this slider's subscriptions.
        /// </summary>
        private async void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
        {
            Clear();
        }
    }

    public class VolumeViewModel : ViewModelBase
    {
        private readonly IConnectionService connectionService;
        private readonly ISettingsService settingsService;
        private readonly IProgramRepository programRepository;

        private bool linkStereo = false;

        /// <summary>
        /// The side list walked by CheckLiveListenMode.
        /// </summary>
        private static readonly Side[] LEFT_RIGHT = new[]
        {
               Side.Left, Side.Right
        };

        private ICommand toggleLinkStereo;

        private MvxSubscriptionToken connectionStatusToken;
        private MvxSubscriptionToken deviceUpdateToken;
        private MvxSubscriptionToken unpairDeviceToken;

        IMvxNavigationService navigationService;

        public VolumeViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();

            // Sliders are paired within one mode, so linking a microphone slider never moves a
            // streaming slider.
            SliderLeftMicrophoneModel = new SliderModel { CurrentSide = Side.Left, IsStreaming = false };
            SliderRightMicrophoneModel = new SliderModel { CurrentSide = Side.Right, IsStreaming = false };

            SliderLeftMicrophoneModel.OppositeSide = SliderRightMicrophoneModel;
            SliderRightMicrophoneModel.OppositeSide = SliderLeftMicrophoneModel;

            SliderLeftMicrophoneModel.InitValues();
            SliderRightMicrophoneModel.InitValues();

            SliderLeftStreamingModel = new SliderModel { CurrentSide = Side.Left, IsStreaming = true };
            SliderRightStreamingModel = new SliderModel { CurrentSide = Side.Right, IsStreaming = true };

            SliderLeftStreamingModel.OppositeSide = SliderRightStreamingModel;
            SliderRightStreamingModel.OppositeSide = SliderLeftStreamingModel;

            SliderLeftStreamingModel.InitValues();
            SliderRightStreamingModel.InitValues();

            IMvxMessenger messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            unpairDeviceToken = messenger.SubscribeOnMainThread<UnpairDeviceMessage>(HandleUnpairDeviceStateChanged);

            // Computed once here and later only on ProgramDidChange or LiveListenChange messages.
            StreamingStateLeft = CheckStreamingMode(Side.Left);
            StreamingStateRight = CheckStreamingMode(Side.Right);

            // Subscribe to notifications on update state events, provide initial state value for both devices
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(message =>
            {
                // Linking survives only while both sides are available. Once it drops, the field
                // itself is false, so it stays off after reconnection. Example: linked, right
                // disconnects, LinkStereo becomes false, and when right reconnects it remains
                // false until the user toggles it.
                LinkStereo = linkStereo && RightSideIsEnabled && LeftSideIsEnabled;
                RaisePropertyChanged(() => LinkUnlinkVisible);
                RaisePropertyChanged(() => LinkUnlinkEnabled);
                RaisePropertyChanged(() => RightSideIsEnabled);
                RaisePropertyChanged(() => LeftSideIsEnabled);
                RaisePropertyChanged(() => LeftIsVisible);
                RaisePropertyChanged(() => RightIsVisible);
                RaisePropertyChanged(() => IsDisabled);
            });

            deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(message =>
            {
                if (message.Status == DeviceUpdateState.ProgramDidChange || message.Status == DeviceUpdateState.LiveListenChange)
                {
                    // If any available device is in live listen, both streaming flags are forced
                    // off whatever program is active.
                    if (CheckLiveListenMode())
                    {
                        // Clear streaming mode in Live Listen.
                        if (StreamingStateLeft)
                        {
                            StreamingStateLeft = false;
                            RaisePropertyChanged(() => StreamingStateLeft);
                        }

                        if (StreamingStateRight)
                        {
                            StreamingStateRight = false;
                            RaisePropertyChanged(() => StreamingStateRight);
                        }
                    }
                    else
                    {
                        bool isStreamingLeft = CheckStreamingMode(Side.Left);
                        bool isStreamingRight = CheckStreamingMode(Side.Right);

                        // Notifications are raised only when a flag actually changes.
                        if (StreamingStateLeft != isStreamingLeft)
                        {
                            StreamingStateLeft = isStreamingLeft;
                            RaisePropertyChanged(() => StreamingStateLeft);
                        }

                        if (StreamingStateRight != isStreamingRight)
                        {
                            StreamingStateRight = isStreamingRight;
                            RaisePropertyChanged(() => StreamingStateRight);
                        }
                    }
                }

                // Any slider's mute attempt, on either side, disables the whole screen until a
                // MuteChange message arrives.
                if (message.Status == DeviceUpdateState.MuteWillChange)
                {
                    IsDisabled = true;
                    RaisePropertyChanged(() => IsDisabled);
                }

                if (message.Status == DeviceUpdateState.MuteChange)
                {
                    IsDisabled = false;
                    RaisePropertyChanged(() => IsDisabled);
                }
            });
        }

        /// <summary>
        /// Drops this view model's own subscriptions and calls Clear on the two streaming sliders.
        /// </summary>
        public override void Clear()
        {
            IMvxMessenger messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            if (connectionStatusToken != null)
            {
                messenger.Unsubscribe<ConnectStatusMessage>(connectionStatusToken);
                connectionStatusToken = null;
            }

            if (deviceUpdateToken != null)
            {
                messenger.Unsubscribe<DeviceUpdateMessage>(deviceUpdateToken);
                deviceUpdateToken = null;
            }

            if (unpairDeviceToken != null)
            {
                messenger.Unsubscribe<UnpairDeviceMessage>(unpairDeviceToken);
                unpairDeviceToken = null;
            }

            if (SliderLeftStreamingModel != null)
            {
                SliderLeftStreamingModel.Clear();
            }

            if (SliderRightStreamingModel != null)
            {
                SliderRightStreamingModel.Clear();
            }
        }

        public SliderModel SliderLeftMicrophoneModel { get; set; }
        public SliderModel SliderLeftStreamingModel { get; set; }
        public SliderModel SliderRightMicrophoneModel { get; set; }
        public SliderModel SliderRightStreamingModel { get; set; }

        /// <summary>
        /// Visibility is delegated to Helper.SideShouldBeDisplayed, while the enabled state is just
        /// the device's current availability.
        /// </summary>
        public bool LeftIsVisible => Helper.SideShouldBeDisplayed(Side.Left, connectionService, settingsService);

        public bool LeftSideIsEnabled => connectionService.Devices[Side.Left].Available;

        public bool RightIsVisible => Helper.SideShouldBeDisplayed(Side.Right, connectionService, settingsService);

        public bool RightSideIsEnabled => connectionService.Devices[Side.Right].Available;

        /// <summary>
        /// Set by mute messages and raised by connect-status messages.
        /// </summary>
        public bool IsDisabled { get; set; }

        public bool StreamingStateLeft { get; private set; }
        public bool StreamingStateRight { get; private set; }

        public bool LinkStereo
        {
            get { return linkStereo; }
            // The setter does not check availability; the connect-status handler turns linking off
            // when a side is lost.
            set
            {
                linkStereo = value;

                SliderLeftMicrophoneModel.LinkStereo = value;
                SliderLeftStreamingModel.LinkStereo = value;

                SliderRightMicrophoneModel.LinkStereo = value;
                SliderRightStreamingModel.LinkStereo = value;

                RaisePropertyChanged(() => LinkStereo);
            }
        }

        /// <summary>
        /// The link control is shown only when both sides are shown, and is enabled only when both
        /// devices are available.
        /// </summary>
        public bool LinkUnlinkVisible => this.LeftIsVisible && this.RightIsVisible;

        public bool LinkUnlinkEnabled => this.LeftSideIsEnabled && this.RightSideIsEnabled;

        public ICommand ToggleLinkStereo => toggleLinkStereo ?? (toggleLinkStereo = new MvxCommand(() =>
        {
            LinkStereo = !LinkStereo;
        }));

        /// <summary>
        /// Returns true as soon as any available device reports live listen mode, and false
        /// otherwise.
        /// </summary>
        private bool CheckLiveListenMode()
        {
            foreach (Side side in LEFT_RIGHT)
            {
                if (connectionService.Devices[side].Available && connectionService.Devices[side].IsInLiveListenMode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only for an available device whose non-empty ProgramId resolves to a
        /// Streaming or PlusStreaming program. An unknown id yields null and therefore false.
        /// </summary>
        private bool CheckStreamingMode(Side side)
        {
            if (connectionService.Devices[side].Available && !string.IsNullOrEmpty(connectionService.Devices[side].ProgramId))
            {
                Program program = programRepository.GetById(connectionService.Devices[side].ProgramId);

                if (program != null)
                {
                    if (program.ProgramType == ProgramType.Streaming || program.ProgramType == ProgramType.PlusStreaming)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Nothing is awaited; the handler just calls Clear.
        /// </summary>
        private async void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
        {
            Clear();
        }
    }
}
