/*
 * Runs the screen that finds unpaired sound processors over Bluetooth, groups them into left/right
 * rows, and pairs and connects the row the user picks. Peripherals arrive through the detector's
 * collection event and through a two-second polling loop. Both feed an address-deduplicated
 * handler, which reads detect information on a background task, rejects unsupported units or
 * blocked firmware, and lists disconnected units on the main thread. A 20-second timer shows a
 * failure screen when nothing is found. Clear releases the event and messenger subscriptions, and
 * it is called before each failure-screen navigation and once a connection reports Connected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Settings;
using AlveTro.ISoundProcessors;
using AlveTro.SoundProcessors;
using AlveTro.SoundProcessors.Demo;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Oblalin.SmartApp.Core.Services.Timers;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
	public class DetectViewModel : ViewModelBase
	{
        /// <summary>
        /// IsPairingAllowed compares against this with exact string equality. A unit reporting
        /// exactly this firmware version is refused with the IncompatibleFirmware reason, while any
        /// other value, null included, is allowed.
        /// </summary>
        private const string NOT_SUPPORTED_FIRMWARE_VERSION = "P5432_1.0";
        /// <summary>
        /// This is the length of one search window, armed by RestartDetectingTimer. When it runs
        /// out with nothing found and nothing in progress, the no-sound-processors failure screen
        /// is shown.
        /// </summary>
        private const int DETECTING_TIME_IN_SECONDS = 20;
        /// <summary>
        /// Addresses already being handled. An address is removed again when its peripheral is
        /// rejected, has no detect information, is still connected when it would be listed or
        /// leaves pairing mode, so a later sighting is processed anew. The timeout handler treats
        /// an empty list as "nothing found".
        /// </summary>
        private readonly List<string> detectedAddresses = new List<string>();
		private readonly IConnectionService connectionService;
		private readonly ISettingsService settingsService;
        private readonly ISoundProcessorDetector soundProcessorDetector;
        private readonly ISoundProcessorFactory soundProcessorFactory;
		private MvxSubscriptionToken connectionStatusToken;
		private IMvxAsyncCommand stopSearchingCommand;
        /// <summary>
        /// Because it is static, one lock is shared by every instance. It guards the check-and-add
        /// on detectedAddresses in HandleUnpairedPeripheral, which the collection event and the
        /// polling task can both reach concurrently.
        /// </summary>
        private static readonly object discoverLock = new object();
        private ICommand pairCommand;
        private bool isDetecting;
        private bool isConnecting;
        private bool isReadingInformation;
		private bool isPairing;
		private DetectedRow selectedRow;
		/// <summary>
		/// Set when scanning is requested with Bluetooth off. HandleBluetoothChangedEvent restarts
		/// detection only when Bluetooth turns on while this is true, and StopDetectingAsync resets
		/// it to false.
		/// </summary>
		private bool shouldDetectWhenBluetoothStateOn;
        private readonly DiscardableTimer detectingTimer;
        /// <summary>
        /// The polling loop checks this between passes. StopDetectingAsync sets it to true, and
        /// StartPollingDetectedUnpairedList resets it to false before starting a new loop.
        /// </summary>
        private bool detectCancellationIsPending;
        private IMvxNavigationService navigationService;

        /// <summary>
        /// Services come from the MvvmCross IoC container. Demo mode uses a local demo detector and
        /// starts with nothing paired. Outside demo mode, if sound processors are already paired,
        /// the screen goes straight into the connecting state instead of detecting. Scanning itself
        /// begins only in StartScanningAsync.
        /// </summary>
        public DetectViewModel()
		{
			navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
			var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // Connection progress is delivered on the main thread, and only the Connected status
            // is acted on, in OnConnectStatusChanged.
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(OnConnectStatusChanged);
            detectingTimer = new DiscardableTimer();
            soundProcessorFactory = Mvx.IoCProvider.Resolve<ISoundProcessorFactory>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();

            if (settingsService.DemoMode)
            {
                AskUserForPermissions = false; // we don't need permission in the demo code.
                soundProcessorDetector = new DemoSoundProcessorDetector(false, "Demo");
                soundProcessorDetector.UnPairAllSoundProcessors();
                InitializeAndStartDetecting();
            }
            else
            {
                AskUserForPermissions = true;
                soundProcessorDetector = Mvx.IoCProvider.Resolve<ISoundProcessorDetector>();

                if (connectionService.HasPairedSoundProcessors())
                {
                    // In this branch InitializeAndStartDetecting does not run, so no detector
                    // events are hooked here.
                    isConnecting = true;
                    IsReadingInformation = false;
                    IsDetecting = true;
                    IsPairing = false;
                    connectionService.Connect();
                }
                else
                {
                    InitializeAndStartDetecting();
                }
            }
		}

		/// <summary>
		/// Undoes the subscriptions this view model makes on the detector, the timer, the messenger
		/// and each unpaired peripheral in the detector's list. The token is nulled, so a second
		/// call skips the unsubscribe.
		/// </summary>
		public override void Clear()
		{
			soundProcessorDetector.DetectedUpairedPeripherals.CollectionChanged -= DetectedUnpairedPeripheralsCollectionChanged;
			soundProcessorDetector.BluetoothStateChanged -= HandleBluetoothChangedEvent;
            if (detectingTimer != null)
            {
                detectingTimer.Timeout -= HandleDetectingTimeElapsed;
                detectingTimer.DiscardOldTimeouts();
            }

			var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
			if (connectionStatusToken != null)
			{
				messenger.Unsubscribe<ConnectStatusMessage>(connectionStatusToken);
				connectionStatusToken = null;
			}

			// Turn off the peripheral connection. It must be done explicitly since it will not change automatically.
			foreach (var unpairedPeripheral in soundProcessorDetector.DetectedUpairedPeripherals)
			{
                unpairedPeripheral.Disconnect(true);
                unpairedPeripheral.PairingModeTimeElapsed -= HandlePeripheralPairingModeTimeElapsed;
                unpairedPeripheral.ConnectedChanged -= HandleUnpairedPeripheralConnectedChanged;
            }
		}

		#region Property Declarations

		public ObservableCollection<DetectedRow> DetectedRows { get; set; }

		/// <summary>
		/// Moves the IsSelected flag from the previous row to the new one. CanPair is re-raised
		/// because it depends on the selection.
		/// </summary>
		public DetectedRow SelectedRow
		{
			get => selectedRow;
            set 
			{ 
				if (SelectedRow != null)
				{
					SelectedRow.IsSelected = false;
				}
                selectedRow = value;
                selectedRow.IsSelected = true;
				RaisePropertyChanged(() => SelectedRow); 
                RaisePropertyChanged(() => CanPair); 
			}
		}

		/// <summary>
		/// Created once, on first access, through ??=, as is PairCommand below.
		/// </summary>
		public IMvxAsyncCommand StopSearchingCommand => stopSearchingCommand ??= new MvxAsyncCommand(async () =>
        {
	        await StopSearchingAndClose();
        });

        public string StopSearchingText => TextSource.GetText("Connect.StopSearching");
		/// <summary>
		/// Both status texts come from the same method, so they always match. They are re-raised
		/// whenever IsReadingInformation is set.
		/// </summary>
		public string IsSearchingText => GetTextDescribingCurrentStatus();
		public string IsPairingText => GetTextDescribingCurrentStatus();
		public string PairSoundProcessorText => TextSource.GetText("Pairing.General.PairAndConnect");
        public ICommand PairCommand => pairCommand ??= new MvxCommand(() => PairAndConnectToSelectedItem());


        public bool IsDetecting
		{
			get => isDetecting;
            set 
			{
				isDetecting = value;
				RaisePropertyChanged(() => IsDetecting);
			}
		}

		public bool CanPair => SelectedRow != null && !IsPairing;

		public bool IsPairing
		{
			get => isPairing;
            set 
			{
				isPairing = value;
				RaisePropertyChanged(() => IsPairing);
				RaisePropertyChanged(() => CanPair);
			}
		}

		public bool CanAbortSearch => !isReadingInformation && !isConnecting && !isPairing;

		public bool ShouldSetPairingConfirmation { get; set; }

		/// <summary>
		/// This property is write-only. Besides storing the flag, it notifies both status texts,
		/// because GetTextDescribingCurrentStatus gives reading priority over connecting and
		/// searching.
		/// </summary>
		private bool IsReadingInformation
		{
			set
			{
				isReadingInformation = value;
				RaisePropertyChanged(() => IsPairingText);
				RaisePropertyChanged(() => IsSearchingText);
			}
		}

        public string DialogLocationRationalTitle => TextSource.GetText("Notification.Location.PairingRational.Title");
        public string DialogLocationRationalText => TextSource.GetText("Notification.Location.PairingRational.Text");
        public string DialogLocationRationalAcknowledge => TextSource.GetText("Acknowledge");
        public string DialogLocationGoToSettingTitle => TextSource.GetText("Notification.Location.PairingRationalSetting.Title");
        public string DialogLocationGoToSettingText => TextSource.GetText("Notification.Location.PairingRationalSetting.Text");
        public string DialogLocationGoToSettingCancel => TextSource.GetText("Cancel");
        public string DialogLocationGoToSettingAcknowledge => TextSource.GetText("Notification.Location.PairingRationalSetting.Acknowledge");

		public bool AskUserForPermissions { get; }
		
        #endregion

		/// <summary>
		/// This is async void, so callers cannot await it. With Bluetooth off, it closes this
		/// screen and opens the guided-connect screen on the main stack instead of scanning.
		/// Otherwise it re-hooks the collection event, removing it first so it stays attached once,
		/// arms the 20-second timer, and starts both the detector scan and the polling loop.
		/// </summary>
		public async void StartScanningAsync()
		{
			detectedAddresses.Clear();
			if (soundProcessorDetector.BluetoothState != BluetoothState.On)
			{
				shouldDetectWhenBluetoothStateOn = true;
				StopSearchingAndClose();
                await navigationService.Navigate<GuidedConnectViewModel, NavigationParameterGoToView>(
                    new NavigationParameterGoToView(false, true), PresentationHints.Build(PresentationHints.Main));
				return;
			}

			detectedAddresses.Clear();
            soundProcessorDetector.DetectedUpairedPeripherals.CollectionChanged -= DetectedUnpairedPeripheralsCollectionChanged;
			soundProcessorDetector.DetectedUpairedPeripherals.CollectionChanged += DetectedUnpairedPeripheralsCollectionChanged;
            RestartDetectingTimer();
            soundProcessorDetector.StartScanningAsync();
            StartPollingDetectedUnpairedList();
        }

		/// <summary>
		/// Resets the status flags, stops detection, unpairs everything on the detector, and closes
		/// this view model.
		/// </summary>
		public async Task StopSearchingAndClose()
        {
            isConnecting = false;
			IsReadingInformation = false;
			IsDetecting = false;
            StopDetectingAsync();
			soundProcessorDetector.UnPairAllSoundProcessors();
			await navigationService.Close(this);
        }

        /// <summary>
        /// Hooks the detector's collection and Bluetooth events, removing each first so repeated
        /// calls attach once. It then sets the searching state and creates an empty DetectedRows.
        /// Scanning itself starts in StartScanningAsync.
        /// </summary>
        private void InitializeAndStartDetecting()
        {
            soundProcessorDetector.DetectedUpairedPeripherals.CollectionChanged -= DetectedUnpairedPeripheralsCollectionChanged;
            soundProcessorDetector.DetectedUpairedPeripherals.CollectionChanged += DetectedUnpairedPeripheralsCollectionChanged;
            soundProcessorDetector.BluetoothStateChanged -= HandleBluetoothChangedEvent;
            soundProcessorDetector.BluetoothStateChanged += HandleBluetoothChangedEvent;

            IsReadingInformation = false;
            isConnecting = false;
            IsDetecting = true;
            IsPairing = false;
            DetectedRows = new ObservableCollection<DetectedRow>();
        }

        /// <summary>
        /// Only the first item of an add is handled here. Any further items in the same
        /// notification are picked up by the polling loop on its next pass while it runs.
        /// </summary>
        private void DetectedUnpairedPeripheralsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                var unpairedPeripheral = (IUnpairedPeripheral)e.NewItems[0];
                HandleUnpairedPeripheral(unpairedPeripheral);
            }
        }

        /// <summary>
        /// Deduplicates by address under discoverLock: an address is handled only the first time it
        /// is seen, until some path removes it again. For example, the polling loop offers the same
        /// unit every two seconds, yet this triggers one detect-information read rather than one
        /// per pass.
        /// </summary>
        private void HandleUnpairedPeripheral(IUnpairedPeripheral unpairedPeripheral)
        {
            lock (discoverLock)
            {
                if (!detectedAddresses.Contains(unpairedPeripheral.Address))
                {
                    detectedAddresses.Add(unpairedPeripheral.Address);
                    HandleUnpairedPeripheralDetected(unpairedPeripheral);
                }
            }
        }

        /// <summary>
        /// Joins the two sides of a set. A Right unit joins a row whose Left unit's OwnId equals
        /// the Right unit's OtherId, and a Left unit joins the same way in reverse. Example: Left
        /// (OwnId A, OtherId B) arrives first and gets a new row. Right (OwnId B, OtherId A) then
        /// matches that row, because A equals its OtherId, and fills the right slot. A unit of any
        /// other Side adds nothing.
        /// </summary>
        private void AddDetectInformation(IDetectInformation detectInformation, IUnpairedPeripheral unpairedPeripheral)
		{
			var info = new DetectedRow.DetectedItemWrapper(detectInformation, unpairedPeripheral);
			if (detectInformation.Side == Side.Right)
			{
				var detectedRow = DetectedRows.FirstOrDefault(i =>
					i.LeftDetectedItemWrapper != null &&
					i.LeftDetectedItemWrapper.DetectInformation.OwnId == detectInformation.OtherId);
				if (detectedRow != null)
				{
					detectedRow.RightDetectedItemWrapper = info;
				}
				else
				{
					// A new right-only row: the right wrapper is passed as the first constructor
					// argument and the left as the second.
					DetectedRows.Add(new DetectedRow(info, null));
				}

			}
			else if (detectInformation.Side == Side.Left)
			{
				var detectedRow = DetectedRows.FirstOrDefault(i =>
					i.RightDetectedItemWrapper != null &&
					i.RightDetectedItemWrapper.DetectInformation.OwnId == detectInformation.OtherId);
				if (detectedRow != null)
				{
					detectedRow.LeftDetectedItemWrapper = info;
				}
				else
				{
					DetectedRows.Add(new DetectedRow(null, info));
				}
			}
			RaisePropertyChanged(() => DetectedRows);
		}

		/// <summary>
		/// Ignored while pairing or connecting. On a background task, detection is cancelled while
		/// the unit's detect information is read. Unsupported units, blocked firmware and missing
		/// information each release the address, while supported units with allowed firmware get
		/// their events hooked and are listed on the main thread.
		/// </summary>
		private void HandleUnpairedPeripheralDetected(IUnpairedPeripheral unpairedPeripheral)
		{
			if (isPairing || isConnecting)
			{
				return;
			}
            Task.Run(async () =>
			{
                soundProcessorDetector.DetectAsyncCancel();
				IsReadingInformation = true;
				var detectInformation = unpairedPeripheral.GetDetectInformation();
				if (detectInformation != null)
				{
                    if (!soundProcessorFactory.IsSoundProcessorSupported(detectInformation))
                    {
						IsReadingInformation = false;
						unpairedPeripheral.ConnectedChanged -= HandleUnpairedPeripheralConnectedChanged;
						unpairedPeripheral.Disconnect(true);
						detectedAddresses.Remove(unpairedPeripheral.Address);
						// The non-compatible screen is shown only after the last outstanding
						// address has been rejected. Rejecting one unit while others are pending
						// just drops that unit.
						if (!detectedAddresses.Any())
						{
							StopDetectingAsync();
							Clear();
							await navigationService.Navigate<PairingFailedViewModel, NavigationParameterPairingFailedReason>(
							new NavigationParameterPairingFailedReason(PairingFailedReason.NonCompatibleDeviceFound));
						}
                    }
					else if (IsPairingAllowed(detectInformation))
					{
						// Each handler is removed before it is added, so repeated sightings of the
						// same unit do not stack duplicate subscriptions.
						unpairedPeripheral.PairingModeTimeElapsed -= HandlePeripheralPairingModeTimeElapsed;
						unpairedPeripheral.PairingModeTimeElapsed += HandlePeripheralPairingModeTimeElapsed;
						unpairedPeripheral.ConnectedChanged -= HandleUnpairedPeripheralConnectedChanged;
						unpairedPeripheral.ConnectedChanged += HandleUnpairedPeripheralConnectedChanged;
						AsyncDispatcher.ExecuteOnMainThreadAsync(() =>
						{
							// Rechecked on the main thread because pairing may have started after
							// the background check at the top. In that case the unit is dropped
							// without being listed.
							if (isPairing || isConnecting)
							{
								unpairedPeripheral.PairingModeTimeElapsed -= HandlePeripheralPairingModeTimeElapsed;
								detectedAddresses.Remove(unpairedPeripheral.Address);
								return;
							}

                            // Only units that are currently disconnected are listed. A
                            // still-connected unit waits for its ConnectedChanged event to come
                            // back through HandleUnpairedPeripheral, so its address is released
                            // for dedup to let it through there.
                            if (unpairedPeripheral.State == State.Disconnected)
                            {
                                AddDetectInformation(detectInformation, unpairedPeripheral);
                            }
                            else
                            {
                                detectedAddresses.Remove(unpairedPeripheral.Address);
                            }
							IsReadingInformation = false;
						});
					}
					else
					{
						// Blocked firmware leaves the screen at once, whatever other addresses are
						// pending, and disconnects with false rather than true.
						IsReadingInformation = false;
						StopDetectingAsync();
						unpairedPeripheral.Disconnect(false);
						detectedAddresses.Remove(unpairedPeripheral.Address);
						Clear();
						await navigationService.Navigate<PairingFailedViewModel, NavigationParameterPairingFailedReason>(
						new NavigationParameterPairingFailedReason(PairingFailedReason.IncompatibleFirmware));
					}
				}
				else
				{
					// Without detect information, the address is released so a later sighting
					// retries. A disconnected or unknown-state unit is disconnected outright.
					// Otherwise ConnectedChanged is re-hooked, so the unit returns through
					// HandleUnpairedPeripheral once it disconnects.
					detectedAddresses.Remove(unpairedPeripheral.Address);
					unpairedPeripheral.ConnectedChanged -= HandleUnpairedPeripheralConnectedChanged;
					if (unpairedPeripheral.State == State.Disconnected || unpairedPeripheral.State == State.Unknown)
					{
						unpairedPeripheral.Disconnect(true);
					}
                    else
                    {
                        unpairedPeripheral.ConnectedChanged += HandleUnpairedPeripheralConnectedChanged;
                    }
					IsReadingInformation = false;
				}
                // Resumes the scan cancelled at the top of this task, and it also runs after the
                // failure navigations above.
                soundProcessorDetector.StartScanningAsync();
			});
		}
		
        /// <summary>
        /// The handler detaches itself on each change. A unit that has disconnected is fed back
        /// into the deduplicating handler, and a still-connected unit is re-attached to wait for
        /// the next change. Any other state leaves it detached.
        /// </summary>
        private void HandleUnpairedPeripheralConnectedChanged(object sender, EventArgs eventArgs)
        {
            var unpairedPeripheral = (IUnpairedPeripheral)sender;
            unpairedPeripheral.ConnectedChanged -= HandleUnpairedPeripheralConnectedChanged;
            if (unpairedPeripheral.State == State.Disconnected)
            {
                HandleUnpairedPeripheral(unpairedPeripheral);
            }
            else if (unpairedPeripheral.State == State.Connected)
			{
				unpairedPeripheral.ConnectedChanged -= HandleUnpairedPeripheralConnectedChanged;
				unpairedPeripheral.ConnectedChanged += HandleUnpairedPeripheralConnectedChanged;
			}
        }

		/// <summary>
		/// The unit is disconnected and its pairing-mode handler removed at once. The row and
		/// address updates run on the main thread and are skipped while connecting, so the rows
		/// being paired stay intact.
		/// </summary>
		private void HandlePeripheralPairingModeTimeElapsed(object sender, EventArgs eventArgs)
		{
			var unpairedPeripheral = (IUnpairedPeripheral)sender;
			unpairedPeripheral.PairingModeTimeElapsed -= HandlePeripheralPairingModeTimeElapsed;
			unpairedPeripheral.Disconnect(true);

			AsyncDispatcher.ExecuteOnMainThreadAsync(() =>
			{
				if (isConnecting)
				{
					return;
				}
				// Walks backwards so RemoveAt does not shift rows not yet visited. Every row
				// holding this address on either side is removed, including a two-sided row whose
				// other unit is still in pairing mode.
				for (var i = DetectedRows.Count - 1; i >= 0; i--)
				{
					if ((DetectedRows[i].LeftDetectedItemWrapper != null &&
					     DetectedRows[i].LeftDetectedItemWrapper.UnpairedPeripheral.Address == unpairedPeripheral.Address) ||
					    (DetectedRows[i].RightDetectedItemWrapper != null &&
					     DetectedRows[i].RightDetectedItemWrapper.UnpairedPeripheral.Address == unpairedPeripheral.Address))
					{
						// A removed selected row takes the selection with it, so nothing is paired
						// with a unit that has left pairing mode.
						if (DetectedRows[i] == selectedRow)
						{
							selectedRow = null;
							RaisePropertyChanged(() => CanPair);
						}
						DetectedRows.RemoveAt(i);
					}
				}

				detectedAddresses.Remove(unpairedPeripheral.Address);

				// With the list empty, the 20-second window starts over, so the user gets a full
				// search period again before the no-devices failure.
				if (!DetectedRows.Any())
				{
					RestartDetectingTimer();
					selectedRow = null;
                    RaisePropertyChanged(() => CanPair);
				}
				RaisePropertyChanged(() => DetectedRows);
			});
		}

        /// <summary>
        /// Removing before adding keeps this handler attached once. Older pending timeouts are
        /// discarded, so only the newest 20-second period can fire.
        /// </summary>
        private void RestartDetectingTimer()
        {
            detectingTimer.Timeout -= HandleDetectingTimeElapsed;
            detectingTimer.Timeout += HandleDetectingTimeElapsed;
            detectingTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromSeconds(DETECTING_TIME_IN_SECONDS));
        }

        /// <summary>
        /// On a background task, every 2000 ms it offers each peripheral in the detector list to
        /// HandleUnpairedPeripheral. Addresses released by the handlers above are picked up again
        /// here, which is how a released unit is processed anew. After a stop, the current pass and
        /// delay finish before the loop exits.
        /// </summary>
        private void StartPollingDetectedUnpairedList()
        {
            detectCancellationIsPending = false;
			Task.Run(async () =>
            {
                while (!detectCancellationIsPending)
                {
                    foreach (var peripheral in soundProcessorDetector.DetectedUpairedPeripherals)
                    {
                        HandleUnpairedPeripheral(peripheral);
                    }
                    await Task.Delay(2000);
                }
            });
        }

        /// <summary>
        /// The handler detaches itself, so it fires at most once per RestartDetectingTimer call. It
        /// fails only when the screen is idle and no address is pending or listed. Otherwise
        /// nothing happens, and no new period is armed here.
        /// </summary>
        private async void HandleDetectingTimeElapsed(object sender, EventArgs eventArgs)
		{
            detectingTimer.Timeout -= HandleDetectingTimeElapsed;
			if (!isConnecting &&
			    !isReadingInformation &&
			    !isPairing &&
			    !detectedAddresses.Any())
			{
				StopDetectingAsync();
				Clear();
				await navigationService.Navigate<PairingFailedViewModel, NavigationParameterPairingFailedReason>(
					new NavigationParameterPairingFailedReason(PairingFailedReason.NoSoundProcessorsFound));
			}
		}

        /// <summary>
        /// Disarms the timer, tells the polling loop to stop, unhooks the collection event, stops
        /// connecting on the connection service, and cancels the detector's detect. It also clears
        /// shouldDetectWhenBluetoothStateOn.
        /// </summary>
        private void StopDetectingAsync()
        {
            detectingTimer.Timeout -= HandleDetectingTimeElapsed;
            detectingTimer.DiscardOldTimeouts();
            shouldDetectWhenBluetoothStateOn = false;
            detectCancellationIsPending = true;
            soundProcessorDetector.DetectedUpairedPeripherals.CollectionChanged -=
                DetectedUnpairedPeripheralsCollectionChanged;
            connectionService.StopConnect();
            soundProcessorDetector.DetectAsyncCancel();
        }

		private string GetIsConnectingText()
		{
			return TextSource.GetText("MainScreen.ConnectStatus.Connecting");
		}

		private string GetTextDescribingCurrentStatus()
		{
			if (isReadingInformation)
			{
				return TextSource.GetText("DetectScreen.ConnectStatus.ReadingSpInformation");
			}
			return isConnecting ? GetIsConnectingText() : TextSource.GetText("MainScreen.ConnectStatus.Searching");
		}

		/// <summary>
		/// Stops detection before pairing. With a row selected, every other row is removed, and a
		/// background task unpairs all sound processors on the connection service. It then pairs
		/// the right unit and then the left, stores the identifiers (or, in demo mode, whether both
		/// sides are present), and connects. With no selection but paired sound processors, it
		/// reconnects to those. With neither, IsPairing stays true.
		/// </summary>
		private void PairAndConnectToSelectedItem()
		{
			IsDetecting = false;
			IsPairing = true;
			StopDetectingAsync();

			if (SelectedRow != null)
			{
				soundProcessorDetector.DetectedUpairedPeripherals.CollectionChanged -= DetectedUnpairedPeripheralsCollectionChanged;
				ClearDetectedItemsButKeepSelected();

                Task.Run(async () =>
				{
					try
					{
						connectionService.UnPairAllSoundProcessors();

						IDetectInformation leftDetectInformation = null;
						IDetectInformation rightDetectInformation = null;
						if (SelectedRow.RightDetectedItemWrapper != null)
						{
							IsReadingInformation = false;
							// Setting isConnecting before Pair makes the detection and
							// pairing-mode handlers ignore events during pairing. Unhooking
							// ConnectedChanged keeps this unit's connection changes out of
							// detection.
							isConnecting = true;
							SelectedRow.RightDetectedItemWrapper.UnpairedPeripheral.ConnectedChanged -= HandleUnpairedPeripheralConnectedChanged;
							SelectedRow.RightDetectedItemWrapper.UnpairedPeripheral.Pair(ShouldSetPairingConfirmation);
						}

						if (SelectedRow.LeftDetectedItemWrapper != null)
						{
							IsReadingInformation = false;
							isConnecting = true;
							SelectedRow.LeftDetectedItemWrapper.UnpairedPeripheral.ConnectedChanged -=
								HandleUnpairedPeripheralConnectedChanged;
							SelectedRow.LeftDetectedItemWrapper.UnpairedPeripheral.Pair(ShouldSetPairingConfirmation);
						}

						// In demo mode only the bilateral flag is stored, and both
						// detect-information variables stay null.
						if (settingsService.DemoMode)
						{
							settingsService.DemoModeIsBilateral = SelectedRow.RightDetectedItemWrapper != null && SelectedRow.LeftDetectedItemWrapper != null;
						}
						else
						{
							if (SelectedRow.RightDetectedItemWrapper != null)
							{
								settingsService.SetSoundProcessorIdentifier(Side.Right,
									SelectedRow.RightDetectedItemWrapper.DetectInformation.SoundProcessorIdentifier);
								rightDetectInformation = SelectedRow.RightDetectedItemWrapper.DetectInformation;
							}

							if (SelectedRow.LeftDetectedItemWrapper != null)
							{
								settingsService.SetSoundProcessorIdentifier(Side.Left,
									SelectedRow.LeftDetectedItemWrapper.DetectInformation.SoundProcessorIdentifier);
								leftDetectInformation = SelectedRow.LeftDetectedItemWrapper.DetectInformation;
							}
						}


						if (settingsService.DemoMode)
						{
							connectionService.Connect();
							return;
						}
						// The guided-connect screen opens modally first. ConnectAsync then gets
						// both sides' detect information, with null for a side missing from the
						// row.
						await navigationService.Navigate<GuidedConnectViewModel, NavigationParameterGoToView>(
							new NavigationParameterGoToView(true, false), PresentationHints.Build(PresentationHints.Modal));
						await connectionService.ConnectAsync(leftDetectInformation,	rightDetectInformation);
					}
					catch (Exception e)
					{
						StopDetectingAsync();
						settingsService.SetSoundProcessorIdentifier(Side.Right, string.Empty);
						settingsService.SetSoundProcessorIdentifier(Side.Left, string.Empty);
						Clear();

						if (e is PairingFailedExceptionDueToOldFirmware)
						{
							await navigationService.Navigate<PairingFailedViewModel, NavigationParameterPairingFailedReason>(
									new NavigationParameterPairingFailedReason(
										PairingFailedReason.LikelyIncompatibleFirmware));
						}
						else
						{
							await navigationService.Navigate<PairingFailedViewModel, NavigationParameterPairingFailedReason>(
									new NavigationParameterPairingFailedReason(
										PairingFailedReason.Unknown));
						}
                    }
				});
			}
			else if (connectionService.HasPairedSoundProcessors())
			{
				StopDetectingAsync();
				isConnecting = true;
				IsDetecting = true;
				IsPairing = false;
				connectionService.Connect();
			}
		}

		/// <summary>
		/// Runs when Bluetooth comes back on. StartScanningAsync clears detectedAddresses, so
		/// previously seen units can be listed again.
		/// </summary>
		private void ClearDetectedItemsAndRestartDetection()
		{
			ClearDetectedItems();
			IsDetecting = true;
			StartScanningAsync();
		}

		/// <summary>
		/// Resets the list, selection and state flags. IsDetecting ends false here, and callers
		/// that keep searching set it back to true.
		/// </summary>
		private void ClearDetectedItems()
		{
			selectedRow = null;
			DetectedRows.Clear();
			isConnecting = false;
			IsDetecting = false;
			IsPairing = false;
			RaisePropertyChanged(() => DetectedRows);
		}

		private void ClearDetectedItemsButKeepSelected()
		{
			for (var i = DetectedRows.Count - 1; i >= 0; i--)
			{
				if (DetectedRows[i] != SelectedRow)
				{
					DetectedRows.RemoveAt(i);
				}
			}

			RaisePropertyChanged(() => DetectedRows);
		}

		private static bool IsPairingAllowed(IDetectInformation detectInformation)
		{
			return detectInformation.SoundProcessorFirmwareVersion != NOT_SUPPORTED_FIRMWARE_VERSION;
		}
		
		/// <summary>
		/// Only Connected does anything: it releases subscriptions and, in demo mode, moves to the
		/// paging screen on the main stack. The other statuses are listed but ignored.
		/// </summary>
		private async void OnConnectStatusChanged(ConnectStatusMessage message)
		{
			switch (message.Status)
			{
				case ConnectionProgressStatus.Connected:
					Clear();
					if (settingsService.DemoMode)
					{
						await navigationService.Navigate<PagingViewModel>(PresentationHints.Build(PresentationHints.Main));
					}
					break;
				case ConnectionProgressStatus.Searching:
					break;
				case ConnectionProgressStatus.NoDevicesFound:
					break;
				case ConnectionProgressStatus.Connecting:
					break;
				case ConnectionProgressStatus.Disconnected:
					break;
				case ConnectionProgressStatus.Failed:
					break;
			}
		}

		/// <summary>
		/// When Bluetooth turns on with a pending restart, detection restarts on the main thread.
		/// Any other change, including on without a pending restart, stops detection and empties
		/// the list and selection.
		/// </summary>
		private void HandleBluetoothChangedEvent(object sender, BluetoothStateChangedEventArgs bluetoothStateChangedEventArgs)
		{
			// Start detecting again when the Bluetooth state is on and we want to start detect when it where off.
			if (bluetoothStateChangedEventArgs.State == BluetoothState.On && shouldDetectWhenBluetoothStateOn)
			{
				AsyncDispatcher.ExecuteOnMainThreadAsync(() =>
				{
					ClearDetectedItemsAndRestartDetection();
				});
				return;
			}

			// Cancel and clear everything since the Bluetooth are not available.
			AsyncDispatcher.ExecuteOnMainThreadAsync(() =>
			{
				// StopDetectingAsync clears shouldDetectWhenBluetoothStateOn, so its value is
				// saved here and written back. This keeps a pending restart alive until Bluetooth
				// is on again.
				var restart = shouldDetectWhenBluetoothStateOn;
				StopDetectingAsync();
				shouldDetectWhenBluetoothStateOn = restart;
				selectedRow = null;
				DetectedRows.Clear();
				RaisePropertyChanged(() => DetectedRows);
			});
		}

	}
}
