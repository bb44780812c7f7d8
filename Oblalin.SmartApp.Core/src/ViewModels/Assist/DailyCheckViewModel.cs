/*
 * Builds up to two DailyCheckSummary items for the daily-check modal, one for each side that has a
 * device entry and a stored serial. The first slot takes the left side when it is shown, otherwise
 * the right; the second slot is used only when both sides are shown. The visibility flags follow
 * which slots are filled.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
	using System;
	using Audiology.General;
	using Oblalin.SmartApp.Core.Services.Connection;
	using Oblalin.SmartApp.Core.Services.Tracking;
	using MvvmCross;
	using MvvmCross.Commands;
	using MvvmCross.Navigation;
	using MvvmCross.Plugin.Messenger;

	public class DailyCheckViewModel : ViewModelBase
	{
		private IMvxNavigationService navigationService;

		public DailyCheckViewModel()
		{
			this.navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();

			if (this.ShouldDisplaySide(Audiology.General.Side.Left))
			{
				this.SummarySideFirst = new DailyCheckSummary(Audiology.General.Side.Left);
			}

			// For example, with only the right side shown, First holds Right and Second stays
			// null.
			if (this.ShouldDisplaySide(Audiology.General.Side.Right))
			{
				if (this.SummarySideFirst == null)
				{
					this.SummarySideFirst = new DailyCheckSummary(Audiology.General.Side.Right);
				}
				else
				{
					this.SummarySideSecond = new DailyCheckSummary(Audiology.General.Side.Right);
				}
			}

			this.ScreenName = TrackScreens.AssistDailyCheck;
		}

		public DailyCheckSummary SummarySideFirst { get; set; }

		public DailyCheckSummary SummarySideSecond { get; set; }

		/// <summary>
		/// A new command is built on each read; it closes this modal through the navigation
		/// service.
		/// </summary>
		public IMvxAsyncCommand CloseCommand
		{
			get
			{
				return new MvxAsyncCommand(async () =>
				{
					await this.navigationService.Close(this);
				});
			}
		}

		public bool SummarySideFirstVisible => this.SummarySideFirst != null;

		public bool SummarySideSecondVisible => this.SummarySideSecond != null;

		/// <summary>
		/// A side is shown only when its device entry is non-null and the settings hold a non-empty
		/// serial for that side.
		/// </summary>
		private bool ShouldDisplaySide(Side side)
		{
			var settingsService = Mvx.IoCProvider.Resolve<Oblalin.SmartApp.Core.Services.Settings.ISettingsService>();
			var connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();

			if (connectionService.Devices[side] != null)
			{
				if (side == Audiology.General.Side.Left)
				{
					return !string.IsNullOrEmpty(settingsService.SerialLeftSide);
				}

				if (side == Side.Right)
				{
					return !string.IsNullOrEmpty(settingsService.SerialRightSide);
				}
			}

			return false;
		}
	}
}
