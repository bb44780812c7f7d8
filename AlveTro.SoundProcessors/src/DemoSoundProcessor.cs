using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AlveTro.ISoundProcessors;
using Audiology.General;
using System.Collections.ObjectModel;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Simulated processor: fixed "N/A" identity, fake delays, seeded random RSSI and random usage
	/// hours.
	/// </summary>
	public class DemoSoundProcessor : ISoundProcessor, ISupportsVisualIndications
	{
		private const string DEMO_SERIAL_NUMBER = "N/A";
		private const string DEMO_LAST_FITTED_ID = "N/A";
		private const string DEMO_FIRMWARE_REVISION = "N/A";
		private const string DEMO_HARDWARE_REVISION = "N/A";

		private State state;
		private ISoundProcessorInformation demoSoundProcessorInformation;
		private CancellationTokenSource readRssiLevelCancellationToken;
		private readonly Random rssiLevelRandomizer;
		private IDataLogging demoDataLogging;
		private int micLevelValueBeforeMute;
		private int streamLevelValueBeforeMute;

		internal DemoSoundProcessor(Side side)
		{
			this.Side = side;

			// Programs must exist before the data log is built, because CreateDemoDataLogging
			// iterates Programs.
			CreateDemoSoundProcessorPrograms();
			this.activeProgramNumber = 1;

			CreateDemoSoundProcessorInformation();
			CreateDemoDataLogging();
			this.readRssiLevelCancellationToken = new CancellationTokenSource();
			// A fixed seed makes the RSSI sequence repeat from run to run.
			this.rssiLevelRandomizer = new Random(15);//Hardcoded for reproducibility
			this.IsInLiveListenMode = false;
		}

		private List<ISoundProcessorProgram> demoPrograms { get; set; }

		private int activeProgramNumber { get; set; }

		public event EventHandler MuteStateChanged;

		public event EventHandler ActiveProgramChanged;

		public event EventHandler Connecting;

		public event EventHandler<SoundProcessorConnectionChangedEventArgs> ConnectedChanged;

		public event EventHandler BatteryLevelChanged;

		public event EventHandler MicrophoneVolumeLevelChanged;

		public event EventHandler StreamVolumeLevelChanged;

		public event EventHandler RssiLevelChanged;

		public event EventHandler LiveListenStarted;

		public event EventHandler LiveListenEnded;

		public Side Side { get; }

		public State State { get { return this.state; } }

		/// <summary>
		/// Gets the active program.
		/// </summary>
		/// <value>
		/// The active program.
		/// </value>
		public ISoundProcessorProgram ActiveProgram
		{
			get { return this.GetProgram(this.activeProgramNumber); }
		}

		/// <summary>
		/// Not in Demo Sound Processor
		/// </summary>
		public void ReadRssi()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets a value indicating whether [microphone muted].
		/// </summary>
		/// <value>
		/// <c>true</c> if [microphone muted]; otherwise, <c>false</c>.
		/// </value>
		public bool MicrophoneMuted
		{
			get { return ActiveDemoProgram.MicrophoneMuted; }
		}

		/// <summary>
		/// Gets a value indicating whether [stream muted].
		/// </summary>
		/// <value>
		/// <c>true</c> if [stream muted]; otherwise, <c>false</c>.
		/// </value>
		public bool StreamMuted
		{
			get { return ActiveDemoProgram.StreamMuted; }
		}

		/// <summary>
		/// Gets the microphone volume level.
		/// </summary>
		/// <value>
		/// The microphone volume level.
		/// </value>
		public int MicrophoneVolumeLevel
		{
			get { return ActiveDemoProgram.MicrophoneVolumeLevel; }
			set
			{
				ActiveDemoProgram.MicrophoneVolumeLevel = value;
				RaiseMicrophoneVolumeLevelChangedEvent();
			}
		}

		/// <summary>
		/// Gets the stream volume level.
		/// </summary>
		/// <value>
		/// The stream volume level.
		/// </value>
		public int StreamVolumeLevel
		{
			get { return ActiveDemoProgram.StreamVolumeLevel; }
			set
			{
				ActiveDemoProgram.StreamVolumeLevel = value;
				RaiseStreamVolumeLevelChangedEvent();
			}
		}

		/// <summary>
		/// Gets the battery level.
		/// </summary>
		/// <value>
		/// The battery level.
		/// </value>
		public BatteryLevel BatteryLevel => BatteryLevel.High;

		/// <summary>
		/// Gets the RSSI level.
		/// </summary>
		/// <value>
		/// The RSSI level.
		/// </value>
		public int RssiLevel
		{
			get
			{
				if (this.state == State.Connected)
				{
					// Next(-10, 10) excludes 10, so values range from -59 to -40.
					return -(50 + rssiLevelRandomizer.Next(-10, 10));
				}

				return -50;
			}
		}

		/// <summary>
		/// Gets the programs.
		/// </summary>
		/// <value>
		/// The programs.
		/// </value>
		public IList<ISoundProcessorProgram> Programs
		{
			get { return this.demoPrograms; }
		}

		/// <summary>
		/// Gets the logged time that the sound processor has been hit by sound level spikes.
		/// </summary>
		/// <value>
		/// Specified in hours.
		/// </value>
		public IDataLogging DataLogging
		{
			get { return this.demoDataLogging; }
		}

		/// <summary>
		/// Indicates if a demo user is currently in live listen mode.
		/// </summary>
		/// <value>
		/// True, if a user is currently in live listen mode that is being demoed; otherwise, false.
		/// </value>
		public bool IsInLiveListenMode { get; }

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <value>
		/// Always returns "N/A".
		/// </value>
		public string Identifier
		{
			get { return DEMO_SERIAL_NUMBER; }
		}

		/// <summary>
		/// Gets the sound processor information.
		/// </summary>
		/// <value>
		/// The information that identifies the sound processor.
		/// </value>
		public ISoundProcessorInformation Information
		{
			get { return this.demoSoundProcessorInformation; }
		}

		public bool AutoReconnectSupported => false;

		public bool ControlSyncEnabled => true;

		/// <summary>
		/// Returns the program with the specified program number.
		/// </summary>
		/// <param name="programNumber">The specified program number.</param>
		/// <returns>The program with the specified program number if such a program exists. Otherwise null.</returns>
		public ISoundProcessorProgram GetProgram(int programNumber)
		{
			// Only numbers from 1 to Count are valid; 0 or a negative number makes the indexer
			// throw instead of returning null.
			if (programNumber > this.demoPrograms.Count)
			{
				return null;
			}

			return this.demoPrograms[programNumber - 1];
		}

		/// <summary>
		/// Gets the live listen program.
		/// </summary>
		/// <returns>The Live Listen program.</returns>
		public ISoundProcessorProgram GetLiveListenProgram(string deviceHardwareName)
		{
			const bool isWireless = false;

			// Its number equals the last demo program's number; this is a new instance and is not
			// added to the list.
			return new DemoProgram(this.demoPrograms.Count, isWireless);
		}

		/// <summary>
		/// Changes the active program.
		/// </summary>
		/// <param name="programNumber">The program number.</param>
		public void ChangeActiveProgram(int programNumber)
		{
			// Blocks the caller for 200 ms to imitate device latency.
			ThreadingHelper.Sleep(200);

			var previouslyActiveProgramNumber = this.activeProgramNumber;
			this.activeProgramNumber = programNumber;

			if (this.ActiveProgramChanged != null)
			{
				this.ActiveProgramChanged(this, EventArgs.Empty);
			}

			// Compares the old program with the new one so that volume and mute events fire only
			// for values that actually differ.
			RaiseEventsOnActiveProgramChange(previouslyActiveProgramNumber);
		}

		/// <summary>
		/// Connects to the sound processor.
		/// </summary>
		public void Connect()
		{
			if (this.Connecting != null)
			{
				this.Connecting(this, EventArgs.Empty);
			}

			// Blocks the calling thread for three seconds; avoid calling it from a UI thread.
			ThreadingHelper.Sleep(3000); //to simulate a connect delay

			this.state = State.Connected;
			if (this.ConnectedChanged != null)
			{
				this.ConnectedChanged(this, new SoundProcessorConnectionChangedEventArgs(ConnectionChangeReason.ConnectedByUser));
			}
		}

		/// <summary>
		/// Disconnects from the sound processor.
		/// </summary>
		public void Disconnect()
		{
			// No ConnectedChanged event is raised here.
			this.state = State.Disconnected;
		}

		public void PlayMelody(Melody melody)
		{
		}

		/// <summary>
		/// Mutes the microphone.
		/// </summary>
		public void MuteMicrophone()
		{
			// The guard makes the mute event fire only on a real state change; the same applies to
			// the three methods below.
			if (!ActiveDemoProgram.MicrophoneMuted)
			{
				ActiveDemoProgram.MuteMicrophone();
				RaiseMuteStateChangedEvent();
			}
		}

		/// <summary>
		/// Unmutes the microphone.
		/// </summary>
		public void UnmuteMicrophone()
		{
			if (ActiveDemoProgram.MicrophoneMuted)
			{
				ActiveDemoProgram.UnmuteMicrophone();
				RaiseMuteStateChangedEvent();
			}
		}

		/// <summary>
		/// Mutes the stream.
		/// </summary>
		public void MuteStream()
		{
			if (!ActiveDemoProgram.StreamMuted)
			{
				ActiveDemoProgram.MuteStream();
				RaiseMuteStateChangedEvent();
			}
		}

		/// <summary>
		/// Unmutes the stream.
		/// </summary>
		public void UnmuteStream()
		{
			if (ActiveDemoProgram.StreamMuted)
			{
				ActiveDemoProgram.UnmuteStream();
				RaiseMuteStateChangedEvent();
			}
		}

		/// <summary>
		/// Starts reading the RSSI level asynchronously.
		/// </summary>
		public void StartReadingRssiLevelAsync()
		{
			StopReadingRssiLevel();

			readRssiLevelCancellationToken = new CancellationTokenSource();
			var token = readRssiLevelCancellationToken.Token;
			var previousRssiLevel = 0;

			Task.Run(() =>
						{
							// Uses the token captured at start, so only the matching Stop or a
							// restart ends this loop.
							while (!token.IsCancellationRequested)
							{
								var rssiLevel = this.RssiLevel;
								if (previousRssiLevel != rssiLevel)
								{
									previousRssiLevel = rssiLevel;
									RaiseRssiLevelChangedEvent();
								}

								// Polls every 1.3 s and raises the event only when the value
								// differs from the previous one.
								Task.Delay(Constants.RSSI_LEVEL_READING_TIME).Wait();
							}
						});
		}

		/// <summary>
		/// Stops reading the RSSI level.
		/// </summary>
		public void StopReadingRssiLevel()
		{
			if (readRssiLevelCancellationToken != null)
			{
				readRssiLevelCancellationToken.Cancel();
				// A loop already inside its iteration may still read IsCancellationRequested on
				// the disposed source.
				readRssiLevelCancellationToken.Dispose();
				readRssiLevelCancellationToken = null;
			}
		}

		/// <summary>
		/// Un-pairs the sound processor from the mobile device. This indicates to the user that the bond to 
		/// this sound processor should be removed.
		/// </summary>
		public void UnPair()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Prepares for reuse, can be used when you have an active connection.
		/// </summary>
		/// <param name="detectInformation">The detect information about the sound processor.</param>
		public void PrepareForReuse(IDetectInformation detectInformation)
		{
			// no-op for demo
		}

		/// <summary>
		/// Indicates visually a pattern of settings using the sound processor visual indicator.
		/// </summary>
		/// <param name="visualIndication">The visual indication.</param>
		public void IndicatePattern(VisualIndication visualIndication)
		{
			// no-op for demo
		}

		private void CreateDemoSoundProcessorPrograms()
		{
			this.demoPrograms = new List<ISoundProcessorProgram>
				{
					 new DemoProgram(1){Name = ProgramName.EVERYDAY},
					 new DemoProgram(2){Name = ProgramName.MUSIC},
					 new DemoProgram(3){Name = ProgramName.NOISE},
					 new DemoProgram(4, isWireless: true){Name = ProgramName.TV_STREAMING}
				};
		}

		private void CreateDemoDataLogging()
		{
			int totalDemoDataHours = 0;
			// An unseeded Random, so the demo hours vary on each run: 0 to 169 per program.
			Random random = new Random();
			Dictionary<int, float> loggedUsagePerProgram = new Dictionary<int, float>();

			foreach (var prog in Programs)
			{
				int hour = random.Next(170);
				totalDemoDataHours += hour;
				loggedUsagePerProgram.Add(prog.Number, hour);
			}
			demoDataLogging = new DataLogging(true, totalDemoDataHours, new ReadOnlyDictionary<int, float>(loggedUsagePerProgram));
		}

		private void CreateDemoSoundProcessorInformation()
		{
			this.demoSoundProcessorInformation = new SoundProcessorInformation(
				"Northwind Hearing",
				Constants.DEMO_SOUNDPROCESSOR_MODEL,
				DEMO_SERIAL_NUMBER,
				DEMO_LAST_FITTED_ID,
				DEMO_FIRMWARE_REVISION,
				DEMO_HARDWARE_REVISION,
				"N/A",
				"N/A");
		}

		private void RaiseRssiLevelChangedEvent()
		{
			if (this.RssiLevelChanged != null)
			{
				this.RssiLevelChanged(this, EventArgs.Empty);
			}
		}

		private void RaiseMuteStateChangedEvent()
		{
			if (this.MuteStateChanged != null)
			{
				this.MuteStateChanged(this, EventArgs.Empty);
			}
		}

		private void RaiseMicrophoneVolumeLevelChangedEvent()
		{
			if (this.MicrophoneVolumeLevelChanged != null)
			{
				this.MicrophoneVolumeLevelChanged(this, EventArgs.Empty);
			}
		}

		private void RaiseStreamVolumeLevelChangedEvent()
		{
			if (this.StreamVolumeLevelChanged != null)
			{
				this.StreamVolumeLevelChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The cast assumes every program in the list is a DemoProgram; a null result from
		/// GetProgram also gives null here.
		/// </summary>
		private DemoProgram ActiveDemoProgram => (DemoProgram)GetProgram(this.activeProgramNumber);

		private void RaiseEventsOnActiveProgramChange(int previouslyActiveProgramNumber)
		{
			var previousProgram = (DemoProgram)GetProgram(previouslyActiveProgramNumber);
			var currentProgram = ActiveDemoProgram;

			if (previousProgram.MicrophoneVolumeLevel != currentProgram.MicrophoneVolumeLevel)
			{
				RaiseMicrophoneVolumeLevelChangedEvent();
			}

			if (previousProgram.StreamVolumeLevel != currentProgram.StreamVolumeLevel)
			{
				RaiseStreamVolumeLevelChangedEvent();
			}

			if ((previousProgram.MicrophoneMuted != currentProgram.MicrophoneMuted) || (previousProgram.StreamMuted != currentProgram.StreamMuted))
			{
				RaiseMuteStateChangedEvent();
			}
		}
	}
}
