namespace Oblalin.SmartApp.LowLevel.Droid {
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Bluetooth;
    using Android.OS;
    using Java.Util;
    using Common;
    using System.Timers;

    /// <summary>
    /// Wraps one Android BluetoothDevice and its GATT connection. Connect and disconnect work is
    /// posted to the given Handler, and the GattCallback handlers are removed and re-added at each
    /// state change so that exactly one disconnect handler decides the reason.
    /// </summary>
    public class Peripheral : Common.IPeripheral, IDisposable {
        
        #region Private Instance Variables

        private const int PAIRING_UNPAIRING_TIME_SPAN_IN_MS									= 10000;
		private const int DELAY_TIME_BETWEEN_EACH_PAIRED_UNPAIRED_RECHECK_IN_MS				= 1000;
        private const int MAXIMUM_NUMBER_OF_CONNECT_RETRIES									= 1;
        private const int PAIRING_MODE_TIME_IN_MS											= 80000;
		private static readonly object connectToPeripheralLock								= new object();
        private BluetoothDevice bluetoothDevice;
        private BluetoothGatt bluetoothGatt;
        private GattCallback gattCallback;
        private Common.PeripheralState state;
        private int? rssiLevel;
        private readonly ManualResetEvent isPairedManualResetEvent;
		private readonly ManualResetEvent isUnPairedManualResetEvent;
        private readonly Handler handler;

		/// <summary>
		/// Please do not change isConnecting over to <see cref="State"/>.
		/// When you ConnectAsync it is possible for you to be in the state of Disconnected, 
		/// so that is why we need an internal flag to make sure that we are not trying to connect 
		/// multiple times at the same time.
		/// </summary>
		/// <value><c>true</c> if this instance is connecting; otherwise, <c>false</c>.</value>
        private bool isConnecting;
		private System.Timers.Timer pairingModeTimer;
        private int numberOfConnectRetries;
        private bool connectionLost;
        private bool isConnectingSilently;

		#endregion

		#region Public Events

        /// <summary>
        /// Called when the services, as in the GATT Services, are discovered. The services will
        /// contain all of the characteristics in each GATT Service.
        /// </summary>
        public event EventHandler ServicesDiscovered;

		/// <summary>
		/// Triggered when connected to the bluetooth le peripheral.
		/// </summary>
        public event EventHandler<Common.ConnectedEventArgs> Connected;

		/// <summary>
		/// Triggered when disconnected from the bluetooth le peripheral.
		/// </summary>
        public event EventHandler<Common.DisconnectedEventArgs> Disconnected;

		/// <summary>
		/// Triggered when the mobile device's bluetooth state changes, e.g. when bluetooth is turned off or onf.
		/// </summary>
        public event EventHandler<Common.BluetoothState> BluetoothStateChanged;

		/// <summary>
		/// Triggered when the peripheral's rssi level, the signal strength level between the mobile device and
		/// the peripheral, changes.
		/// </summary>
		public event EventHandler RssiLevelChanged;

		/// <summary>
		/// Triggered when the pairing state changes. This event happens after the <see cref="Pair"/>
		/// call successfully completes. Likewise but oppositely, it happens after the <see cref="UnPair"/> call 
		/// successfully completes.
		/// </summary>
		public event EventHandler PairedStateChanged;

		/// <summary>
		/// Triggered when the pairing mode timer elapses. This event happens after 80 seconds of being in the
		/// connected state and not being already paired. After it reaches this state, the peripheral is disconnected
		/// and the user must reconnect in order to try again.
		/// </summary>
		public event EventHandler PairingModeTimeElapsed;

		#endregion

		#region Constructors

