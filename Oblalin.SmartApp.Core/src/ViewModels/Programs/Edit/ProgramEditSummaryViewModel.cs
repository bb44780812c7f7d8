/*
 * Shows, as localized text, which base program corresponds to the program being edited. Setting
 * CurrentProgram looks up the repository's program with the same ProgramNumber and Side whose type
 * is Original, Streaming or LiveListen, and stores it as CurrentOriginalProgram. That setter
 * clears the cached summary text, so ProgramSummaryText is rebuilt on its next read from a
 * localized format string chosen by the found program's Side. Close dismisses the view model
 * through the navigation service.
 */
using System.Linq;
using System.Threading.Tasks;
using Oblalin.SmartApp.Core.Services.Programs;
using MvvmCross;
using MvvmCross.Navigation;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
    public class ProgramEditSummaryViewModel : ViewModelBase
    {
        Program currentProgram;
        readonly IProgramRepository programRepository;

        Program currentOriginalProgram;
        string programSummaryText;
        readonly IMvxNavigationService navigationService;

        public ProgramEditSummaryViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
        }

        public Program CurrentProgram
        {
            get => currentProgram;

            set
            {
                currentProgram = value;
                // SingleOrDefault yields null when nothing matches and throws when more than one
                // program matches; currentProgram must not be null here.
                CurrentOriginalProgram = programRepository.Programs.SingleOrDefault(x => x.ProgramNumber == currentProgram.ProgramNumber
                                              && x.Side == currentProgram.Side
                                              && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming || x.ProgramType == ProgramType.LiveListen));
                RaisePropertyChanged(() => CurrentProgram);
            }
        }

        public Program CurrentOriginalProgram
        {
            get => currentOriginalProgram;
            set
            {
                currentOriginalProgram = value;
                programSummaryText = null;
                RaisePropertyChanged(() => CurrentProgram);
                RaisePropertyChanged(() => ProgramSummaryText);
            }
        }

        public string ProgramSummaryText
        {
            get
            {
                // The text is worked out once and cached until CurrentOriginalProgram changes.
                if (programSummaryText == null)
                {
                    // With no matching program, the text falls back to the localized None entry.
                    if (CurrentOriginalProgram == null)
                    {
                        programSummaryText = ProgramSummaryNoneText;
                    }
                    else
                    {
                        // Each format receives the program number as argument 0 and the display
                        // name as argument 1. For example, a Right program numbered 3 fills the
                        // right-side format with 3 and its display name. A Side value not listed
                        // leaves the text null, so it is rebuilt and returns null on each read.
                        switch (CurrentOriginalProgram.Side)
                        {
                            case ProgramSide.Left:
                                programSummaryText = string.Format(ProgramSummaryLeftProgramFormatText, CurrentOriginalProgram.ProgramNumber, CurrentOriginalProgram.DisplayName);
                                break;
                            case ProgramSide.Right:
                                programSummaryText = string.Format(ProgramSummaryRightProgramFormatText, CurrentOriginalProgram.ProgramNumber, CurrentOriginalProgram.DisplayName);
                                break;
                            case ProgramSide.Both:
                                programSummaryText = string.Format(ProgramSummaryProgramFormatText, CurrentOriginalProgram.ProgramNumber, CurrentOriginalProgram.DisplayName);
                                break;

                        }
                    }
                }

                return programSummaryText;
            }
        }

        /// <summary>
        /// These texts are looked up from TextSource on every read, not cached.
        /// </summary>
        public string ProgramSummaryNoneText => TextSource.GetText("None");

        public string ProgramSummaryLeftProgramFormatText => TextSource.GetText("Program.Edit.SummaryLeftProgramFormat");

        public string ProgramSummaryRightProgramFormatText => TextSource.GetText("Program.Edit.SummaryRightProgramFormat");

        public string ProgramSummaryProgramFormatText => TextSource.GetText("Program.Edit.SummaryProgramFormat");

        public async Task Close()
        {
            await navigationService.Close(this);
        }
    }
}
