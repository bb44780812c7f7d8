/*
 * Holds one side's daily-check status: connection, battery, program, volume, streaming level, bass
 * and treble, all formatted for binding. The device reference is captured at construction. The
 * program is cached and re-fetched only on a ProgramDidChange message, so the program-based
 * getters reflect the cache, not a fresh lookup. Most getters return an empty string, "0" or false
 * when the device is unavailable. Messenger subscriptions raise the affected properties, and Clear
 * removes them.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
	using Audiology.General;
	using Oblalin.SmartApp.Core.Services.Connection;
	using Oblalin.SmartApp.Core.Services.Programs;
	using Oblalin.SmartApp.Core.Services.Settings;
	using AlveTro.ISoundProcessors;
	using MvvmCross;
	using MvvmCross.Plugin.Messenger;

	public class DailyCheckSummary : ViewModelBase
	{
		private IConnectionService connectionService;
		private IProgramRepository programRepository;
		private IConnectionDevice currentDevice;
		private Side currentSide;
		private Program currentProgram;
		private IMvxMessenger messenger;
		private MvxSubscriptionToken deviceUpdateToken, connectionStatusToken;

		public DailyCheckSummary(Side side)
		{
			this.messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
			this.programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
			this.connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
			this.currentSide = side;
			// Later reads go through this captured reference, not through a new lookup in Devices.
			this.currentDevice = this.connectionService.Devices[side];

			// Can be null when the program id is not in the repository. The program-based getters
			// guard against that.
			this.currentProgram = this.programRepository.GetById(this.currentDevice.ProgramId);

			this.deviceUpdateToken = this.messenger.SubscribeOnMainThread<DeviceUpdateMessage>(this.OnDeviceUpdate);
			this.connectionStatusToken = this.messenger.SubscribeOnMainThread<ConnectStatusMessage>(this.OnConnectionStatus);
		}

		public override void Clear()
		{
			// The messenger is resolved again before unsubscribing; each token is then set to null
			// so that a repeated call does nothing.
			this.messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

			if (this.deviceUpdateToken != null)
			{
				this.messenger.Unsubscribe<DeviceUpdateMessage>(this.deviceUpdateToken);
				this.deviceUpdateToken = null;
			}

			if (this.connectionStatusToken != null)
			{
				this.messenger.Unsubscribe<ConnectStatusMessage>(this.connectionStatusToken);
				this.connectionStatusToken = null;
			}
		}

		/// <summary>
		/// Any side other than Left or Right gives an empty title.
		/// </summary>
		public string DeviceTitleText
		{
			get
			{
				if (this.currentSide == Side.Left)
				{
					return this.SoundProcessorLeftText;
				}

				if (this.currentSide == Side.Right)
				{
					return this.SoundProcessorRightText;
				}

				return string.Empty;
			}
		}

		public string ConnectionStatusIconImage
		{
			get
			{
				if (this.currentDevice.Available)
				{
					return "assist_button_daily_check.png";
				}

				return "daily_check_disconnected_icon.png";
			}
		}

		/// <summary>
		/// Assignments are ignored, so the value always comes from the device's current
		/// availability.
		/// </summary>
		public bool Connected
		{
			get { return this.currentDevice.Available; }
			set { }
		}

		/// <summary>
		/// A null cached program counts as not streaming.
		/// </summary>
		public bool StreamingProgram => this.currentProgram != null && (this.currentProgram.ProgramType == ProgramType.Streaming || this.currentProgram.ProgramType == ProgramType.PlusStreaming);

		/// <summary>
		/// Uses the same image mapping as the assist screen: values outside High, Mid and Low fall
		/// back to the low image, and an unavailable device shows the off image.
		/// </summary>
		public string BatteryStatusImage
		{
			get
			{
				if (this.currentDevice.Available)
				{
					switch (this.currentDevice.BatteryLevel)
					{
						case BatteryLevel.High: return "assist_battery_high@2x.png";
						case BatteryLevel.Mid: return "assist_battery_med@2x.png";
						case BatteryLevel.Low: return "assist_battery_low@2x.png";
						default: return "assist_battery_low@2x.png";
					}
				}

				return "assist_battery_off@2x.png";
			}
		}

		public string ProgramIconImage
		{
			get
			{
				if (this.currentDevice.Available && this.currentProgram != null)
				{
					return $"program_icon_{this.currentProgram.Icon}_off@2x.png";
				}

				return string.Empty;
			}
		}

		public string Program
		{
			get
			{
				if (this.currentDevice.Available && this.currentProgram != null)
				{
					return this.currentProgram.DisplayName;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// For example, VolumeLevel 5 and StreamingLevel 7 on a streaming program give "5\n7" (two
		/// lines); on a non-streaming program the result is "5"; when unavailable it is empty.
		/// </summary>
		public string Volume
		{
			get
			{
				if (this.currentDevice.Available)
				{
					if (this.currentProgram != null && (this.currentProgram.ProgramType == ProgramType.Streaming || this.currentProgram.ProgramType == ProgramType.PlusStreaming))
					{
						return this.currentDevice.VolumeLevel + "\n" + this.currentDevice.StreamingLevel;
					}

					return this.currentDevice.VolumeLevel.ToString();
				}

				return string.Empty;
			}
		}

		public bool VolumeMuted
		{
			get
			{
				return this.currentDevice.Available && this.currentDevice.VolumeMute;
			}
		}

		public string StreamingVolume
		{
			get
			{
				if (this.currentDevice.Available)
				{
					return this.currentDevice.StreamingLevel.ToString();
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// The mute flag is shown only for an available device running a streaming-type program;
		/// otherwise it is false.
		/// </summary>
		public bool StreamingVolumeMuted
		{
			get
			{
				if (this.currentDevice.Available)
				{
					if (this.currentProgram != null && (this.currentProgram.ProgramType == ProgramType.Streaming || this.currentProgram.ProgramType == ProgramType.PlusStreaming))
					{
						return this.currentDevice.StreamingMute;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Bass, like Treble, is reported only for Plus and PlusStreaming programs; plain Streaming
		/// and other types give "0".
		/// </summary>
		public string Bass
		{
			get
			{
				if (this.currentDevice.Available)
				{
					if (this.currentProgram != null && (this.currentProgram.ProgramType == ProgramType.Plus || this.currentProgram.ProgramType == ProgramType.PlusStreaming))
					{
						return this.currentProgram.BassLevel.ToString();
					}
				}

				return "0";
			}
		}

		public string Treble
		{
			get
			{
				if (this.currentDevice.Available)
				{
					if (this.currentProgram != null && (this.currentProgram.ProgramType == ProgramType.Plus || this.currentProgram.ProgramType == ProgramType.PlusStreaming))
					{
						return this.currentProgram.TrebleLevel.ToString();
					}
				}

				return "0";
			}
		}

		public string SoundProcessorLeftText => TextSource.GetText("Soundprocessor.Left").ToUpper();

		public string SoundProcessorRightText => TextSource.GetText("Soundprocessor.Right").ToUpper();

		/// <summary>
		/// The program must be re-fetched before its properties are raised, because the program
		/// getters read the cached field. Statuses not listed here, including battery changes, are
		/// ignored.
		/// </summary>
		private void OnDeviceUpdate(DeviceUpdateMessage message)
		{
			switch (message.Status)
			{
				case DeviceUpdateState.ProgramDidChange:
					this.currentProgram = this.programRepository.GetById(this.currentDevice.ProgramId);
					this.RaisePropertyChanged(() => this.Bass);
					this.RaisePropertyChanged(() => this.Treble);
					this.RaisePropertyChanged(() => this.Program);
					this.RaisePropertyChanged(() => this.ProgramIconImage);
					this.RaisePropertyChanged(() => this.StreamingProgram);
					this.RaisePropertyChanged(() => this.StreamingVolume);
					this.RaisePropertyChanged(() => this.Volume);
					this.RaisePropertyChanged(() => this.VolumeMuted);
					this.RaisePropertyChanged(() => this.StreamingVolumeMuted);
					break;
				case DeviceUpdateState.MicrophoneVolumeChange:
					this.RaisePropertyChanged(() => this.Volume);
					break;
				case DeviceUpdateState.StreamingVolumeChange:
					this.RaisePropertyChanged(() => this.StreamingVolume);
					break;
				case DeviceUpdateState.MuteChange:
					this.RaisePropertyChanged(() => this.VolumeMuted);
					this.RaisePropertyChanged(() => this.StreamingVolumeMuted);
					break;
			}
		}

		private void OnConnectionStatus(ConnectStatusMessage message)
		{
			var connectionStatus = message.Status;

			// Only these three end states trigger a refresh; other progress statuses are ignored.
			if (connectionStatus == ConnectionProgressStatus.BluetoothStateOff || connectionStatus == ConnectionProgressStatus.Connected || connectionStatus == ConnectionProgressStatus.Disconnected)
			{
				this.RaisePropertyChanged(() => this.ConnectionStatusIconImage);
				this.RaisePropertyChanged(() => this.BatteryStatusImage);
				this.RaisePropertyChanged(() => this.Volume);
				this.RaisePropertyChanged(() => this.StreamingVolume);
				this.RaisePropertyChanged(() => this.Bass);
				this.RaisePropertyChanged(() => this.Treble);
				this.RaisePropertyChanged(() => this.Program);
				this.RaisePropertyChanged(() => this.ProgramIconImage);
				this.RaisePropertyChanged(() => this.StreamingProgram);
				this.RaisePropertyChanged(() => this.Connected);
			}
		}
	}
}
