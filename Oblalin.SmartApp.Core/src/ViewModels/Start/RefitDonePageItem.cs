/*
 * Acts as the tutorial page shown after a refit, and its construction reports the refit and a list
 * of the current programs to tracking. For each of the Original and Streaming program types, it
 * sends one event per program with its name and number, then a count event for that type. The page
 * is marked as a refit page for the Default, Averell and Thor content settings and closes itself
 * from its done command.
 */
using System.Collections.Generic;
using System.Linq;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.Services.Tutorials;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    public class RefitDonePageItem : ViewModelBase, ITutorialPageItem
    {
        private IMvxAsyncCommand doneCommand;
        private IMvxNavigationService navigationService;

        public RefitDonePageItem()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
			var trackingService = Mvx.IoCProvider.Resolve<ITrackingService>();

            trackingService.SendEvent(TrackingEventCategory.DeviceStatus, TrackingEventAction.DeviceRefit);

            var programRepo = Mvx.IoCProvider.Resolve<IProgramRepository>();

            foreach (ProgramType programType in new ProgramType[] {ProgramType.Original,ProgramType.Streaming})
            {
                // The filter is a lazy query, so it runs twice, once for the loop and again for
                // Count, each time over the repository's current Programs.
                var filteredPrograms = programRepo.Programs.Where(x => x.ProgramType == programType);
                foreach (var program in filteredPrograms) {
                    trackingService.SendEvent(TrackingEventCategory.ProgramInformation, programType.ToString(), program.Name, program.ProgramNumber);
                }
                trackingService.SendEvent(TrackingEventCategory.ProgramInformation, TrackingEventAction.Count, programType.ToString(), filteredPrograms.Count());
            }
        }

        public string TitleText => TextSource.GetText("Refit.Done.Title");

        public string DescriptionText => TextSource.GetText("Refit.Done.Content");

        public TutorialPageType PageType => TutorialPageType.Refit;

        public List<ContentSetting> AvailableFor => new List<ContentSetting> { ContentSetting.Default, ContentSetting.Averell, ContentSetting.Thor };

        public IMvxAsyncCommand DoneCommand
        {
            get
            {
                return doneCommand ??= new MvxAsyncCommand(
                    async () =>
                    {
						await navigationService.Close(this);
                    });
            }
        }

        public string DoneText => TextSource.GetText("Refit.Done.DoneButton");
    }
}
