/*
 * Backs the program edit section that opens the bass and treble screen. The view sets
 * CurrentProgram, AdjustCommand opens a modal BassAndTrebleViewModel for that program's id, and
 * Close dismisses this view model through the navigation service.
 */
using System.Threading.Tasks;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit.BassAndTreble;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
    public class ProgramEditBassAndTrebleViewModel : ViewModelBase
    {
        Program currentProgram;
        readonly IMvxNavigationService navigationService;

        public ProgramEditBassAndTrebleViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
        }

        public Program CurrentProgram
        {
            get => currentProgram;
            set
            {
                currentProgram = value;
                RaisePropertyChanged(() => CurrentProgram);
            }
        }

        public string AdjustText => TextSource.GetText("Program.Edit.BassAndTreble");

        /// <summary>
        /// A new command is built on every read. CurrentProgram must be set before it runs, and
        /// false is passed as the second navigation parameter.
        /// </summary>
        public IMvxAsyncCommand AdjustCommand =>
            new MvxAsyncCommand(async () => await navigationService.Navigate<BassAndTrebleViewModel, NavigationParameterProgramEdit>(new NavigationParameterProgramEdit(CurrentProgram.Id, false), PresentationHints.Build(PresentationHints.Modal)));

        public async Task Close()
        {
            await navigationService.Close(this);
        }
    }
}
