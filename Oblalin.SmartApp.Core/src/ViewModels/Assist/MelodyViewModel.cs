/*
 * Builds, once at construction, the list of audible-signal melodies with their localized names,
 * and offers a command that closes the screen. The list starts with program-selected melodies for
 * those of programs 1 to 4 that the program repository holds as Original, followed by six fixed
 * signals.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    using System.Collections.Generic;
    using System.Linq;
    using AlveTro.ISoundProcessors;
    using Oblalin.SmartApp.Core.Services.Programs;
    using Oblalin.SmartApp.Core.Services.Tracking;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Navigation;

    public class MelodyViewModel : ViewModelBase
    {
        private IMvxNavigationService navigationService;

        public MelodyViewModel()
            : base()
        {
            // The navigation service is resolved before the list is built. Building reads the
            // localized text properties and the program repository only at this moment, so later
            // repository changes do not reach MelodyList.
            this.navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            this.BuildMelodyList();

            this.ScreenName = TrackScreens.AssistAudibleSignals;
        }

        /// <summary>
        /// Holds from six to ten items: zero to four program entries plus the six fixed ones.
        /// </summary>
        public List<MelodyItem> MelodyList { get; private set; }

        public string MelodyProgram1SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram1Selected");

        public string MelodyProgram2SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram2Selected");

        public string MelodyProgram3SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram3Selected");

        public string MelodyProgram4SelectedText => TextSource.GetText("AudibleSignals.MelodyProgram4Selected");

        public string MelodyProgramDaiSelectedText => TextSource.GetText("AudibleSignals.MelodyProgramDaiSelected");

        public string MelodyFlightmodeSelectedText => TextSource.GetText("AudibleSignals.MelodyFlightmodeSelected");

        public string MelodyLowBatteryWarningText => TextSource.GetText("AudibleSignals.MelodyLowBatteryWarning");

        public string MelodyVolumeChangeText => TextSource.GetText("AudibleSignals.MelodyVolumeChange");

        public string MelodyVolumeLimitReachedText => TextSource.GetText("AudibleSignals.MelodyVolumeLimitReached");

        public string MelodySoundProcessorOnText => TextSource.GetText("AudibleSignals.MelodySoundProcessorOn");

        public string MelodyStreamingEnabledText => TextSource.GetText("AudibleSignals.MelodyStreamingEnabled");

        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                // A new command object is returned on each get; running it asks navigation to
                // close this view model.
                return new MvxAsyncCommand(async () =>
                {
                    await this.navigationService.Close(this);
                });
            }
        }

        /// <summary>
        /// Program melodies are listed only for programs present as Original in the repository,
        /// followed by six fixed signals in a set order.
        /// </summary>
        private void BuildMelodyList()
        {
            // Resolved for this build only; its DataSource is queried once per program number in
            // the loop below.
            var repository = Mvx.IoCProvider.Resolve<IProgramRepository>();

            // melodies and names are matched by index, so both lists must keep the same order and
            // a length of at least four.
            var melodies = new List<Melody>
            {
                Melody.Program1Selected,
                Melody.Program2Selected,
                Melody.Program3Selected,
                Melody.Program4Selected
            };

            var names = new List<string>
            {
                this.MelodyProgram1SelectedText,
                this.MelodyProgram2SelectedText,
                this.MelodyProgram3SelectedText,
                this.MelodyProgram4SelectedText
            };

            this.MelodyList = new List<MelodyItem>();

            // Only program numbers 1 to 4 are checked. Programs with other numbers or types add
            // nothing, and several matching programs for one number still add one item. Example:
            // Original programs 1 and 3 give Program1Selected, Program3Selected, then the six
            // fixed items, eight in all.
            for (var index = 0; index < 4; index++)
            {
                // ProgramNumber is 1-based, so index 0 matches program 1.
                if (repository.DataSource.Any(x => x.ProgramType == ProgramType.Original && x.ProgramNumber == index + 1))
                {
                    this.MelodyList.Add(new MelodyItem(melodies[index], names[index]));
                }
            }

            // The fixed signals are appended after the program entries in this order, whatever the
            // repository holds.
            this.MelodyList.Add(new MelodyItem(Melody.VolumeChange, this.MelodyVolumeChangeText));
            this.MelodyList.Add(new MelodyItem(Melody.VolumeLimitReached, this.MelodyVolumeLimitReachedText));
            this.MelodyList.Add(new MelodyItem(Melody.LowBatteryWarning, this.MelodyLowBatteryWarningText));
            this.MelodyList.Add(new MelodyItem(Melody.SoundProcessorOn, this.MelodySoundProcessorOnText));
            this.MelodyList.Add(new MelodyItem(Melody.StreamingEnabled, this.MelodyStreamingEnabledText));
            this.MelodyList.Add(new MelodyItem(Melody.FlightModeSelected, this.MelodyFlightmodeSelectedText));
        }
    }
}
