/*
 * Builds, once at construction, the list of items the screen shows, each pairing a
 * VisualIndication value with its localized text. The program-selected signals for numbers 1 to 4
 * are included only when the program repository's data source holds an original program with that
 * number, so the list holds between six and ten items. Text properties read TextSource on each
 * access, but the list stores their values when it is built. The navigation service is resolved
 * first and is used later by the close command.
 */
using System.Collections.Generic;
using System.Linq;
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Programs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System;
using Oblalin.SmartApp.Core.Services.VisualIndications;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;

namespace Oblalin.SmartApp.Core.ViewModels.Assist.VisualIndications
{
	/// <summary>
	/// Lists program signals for existing programs, then the fixed device signals.
	/// </summary>
	public class VisualIndicationsViewModel : ViewModelBase
	{
		private IMvxNavigationService navigationService;

		public VisualIndicationsViewModel()
		{
			navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
			// Building the list reads TextSource and the program repository, so both must be
			// usable when this view model is constructed.
			BuildVisualIndicationsList();
			ScreenName = TrackScreens.AssistVisualIndications;
		}

		/// <summary>
		/// Assigned only by BuildVisualIndicationsList and raises no change notification, so
		/// bindings see the list as it was built at construction.
		/// </summary>
		public List<VisualIndicationItem> VisualIndicationsList { get; private set; }

		public string VisualIndicationProgram1SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram1Selected");
		public string VisualIndicationProgram2SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram2Selected");
		public string VisualIndicationProgram3SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram3Selected");
		public string VisualIndicationProgram4SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram4Selected");
		public string VisualIndicationFlightmodeSelectedText => TextSource.GetText("AudibleSignals.MelodyFlightmodeSelected");
		public string VisualIndicationLowBatteryWarningText => TextSource.GetText("AudibleSignals.MelodyLowBatteryWarning");
		public string VisualIndicationVolumeChangeText => TextSource.GetText("AudibleSignals.MelodyVolumeChange");
		public string VisualIndicationVolumeLimitReachedText => TextSource.GetText("AudibleSignals.MelodyVolumeLimitReached");
		public string VisualIndicationSoundProcessorOnText => TextSource.GetText("AudibleSignals.MelodySoundProcessorOn");
		public string VisualIndicationStreamingEnabledText => TextSource.GetText("AudibleSignals.MelodyStreamingEnabled");

		/// <summary>
		/// A new command is created on each read; running it closes this screen through the
		/// navigation service.
		/// </summary>
		public IMvxAsyncCommand CloseCommand => new MvxAsyncCommand(async () =>
		{
			await navigationService.Close(this);
		});

		private void BuildVisualIndicationsList()
		{
			// The two lists are paired by index and must stay the same length and order.
			List<VisualIndication> indications = new List<VisualIndication> {VisualIndication.Program1Selected, VisualIndication.Program2Selected, VisualIndication.Program3Selected, VisualIndication.Program4Selected};
			var visualIndicationTexts = new List<string> { VisualIndicationProgram1SelectedText, VisualIndicationProgram2SelectedText, VisualIndicationProgram3SelectedText, VisualIndicationProgram4SelectedText };

			var programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();

			VisualIndicationsList = new List<VisualIndicationItem>();

			// Program numbers 1 to 4 map to indices 0 to 3; an item is added only when an original
			// program with that number exists.
			for (int i = 0; i < 4; i++)
			{
				// Side is not checked, and only Original counts as a type. For example, originals
				// numbered 1 and 3 give Program1Selected and Program3Selected followed by the six
				// fixed items, eight in all. A streaming or plus program numbered 2 adds nothing.
				if (programRepository.DataSource.Any(x => x.ProgramType == ProgramType.Original && x.ProgramNumber == i + 1))
				{
					VisualIndicationsList.Add(new VisualIndicationItem(indications[i], visualIndicationTexts[i]));
				}
			}

			// These signals are always listed, in this order, after any program signals.
			VisualIndicationsList.Add(new VisualIndicationItem(VisualIndication.VolumeChange, VisualIndicationVolumeChangeText));
			VisualIndicationsList.Add(new VisualIndicationItem(VisualIndication.VolumeLimitReached, VisualIndicationVolumeLimitReachedText));
			VisualIndicationsList.Add(new VisualIndicationItem(VisualIndication.LowBatteryWarning, VisualIndicationLowBatteryWarningText));
			VisualIndicationsList.Add(new VisualIndicationItem(VisualIndication.SoundProcessorOn, VisualIndicationSoundProcessorOnText));
			VisualIndicationsList.Add(new VisualIndicationItem(VisualIndication.ProgramStreamingSelected, VisualIndicationStreamingEnabledText));
			VisualIndicationsList.Add(new VisualIndicationItem(VisualIndication.FlightModeSelected, VisualIndicationFlightmodeSelectedText));
		}
	}
}
