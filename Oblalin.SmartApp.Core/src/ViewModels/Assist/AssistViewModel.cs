/*
 * Backs the assist screen by exposing per-side connection, battery and streaming status as image
 * names and flags, plus localized labels and commands that open modal sub-screens. Every status
 * getter reads the current state from the connection service and program repository at the moment
 * it is read, so nothing is cached between reads. Three messenger subscriptions, delivered on the
 * main thread, raise property-changed notifications so that bound views read those getters again.
 * Clear removes the subscriptions, and it also runs when an unpair message arrives, so no further
 * refresh notifications are raised after that.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
	using System;
	using Oblalin.SmartApp.Core.Services.Connection;
	using Oblalin.SmartApp.Core.Services.Programs;
	using Oblalin.SmartApp.Core.Services.Settings;
	using Oblalin.SmartApp.Core.ViewModels.Assist.VisualIndications;
	using Oblalin.SmartApp.Core.ViewModels.Start;
	using AlveTro.ISoundProcessors;
	using MvvmCross;
	using MvvmCross.Commands;
	using MvvmCross.Navigation;
	using MvvmCross.Plugin.Messenger;

	public class AssistViewModel : ViewModelBase
	{
		private IConnectionService connectionService;
		private ISettingsService settingsService;
		private IProgramRepository programRepository;
		/// <summary>
		/// Subscription tokens are kept so that Clear can unsubscribe each one and then set it to
		/// null.
		/// </summary>
		private MvxSubscriptionToken connectionStatusToken;
		private MvxSubscriptionToken deviceStatusToken;
		/// <summary>
		/// Lazily created backing field for NavigateCallanoFamily, so that property returns the
		/// same command instance on every read.
		/// </summary>
		private IMvxAsyncCommand goToCallanoFamilyCommand;
		private MvxSubscriptionToken unpairDeviceToken;
		private IMvxNavigationService navigationService;

		public AssistViewModel()
		{
			this.navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
			this.connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
			this.settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
			this.programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();

			var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

			// Main-thread delivery lets the handlers raise property-changed notifications directly
			// for the UI bindings.
			this.connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(this.OnConnectionChange);
			this.deviceStatusToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(this.OnDeviceStatusChange);
			this.unpairDeviceToken = messenger.SubscribeOnMainThread<UnpairDeviceMessage>(this.HandleUnpairDeviceStateChanged);
		}

		/// <summary>
		/// The null checks and resets make repeated calls harmless: a second call finds every token
		/// null and unsubscribes nothing.
		/// </summary>
		public override void Clear()
		{
			var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

			if (this.connectionStatusToken != null)
			{
				messenger.Unsubscribe<ConnectStatusMessage>(this.connectionStatusToken);
				this.connectionStatusToken = null;
			}

			if (this.deviceStatusToken != null)
			{
				messenger.Unsubscribe<DeviceUpdateMessage>(this.deviceStatusToken);
				this.deviceStatusToken = null;
			}

			if (this.unpairDeviceToken != null)
			{
				messenger.Unsubscribe<UnpairDeviceMessage>(this.unpairDeviceToken);
				this.unpairDeviceToken = null;
			}
		}

		/// <summary>
		/// The decision is left to the shared helper. OnConnectionChange raises this property again
		/// so the view re-evaluates it.
		/// </summary>
		public bool ShowLeftSide => Helper.SideShouldBeDisplayed(Audiology.General.Side.Left, this.connectionService, this.settingsService);

		public bool ShowRightSide => Helper.SideShouldBeDisplayed(Audiology.General.Side.Right, this.connectionService, this.settingsService);

		/// <summary>
		/// An available left device gives the "on" image, and anything else gives the "off" image.
		/// </summary>
		public string ConnectionStatusLeftImage
		{
			get
			{
				if (this.connectionService.Devices[Audiology.General.Side.Left].Available)
				{
					return "assist_connection_on@2x.png";
				}

				return "assist_connection_off@2x.png";
			}
		}

		public string ConnectionStatusRightImage
		{
			get
			{
				if (this.connectionService.Devices[Audiology.General.Side.Right].Available)
				{
					return "assist_connection_on@2x.png";
				}

				return "assist_connection_off@2x.png";
			}
		}

		/// <summary>
		/// An unavailable device always shows the off image, whatever its last battery level; an
		/// available one is mapped through GetImageForBatteryLevel.
		/// </summary>
		public string BatteryStatusRightImage
		{
			get
			{
				if (this.connectionService.Devices[Audiology.General.Side.Right].Available)
				{
					return this.GetImageForBatteryLevel(this.connectionService.Devices[Audiology.General.Side.Right].BatteryLevel);
				}

				return "assist_battery_off@2x.png";
			}
		}

		public string BatteryStatusLeftImage
		{
			get
			{
				if (this.connectionService.Devices[Audiology.General.Side.Left].Available)
				{
					return this.GetImageForBatteryLevel(this.connectionService.Devices[Audiology.General.Side.Left].BatteryLevel);
				}

				return "assist_battery_off@2x.png";
			}
		}

		/// <summary>
		/// Returns false only when the device is available, its program id resolves in the
		/// repository, and that program is Streaming or PlusStreaming. An unknown program id
		/// (GetById returning null) counts as hidden.
		/// </summary>
		public bool HideWirelessConnectionLeftSide
		{
			get
			{
				if (this.connectionService.Devices[Audiology.General.Side.Left].Available)
				{
					var program = this.programRepository.GetById(this.connectionService.Devices[Audiology.General.Side.Left].ProgramId);

					if (program != null)
					{
						if (program.ProgramType == ProgramType.Streaming || program.ProgramType == ProgramType.PlusStreaming)
						{
							return false;
						}
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Returns true as soon as either side, checked left then right, has a non-null
		/// VisualIndicator. Device availability is not checked here.
		/// </summary>
		public bool EnableVisualIndicationButton
		{
			get
			{
				var sides = new Audiology.General.Side[] { Audiology.General.Side.Left, Audiology.General.Side.Right };

				foreach (var side in sides)
				{
					var indicator = this.connectionService.Devices[side].VisualIndicator;

					if (indicator != null)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Same rule as the left side: shown only for an available device whose resolved program is
		/// a streaming type.
		/// </summary>
		public bool HideWirelessConnectionRightSide
		{
			get
			{
				if (this.connectionService.Devices[Audiology.General.Side.Right].Available)
				{
					var program = this.programRepository.GetById(this.connectionService.Devices[Audiology.General.Side.Right].ProgramId);

					if (program != null)
					{
						if (program.ProgramType == ProgramType.Streaming || program.ProgramType == ProgramType.PlusStreaming)
						{
							return false;
						}
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Each read builds a new command, unlike NavigateCallanoFamily. All the navigation
		/// commands open their target as a modal.
		/// </summary>
		public IMvxAsyncCommand NavigateDailyCheck
		{
			get
			{
				return new MvxAsyncCommand(async () =>
				{
					await this.navigationService.Navigate<DailyCheckViewModel>(PresentationHints.Build(PresentationHints.Modal));
				});
			}
		}

		public IMvxAsyncCommand NavigateLocateDevice
		{
			get
			{
				return new MvxAsyncCommand(async () =>
				{
					await this.navigationService.Navigate<LocateDeviceViewModel>(PresentationHints.Build(PresentationHints.Modal));
				});
			}
		}

		public IMvxAsyncCommand NavigateSpInfo
		{
			get
			{
				return new MvxAsyncCommand(async () =>
				{
					await this.navigationService.Navigate<SoundprocessorInfoViewModel>(PresentationHints.Build(PresentationHints.Modal));
				});
			}
		}

		public IMvxAsyncCommand NavigateAudibleSignals
		{
			get
			{
				return new MvxAsyncCommand(async () =>
				{
					await this.navigationService.Navigate<MelodyViewModel>(PresentationHints.Build(PresentationHints.Modal));
				});
			}
		}

		public IMvxAsyncCommand NavigateVisualIndications
		{
			get
			{
				return new MvxAsyncCommand(async () =>
				{
					await this.navigationService.Navigate<VisualIndicationsViewModel>(PresentationHints.Build(PresentationHints.Modal));
				});
			}
		}

		/// <summary>
		/// The ??= style assignment creates the command on the first read and reuses it afterwards.
		/// </summary>
		public IMvxAsyncCommand NavigateCallanoFamily => this.goToCallanoFamilyCommand ?? (this.goToCallanoFamilyCommand = new MvxAsyncCommand(
			async () =>
			{
				await this.navigationService.Navigate<FirstTimeJoinCallanoFamilyViewModel>(PresentationHints.Build(PresentationHints.Modal));
			}));

		public string CallanoFamilyText => TextSource.GetText("CallanoFamily.AssistText");

		public string DailyCheckText => TextSource.GetText("Assist.DailyCheck");

		public string LocateDeviceText => TextSource.GetText("Assist.LocateDevice");

		public string NotificationsText => TextSource.GetText("Assist.Notifications");

		public string TroubleshootingText => TextSource.GetText("Assist.Troubleshooting");

		public string TutorialText => TextSource.GetText("Assist.Tutorial");

		public string SpInfoText => TextSource.GetText("Assist.SpInfo");

		public string AudibleSignalsText => TextSource.GetText("Assist.AudibleSignals");

		public string LocationsManageText => TextSource.GetText("Assist.LocationsManage");

		public string VisualIndicationsText => TextSource.GetText("Assist.VisibleSignals");

		/// <summary>
		/// Right-to-left layout is on only when the text resource is exactly "rtl"; any other
		/// value, including a different letter case, means left-to-right.
		/// </summary>
		public bool IsRightToLeftLanguage => TextSource.GetText("File.TextDirection") == "rtl";

		/// <summary>
		/// Connection changes affect availability, so every availability-based property is
		/// refreshed here. The HideWireless properties are refreshed only by OnDeviceStatusChange.
		/// </summary>
		private void OnConnectionChange(ConnectStatusMessage message)
		{
			this.RaisePropertyChanged(() => this.ShowLeftSide);
			this.RaisePropertyChanged(() => this.ShowRightSide);
			this.RaisePropertyChanged(() => this.BatteryStatusRightImage);
			this.RaisePropertyChanged(() => this.BatteryStatusLeftImage);
			this.RaisePropertyChanged(() => this.ConnectionStatusLeftImage);
			this.RaisePropertyChanged(() => this.ConnectionStatusRightImage);
			this.RaisePropertyChanged(() => this.EnableVisualIndicationButton);
		}

		/// <summary>
		/// Only program and battery changes are handled. The two checks are independent, and every
		/// other status is ignored.
		/// </summary>
		private void OnDeviceStatusChange(DeviceUpdateMessage message)
		{
			if (message.Status == DeviceUpdateState.ProgramDidChange)
			{
				this.RaisePropertyChanged(() => this.HideWirelessConnectionLeftSide);
				this.RaisePropertyChanged(() => this.HideWirelessConnectionRightSide);
			}

			if (message.Status == DeviceUpdateState.BatteryChange)
			{
				this.RaisePropertyChanged(() => this.BatteryStatusLeftImage);
				this.RaisePropertyChanged(() => this.BatteryStatusRightImage);
			}
		}

		/// <summary>
		/// Any level other than High or Mid, including values not listed here, shows the
		/// low-battery image.
		/// </summary>
		private string GetImageForBatteryLevel(BatteryLevel level)
		{
			switch (level)
			{
				case BatteryLevel.High: return "assist_battery_high@2x.png";
				case BatteryLevel.Mid: return "assist_battery_med@2x.png";
				case BatteryLevel.Low: return "assist_battery_low@2x.png";
				default: return "assist_battery_low@2x.png";
			}
		}

		/// <summary>
		/// An unpair ends all subscriptions, so this view model stops reacting to messages that
		/// come in later.
		/// </summary>
		private async void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
		{
			this.Clear();
		}
	}
}