		public Peripheral(BluetoothDevice bluetoothDevice, BluetoothGatt bluetoothGatt, GattCallback gattCallback, Handler handler) {
            this.handler = handler;
			this.bluetoothDevice = bluetoothDevice;
			this.bluetoothGatt = bluetoothGatt;
			this.gattCallback = gattCallback;
            state = PeripheralState.Unknown;
			isPairedManualResetEvent = new ManualResetEvent(false);
			isUnPairedManualResetEvent = new ManualResetEvent(false);
			isConnecting = false;
			pairingModeTimer = new System.Timers.Timer(PAIRING_MODE_TIME_IN_MS);
			pairingModeTimer.Elapsed += HandlePairingModeTimerElapsed;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the name of the WallBox peripheral device.
		/// </summary>
		/// <value>The name.</value>
		public string Name {
			get {
				return bluetoothDevice.Name;
			}
		}

		/// <summary>
		/// Gets the services found for the WallBox peripheral device.
		/// </summary>
		/// <value>The services.</value>
		public Common.IService[] Services {
			get; private set;
		}

		/// <summary>
		/// Gets the state that the WallBox peripheral device is in.
		/// </summary>
		/// <value>The state.</value>
		public PeripheralState State {
			get {
				return state;
			}
		}

		/// <summary>
		/// Gets the identifier for the device that is used by the operating 
		/// system to find the corresponding bluetooth peripheral.
		/// </summary>
		/// <value>The identifier for the device that is used by the operating system.</value>
		public string Identifier {
			get {
				return bluetoothDevice.Address;
			}
		}

		/// <summary>
		/// Gets the Received Signal Strength Indicator level between the mobile 
		/// device and the peripheral.
		/// </summary>
		/// <value>The rssi level read from the peripheral, null means not applicable.</value>
        public int? RssiLevel {
			get {
				return rssiLevel;
			}
			private set {
				// The event is raised only on a real change. Null means not applicable after a
				// disconnect.
				if (rssiLevel != value) {
					rssiLevel = value;
					RaiseRssiLevelChangedEvent();
				}
			}
        }

		/// <summary>
		/// Gets a value indicating whether the device is paired to receive traps.
		/// </summary>
		/// <value><c>true</c> if this instance is paired; otherwise, <c>false</c>.</value>
		public bool IsPaired {
			get {
				return bluetoothDevice.BondState == Bond.Bonded;
			}
		}

		/// <summary>
		/// Gets the address of the device associated with this device object. The address will be in 
		/// the form of a MAC Address, aa:bb:cc:dd:ee:ff.
		/// </summary>
		/// <value>The address.</value>
		public string Address {
			get {
				return bluetoothDevice.Address;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the bluetooth device will automatically attempt to reconnect if 
		/// the connection is lost. Please note this is only true for Android, iOS still needs
		/// to have an application handle the reconnection logic, and so your application
		/// should look for this variable and if it is false, handle the <see cref="Disconnected"/>
		/// event and perform the appropriate logic there. Android is true.
		/// </summary>
		/// <value><c>true</c> if automatic reconnect supported; otherwise, <c>false</c>.</value>
		public bool AutoReconnectSupported {
			get {
				return true;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Discovers the available Smart App services. Service Discovery is the term
		/// Bluetooth LE uses to find the available Smart Apps in the peripheral. 
		/// </summary>
		public void DiscoverServicesAsync() {
			// Services discovered earlier are reused. They are cleared by the Disconnected branch
			// of RaiseConnectionChangedEvent and when the connection is lost.
			if (Services != null && Services.Length > 0) {
				RaiseServicesDiscoveredEvent();
				return;
			}
            gattCallback.ServicesDiscovered -= HandleServicesDiscoveredEvent;
            gattCallback.ServicesDiscovered += HandleServicesDiscoveredEvent;
            Task.Run(() => { 
				var invokeResponse = bluetoothGatt.DiscoverServices();
                Console.WriteLine("discoverservices: " + invokeResponse);
            });
        }

		/// <summary>
		/// Disconnect the peripheral from the mobile device. Once you are disconnected, 
		/// you cannot do anything unless you reconnect again, as bluetooth will deem it 
		/// unusable communications with the peripheral.
        /// 
        /// force means to physically disconnect the bluetooth adapter, if it is false,
        /// then that will not be called.
		/// </summary>        
		public void DisconnectAsync(bool dueToFailure, bool force = true) {
            Task.Run(() => {
                handler.Post(() => 
               {
                   // With force, Disconnect runs here and may run again below. The handler swap
                   // between the two calls depends on State still reading Connected.
                   if (bluetoothGatt != null && force) 
                   {
                       bluetoothGatt.Disconnect();
                       numberOfConnectRetries = 0;
                   }
                   
                   // When nothing is connected, no disconnect callback will arrive, so the change
                   // event is raised directly.
                   if (bluetoothGatt == null || State != PeripheralState.Connected) 
                   {
                       numberOfConnectRetries = 0;
                       RaiseConnectionChangedEvent();
                       return;
                   }
                   // On failure, the loss handler is installed so the Disconnected reason reflects
                   // connection loss. Otherwise the user-initiated handler is installed and the
                   // connected handler is removed, so autoConnect does not report a reconnection.
                   if (dueToFailure) 
                   {
                       gattCallback.PeripheralDisconnected -= HandleUserInitiatedDisconnect;
                       gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
                       gattCallback.PeripheralDisconnected += HandlePeripheralDisconnectedEvent;
                   } 
                   else 
                   {
                       gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
                       gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
                       gattCallback.PeripheralDisconnected -= HandleUserInitiatedDisconnect;
                       gattCallback.PeripheralDisconnected += HandleUserInitiatedDisconnect;
                   }
                   
                    // We don't need to worry about anything 
                    // else, Android will take care of the 
                    // rest.
                    if (bluetoothGatt != null) {
                        bluetoothGatt.Disconnect();                        
                    }
                    isConnecting = false;
                    numberOfConnectRetries = 0;
                });
            });
        }

		/// <summary>
		/// Connects to the peripheral.
        /// Acts as an Asynchronous Method without using a Task wrapper.
		/// </summary>
		public void ConnectAsync() {
            // This outer test passes unless the peripheral is already connected and still
            // connecting. The real guard is the one inside the posted work.
            if (State != PeripheralState.Connected || isConnecting == false) {
				lock (connectToPeripheralLock) {
					Task.Run(() => {
						handler.Post(()=> {
							// This is checked again inside the posted work because the outer check
							// is not atomic with it. Retries are capped at
							// MAXIMUM_NUMBER_OF_CONNECT_RETRIES (1), so a second ConnectAsync
							// before a connect or disconnect callback resets the counter does
							// nothing.
							if (state == PeripheralState.Connected || isConnecting || numberOfConnectRetries >= MAXIMUM_NUMBER_OF_CONNECT_RETRIES) {
								return;
							}
							isConnecting = true;
                            if (isConnectingSilently == false) {
                                gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
                                gattCallback.PeripheralConnected += HandlePeripheralConnectedEvent;
                            }
                            numberOfConnectRetries++;
							// autoConnect is true, so Android keeps trying in the background and
							// PeripheralConnected may fire much later. isConnecting is cleared
							// right after the call, not on connection.
							if (bluetoothGatt != null) {
								bluetoothGatt.Close();
							}
							bluetoothGatt = bluetoothDevice.ConnectGatt(Android.App.Application.Context, true, gattCallback);
							isConnecting = false;
						});
					});
				}
            }
        }

        /// <summary>
        /// Reads the rssi value of the peripheral asynchronously.
        /// </summary>
		public void ReadRssiLevelAsync () {			
            gattCallback.RssiValueRead -= HandleRssiValueReadEvent;
            gattCallback.RssiValueRead += HandleRssiValueReadEvent;            
			// This throws if no GATT exists yet. The value arrives through
			// HandleRssiValueReadEvent, which unsubscribes itself after one read.
			bluetoothGatt.ReadRemoteRssi();
        }

		/// <summary>
		/// Pairs or registers the peripheral to your device. If no connection is present and not paired,
		/// then this method will connect, get the paired state, and then restore back into the
		/// disconnected state. All other states will be respected as well through out the duration of
		/// this method.
		/// </summary>
		/// <exception cref="Common.CouldNotPairPeripheralException">Could not pair peripheral exception.</exception>
		public void Pair(bool setPairingConfirmation) {
			// The pairing-mode timer is stopped so it cannot drop the connection while bonding is
			// in progress.
			pairingModeTimer.Stop();
			var connectedByThisCall = false;
			if (State != PeripheralState.Connected) {
				try {
					ConnectSilantly();
				}
				catch (Exception) {
					DisconnectSilantly();
					throw new CouldNotPairPeripheralException("Failed to connect to the peripheral.");
				}
				// This call made the connection itself and must undo it afterwards.
				connectedByThisCall = true;
			}
			if (IsPaired == false) {						
                if (setPairingConfirmation) {
				   bluetoothDevice.SetPairingConfirmation(true);
                }
				var createBondSucceeded = bluetoothDevice.CreateBond();
				StartCheckingThePairedState(PAIRING_UNPAIRING_TIME_SPAN_IN_MS, DELAY_TIME_BETWEEN_EACH_PAIRED_UNPAIRED_RECHECK_IN_MS);
				// The poller and this wait both use 10000 ms. With a 1000 ms delay the poller
				// makes 10 checks, so a bond that lands just at the end can be reported as a
				// failure.
				if (createBondSucceeded == false || isPairedManualResetEvent.WaitOne(PAIRING_UNPAIRING_TIME_SPAN_IN_MS) == false) {
					if (connectedByThisCall) {
						DisconnectSilantly();
					}
                    throw new CouldNotPairPeripheralException("Failed to create bond.");
				}
				// The refresh runs only after a new bond, so cached services reflect the bonded
				// state.
				RefreshGattAfterPairing();
			}
			if (connectedByThisCall) {
				DisconnectSilantly();
			}
			RaisePairedStateChangedEvent();
		}

		/// <summary>
		/// Unpairs the peripheral from your device. This method will call <see cref="DisconnectAsync"/>
		/// and then unpair the peripheral from your mobile device.
		/// </summary>
		public void UnPair() {
			// The user-initiated handler is registered first so that the disconnect caused here is
			// not reported as connection loss.
			gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
			gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
			gattCallback.PeripheralDisconnected -= HandleUserInitiatedDisconnect;
			gattCallback.PeripheralDisconnected += HandleUserInitiatedDisconnect;
			DisconnectAsync(false, true);
			// removeBond is not in the public API, so it is invoked by reflection. It is sent
			// right after the disconnect is queued, not after the disconnect has finished.
			bluetoothDevice.Class.GetMethod("removeBond", null).Invoke(bluetoothDevice);
			StartCheckingTheUnPairedState(PAIRING_UNPAIRING_TIME_SPAN_IN_MS, DELAY_TIME_BETWEEN_EACH_PAIRED_UNPAIRED_RECHECK_IN_MS);
            if (isUnPairedManualResetEvent.WaitOne(PAIRING_UNPAIRING_TIME_SPAN_IN_MS) == false) {
                throw new CouldNotPairPeripheralException("Failed to create bond.");
            }
			RaisePairedStateChangedEvent();
		}

        /// <summary>
        /// Closes the bluetooth gatt
        /// </summary>
        public void Dispose() {
            // The GATT is closed before being released, and the field is nulled so a second
            // Dispose does nothing.
            if (bluetoothGatt != null) {
                bluetoothGatt.Close();
                bluetoothGatt.Dispose();
                bluetoothGatt = null;
            }
        }


		internal void ResetPairingModeTimer() {
			pairingModeTimer.Stop();
			pairingModeTimer.Start();
		}

		#endregion

		#region Private

		/**
		 * We can't use IsPaired since it will take some time for android API
		 * to register that the bond has been completed. This is mostly
		 * because of the use of BroadcastReceivers by Android and careless
		 * programming, like not waiting long enough for it to create all of the connections,
		 * or not sustaining smart handling of messages by both Android and iOS.
		 * 
		 * @param:  numberOfMiliseconds, the number of miliseconds to hold the while loop
		 *          delayTimeBetweenRechecks, the time to delay before going through the while loop again.					 
		 */
		private void StartCheckingThePairedState(int numberOfMiliseconds, int delayTimeBetweenRechecks) {
			// Integer division, for example 10000 / 1000 = 10 checks. A delay larger than the span
			// gives 0 checks, so the event is never set and the waiter times out.
			var numberofRechecks = numberOfMiliseconds / delayTimeBetweenRechecks;
			// The event is reset before the polling task starts so that a Set from an earlier
			// pairing cannot satisfy this wait.
			isPairedManualResetEvent.Reset();
            Task.Run(() => {
				for (var retries = 0; retries < numberofRechecks; retries++) {
					if (IsPaired) {
						isPairedManualResetEvent.Set();
						return;
					}
                    Thread.Sleep(delayTimeBetweenRechecks);
                }
            });            
        }

        private void RefreshGattAfterPairing() {
            if (bluetoothGatt == null) {
                return;
            }
            try {
                var gatt = bluetoothGatt;
                // refresh is a hidden BluetoothGatt method looked up by reflection. When it is
                // absent or it throws, the step is skipped without any error.
                var refresh = gatt.Class.GetMethod("refresh");
                if (refresh != null) {
                    refresh.Invoke(gatt);
                }
            }
            catch {}
        }
        
		private void StartCheckingTheUnPairedState(int numberOfMiliseconds, int delayTimeBetweenRechecks) {
			var numberofRechecks = numberOfMiliseconds / delayTimeBetweenRechecks;
			isUnPairedManualResetEvent.Reset();
            Task.Run(() => {
				for (var retries = 0; retries < numberofRechecks; retries++) {
					if (IsPaired == false) {
						isUnPairedManualResetEvent.Set();
						return;
					}
                    Thread.Sleep(delayTimeBetweenRechecks);
                }
            });            
        }

		private void ConnectSilantly() {
			gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
			var peripheralConnectedWhenPairingResetEvent = new ManualResetEvent(false);
			EventHandler<BluetoothGatt> connectedDuringPairingHandler = (sender, gatt) => {
				state = PeripheralState.Connected;
				peripheralConnectedWhenPairingResetEvent.Set();
			};
			gattCallback.PeripheralConnected += connectedDuringPairingHandler;
			try {
				peripheralConnectedWhenPairingResetEvent.Reset();
				isConnectingSilently = true;
				ConnectAsync();
				// The 7000 ms wait runs on the caller's thread. ConnectAsync only queues work, so
				// bluetoothGatt may still be the instance passed to the constructor at this point.
				if (bluetoothGatt == null || peripheralConnectedWhenPairingResetEvent.WaitOne(Common.Constants.PERIPHERAL_EVENTS_WAITING_TIME) == false) {
					throw new CouldNotConnectToPeripheralException("Failed to connect to peripheral during pairing.");
				}
			}
			finally {
				gattCallback.PeripheralConnected -= connectedDuringPairingHandler;
				isConnectingSilently = false;
				gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
				gattCallback.PeripheralConnected += HandlePeripheralConnectedEvent;
			}
		}

		private void DisconnectSilantly() {
			if (State == PeripheralState.Connected) {
				gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
				var peripheralDisconnectedWhenPairingResetEvent = new ManualResetEvent(false);
				EventHandler<BluetoothGatt> disconnectedDuringPairingHandler = (sender, gatt) => {
					state = PeripheralState.Disconnected;
					peripheralDisconnectedWhenPairingResetEvent.Set();
				};

				gattCallback.PeripheralDisconnected += disconnectedDuringPairingHandler;
				try {
					DisconnectAsync(false, true);					
					// The wait happens only if the disconnect has not already been seen. It is
					// capped at 7000 ms, and a timeout is ignored.
					if (State == PeripheralState.Connected) {
						peripheralDisconnectedWhenPairingResetEvent.WaitOne(Common.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
					}
				}
				finally {
					// The normal disconnect handler is restored with -= then +=, so it is never
					// subscribed twice.
					gattCallback.PeripheralDisconnected -= disconnectedDuringPairingHandler;
					gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
					gattCallback.PeripheralDisconnected += HandlePeripheralDisconnectedEvent;
				}
			}
		}

		#endregion

		#region Asynchronous Handlers

		/// <summary>
		/// Handles the peripheral connected event.
		/// </summary>
		/// <param name="gatt">Gatt.</param>
        private void HandlePeripheralConnectedEvent(object sender, BluetoothGatt gatt) {            
            state = PeripheralState.Connected;
            gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
            gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
            gattCallback.PeripheralDisconnected += HandlePeripheralDisconnectedEvent;
            numberOfConnectRetries = 0;
            // Only unpaired connections are timed, restarting the 80000 ms window.
            if (IsPaired == false) {
				ResetPairingModeTimer();
            }            
            RaiseConnectionChangedEvent();
            // connectionLost is cleared only after the Connected event, so that event can still
            // report Reconnected.
            connectionLost = false;
        }

		/// <summary>
		/// Handles the services discovered event.
		/// </summary>
		/// <param name="bluetoothGattServices">Bluetooth gatt services.</param>
		private void HandleServicesDiscoveredEvent(object sender, IList<BluetoothGattService> bluetoothGattServices) {
			// An empty list leaves the handler subscribed, so a later discovery with services can
			// still complete.
			if (bluetoothGattServices.Count == 0) {
				return;
			}
			gattCallback.ServicesDiscovered -= HandleServicesDiscoveredEvent;
			var services = bluetoothGattServices;
			Services = new Common.IService[services.Count];
			for (var x = 0; x < Services.Length; x++) {
                Services[x] = new Service(services[x], bluetoothGatt, gattCallback);
            }
            RaiseServicesDiscoveredEvent();
		}

		/// <summary>
		/// Handles the peripheral disconnected event.
		/// </summary>
		/// <param name="gatt">Gatt.</param>
        private void HandlePeripheralDisconnectedEvent(object sender, BluetoothGatt gatt) {
			var bluetoothManager = (BluetoothManager) Android.App.Application.Context.GetSystemService(Android.Content.Context.BluetoothService);
			// A disconnect while the adapter is still enabled counts as connection loss. The
			// connected handler is then re-armed so the autoConnect reconnection is reported as
			// Reconnected.
			connectionLost = bluetoothManager.Adapter.IsEnabled;
			numberOfConnectRetries = 0;
			SetStateToDisconnected();
            gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
            gattCallback.PeripheralDisconnected -= HandleUserInitiatedDisconnect;
            gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
			if (connectionLost) {
				Services = null;
				gattCallback.PeripheralConnected += HandlePeripheralConnectedEvent;
				RaiseDisconnectedEventDueToConnectionLoss();
			}
			else {
				RaiseConnectionChangedEvent();
			}
        }

		/// <summary>
		/// Handles the user initiated disconnect. This is needed in order for us
		/// to know whether it was the fault of the user disconnecting from the peripheral,
		/// or if it was caused by some reason beyond an intended disconnect.
		/// </summary>
		/// <param name="gatt">Gatt.</param>
		private void HandleUserInitiatedDisconnect (object sender, BluetoothGatt gatt) {
			connectionLost = false;
			gattCallback.PeripheralConnected -= HandlePeripheralConnectedEvent;
			gattCallback.PeripheralDisconnected -= HandleUserInitiatedDisconnect;
			gattCallback.PeripheralDisconnected -= HandlePeripheralDisconnectedEvent;
			SetStateToDisconnected();
			numberOfConnectRetries = 0;
			RaiseConnectionChangedEvent();
		}

		private void SetStateToDisconnected () {
			state = PeripheralState.Disconnected;
			RssiLevel = null;
		}

		/// <summary>
		/// Handles the Rssi level read event.
		/// </summary>
		/// <param name="readRssiLevel">rssi level read.</param>
		private void HandleRssiValueReadEvent(object sender, int readRssiLevel) {
            gattCallback.RssiValueRead -= HandleRssiValueReadEvent;
			RssiLevel = readRssiLevel;
        }

		/// <summary>
		/// This method is ran when the pairing mode timer fires. 
		/// If the state of the peripheral is Connected and it is not paired,
        /// this method will disconnect the peripheral via <see cref="DisconnectAsync"/>.
		/// </summary>
		private void HandlePairingModeTimerElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs) {
			// System.Timers.Timer raises Elapsed on a thread-pool thread. The timer is stopped so
			// it fires once per connection.
			pairingModeTimer.Stop();
			if (IsPaired == false && State == PeripheralState.Connected) {
                try {
				    DisconnectSilantly();
                }
				catch {

				}
			}
			// The event is raised even when nothing was disconnected, for example when the
			// peripheral is already paired.
			RaisePairingModeTimeElapsedEvent();
		}

		#endregion

		#region Raising Events

        private void RaiseServicesDiscoveredEvent() {
            if (ServicesDiscovered != null) {
                ServicesDiscovered(this, EventArgs.Empty);
            }
        }

		private void RaiseConnectionChangedEvent() {
            switch (State) {
                case PeripheralState.Connected: {
                    if (Connected != null) {
						var connectedReason = (connectionLost) ? ConnectedReason.AutoReconnected : ConnectedReason.ConnectedByUser;
						Connected(this, new ConnectedEventArgs(connectedReason));
                    }
                    break;
                }                
                case PeripheralState.Disconnected: {
                    Services = null;
					if (Disconnected != null) {
						Disconnected (this, new DisconnectedEventArgs (DisconnectedReason.DisconnectedByUser));
					}                   
                    break;
                }
            }
        }

		private void RaiseDisconnectedEventDueToConnectionLoss() {
			if (State != PeripheralState.Connected && Disconnected != null) {
				Disconnected(this, new DisconnectedEventArgs(DisconnectedReason.ConnectionLost));
			}
			// On loss while unpaired, the pairing window is ended at once and the elapsed event is
			// raised.
			if (IsPaired == false) {
				pairingModeTimer.Stop();
				RaisePairingModeTimeElapsedEvent();
			}
		}

		private void RaiseRssiLevelChangedEvent () {
			if (RssiLevelChanged != null) {
				RssiLevelChanged (this, EventArgs.Empty);
			}
		}

		private void RaisePairedStateChangedEvent () {
			if (PairedStateChanged != null) {
				PairedStateChanged (this, EventArgs.Empty);
			}
		}

		private void RaisePairingModeTimeElapsedEvent () {
			if (PairingModeTimeElapsed != null) {
				PairingModeTimeElapsed (this, EventArgs.Empty);
			}
		}

		#endregion

	}
}
