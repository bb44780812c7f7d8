/*
 * Represents one selectable melody that, when chosen, is played on the sound processors through
 * the connection service. Device update messages lock the item while the devices synchronize and,
 * once they are synchronized, unlock it and clear its selection. An unpair message calls Clear,
 * which ends the device update subscription so the item stops reacting to synchronization.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    using System.Threading.Tasks;
    using System.Windows.Input;
    using AlveTro.ISoundProcessors;
    using Oblalin.SmartApp.Core.Services.Connection;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Plugin.Messenger;

    /// <summary>
    /// The melody item view model.
    /// </summary>
    public class MelodyItem : ViewModelBase
    {
        private ICommand selectionCommand;
        private MvxSubscriptionToken deviceUpdateToken;
        private readonly MvxSubscriptionToken unpairDeviceToken;
        private bool selected;
        private bool enabled;

        /// <summary>
        /// Items start enabled and unselected; both setters raise change notifications for bound
        /// views.
        /// </summary>
        public MelodyItem(Melody melody, string name)
            : base()
        {
            this.Name = name;
            this.Melody = melody;
            this.Enabled = true;
            this.Selected = false;
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            this.deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(this.OnDeviceUpdate);
            this.unpairDeviceToken = messenger.SubscribeOnMainThread<UnpairDeviceMessage>(this.HandleUnpairDeviceStateChanged);
        }

        public string Name { get; }

        public Melody Melody { get; }

        public ICommand SelectionCommand
        {
            get
            {
                // The command is created on first read and then reused for later reads.
                this.selectionCommand = this.selectionCommand ?? new MvxCommand(
                    () =>
                    {
                        // Selected is set before playback starts and is cleared only when a
                        // Synchronized device update arrives.
                        this.Selected = true;
                        this.InvokeOnMainThread(
                            async () =>
                            {
                                var connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
                                // PlayMelody runs on a thread-pool task so the main thread is not
                                // blocked while it runs.
                                await Task.Run(() => connectionService.PlayMelody(this.Melody));
                            },
                            true);
                    });
                return this.selectionCommand;
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            private set
            {
                this.enabled = value;
                this.RaisePropertyChanged(() => this.Enabled);
            }
        }

        public bool Selected
        {
            get
            {
                return this.selected;
            }

            private set
            {
                this.selected = value;
                this.RaisePropertyChanged(() => this.Selected);
            }
        }

        /// <summary>
        /// Only the device update subscription is released here; the token is nulled so a second
        /// call does nothing.
        /// </summary>
        public override void Clear()
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            if (deviceUpdateToken != null)
            {
                messenger.Unsubscribe<DeviceUpdateMessage>(deviceUpdateToken);
                deviceUpdateToken = null;
            }
        }

        /// <summary>
        /// On platform update, update view
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        private void OnDeviceUpdate(DeviceUpdateMessage message)
        {
            // Synchronizing disables the item; Synchronized enables it again and clears the
            // selection, and any other status leaves both unchanged.
            if (message.Status == DeviceUpdateState.Synchronizing)
            {
                this.Enabled = false;
            }
            else if (message.Status == DeviceUpdateState.Synchronized)
            {
                this.Enabled = true;
                this.Selected = false;
            }
        }

        /// <summary>
        /// On unpairing of a device, stop listening for device updates
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        private void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
        {
            // After unpairing, Clear ends the device update subscription, so later Synchronizing
            // or Synchronized updates no longer change Enabled or Selected.
            this.Clear();
        }
    }
}
