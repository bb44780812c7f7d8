/*
 * Drives the screen for adding or editing a program variant. In add mode, Prepare clones an
 * existing program into a new Plus or PlusStreaming program and stores it at once; in edit mode it
 * loads an existing program. In both modes it hands the same Program object to the summary,
 * bass-and-treble and location-selection sub-view-models. CloseCommand saves the name and location
 * links, then switches the connection to the program. DeleteProgramCommand switches the devices
 * back to the base program and removes the linked locations and the program itself. Messenger
 * subscriptions made in the constructor close the screen on device or connection changes, deleting
 * an unsaved new program; Clear drops them and runs before each close.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Interactions;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Plugin.JsonLocalization;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Side=Audiology.General.Side;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
    public class ProgramEditViewModel : ViewModelBase<NavigationParameterProgramEdit>
    {
        private Program currentProgram;
        private readonly IConnectionService connectionService;
        private readonly IProgramRepository programRepository;
        private readonly ILocationRepository locationRepository;

        private string programName;
        private ProgramEditSummaryViewModel summaryViewModel;

        private readonly IMvxMessenger messenger;
        /// <summary>
        /// Tokens from the constructor's subscriptions; Clear nulls them, so calling Clear again
        /// skips the unsubscribe.
        /// </summary>
        private MvxSubscriptionToken deviceUpdateToken;
        private MvxSubscriptionToken connectionStatusToken;
        private readonly IMvxNavigationService navigationService;

        /// <summary>
        /// Raised by RequestWarningPopup to show the empty-name warning; the view listens through
        /// Interaction.
        /// </summary>
        private readonly MvxInteraction<InfoAcknowledgeInteraction> interaction = new MvxInteraction<InfoAcknowledgeInteraction>();


        public ProgramEditViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            
            messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // Both subscriptions live from construction until Clear, and both handlers end by
            // closing this screen.
            deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(OnDeviceUpdate);
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(OnConnectionStatus);
            
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
            locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();
            
            ScreenName = TrackScreens.ProgramEdit;
        }

        public override void Prepare(NavigationParameterProgramEdit parameter)
        {
            // In add mode ProgramId names the program to derive from, not the program being
            // edited.
            if (parameter.AddProgram)
            {
                IsNewProgram = true;

                var oldProgram = programRepository.GetById(parameter.ProgramId);
                // The new program copies link tag, side, number and demo flag from its source,
                // records the source Id as its parent, and starts with an empty name and three
                // zero values.
                currentProgram = new Program(string.Empty, oldProgram.LinkTag, oldProgram.Side, oldProgram.ProgramNumber, 0, 0, 0, oldProgram.Id, oldProgram.IsDemo, ProgramType.Original);
                // An Original source yields Plus and any other source type yields PlusStreaming;
                // for example a Streaming source gives PlusStreaming.
                currentProgram.ProgramType = oldProgram.ProgramType == ProgramType.Original ? ProgramType.Plus : ProgramType.PlusStreaming;
                
                // Stored immediately, so the program exists in the repository while being edited;
                // DeleteProgramCommand and the message handlers delete it again when leaving
                // without saving.
                programRepository.Insert(currentProgram);
            }
            else
            {
                currentProgram = programRepository.GetById(parameter.ProgramId);
                IsNewProgram = false;
            }

            programName = currentProgram.Name;

            // All three sub-view-models share the same Program instance, so changes they make land
            // on currentProgram directly.
            summaryViewModel = new ProgramEditSummaryViewModel();
            summaryViewModel.CurrentProgram = currentProgram;
            BassAndTrebleViewModel = new ProgramEditBassAndTrebleViewModel();
            BassAndTrebleViewModel.CurrentProgram = currentProgram;
            SelectLocationsViewModel = new ProgramEditSelectLocationsViewModel();
            SelectLocationsViewModel.CurrentProgram = currentProgram;
        }

        public override void Clear()
        {
            if (deviceUpdateToken != null)
            {
                messenger.Unsubscribe<DeviceUpdateMessage>(deviceUpdateToken);
                deviceUpdateToken = null;
            }

            if (connectionStatusToken != null)
            {
                messenger.Unsubscribe<ConnectStatusMessage>(connectionStatusToken);
                connectionStatusToken = null;
            }

            // SelectLocationsViewModel is null until Prepare runs, hence the null-conditional
            // call.
            SelectLocationsViewModel?.Clear();
        }

        public bool IsNewProgram{ get; private set; }

        public ProgramEditSummaryViewModel SummaryViewModel
        {
            get { return summaryViewModel; }
            set
            {
                summaryViewModel = value;
                RaisePropertyChanged(() => SummaryViewModel);
            }
        }

        public ProgramEditBassAndTrebleViewModel BassAndTrebleViewModel { get; private set; }

        public ProgramEditSelectLocationsViewModel SelectLocationsViewModel { get; private set; }

        public string ProgramName
        {
            get
            {
                return programName;
            }
            set
            {
                programName = value;
                RaisePropertyChanged(() => ProgramName);
            }
        }
        
        /// <summary>
        /// The two header icons are opposites: the add icon shows only for a new program and the
        /// edit icon only for an existing one.
        /// </summary>
        public bool HeaderAddIconIsHidden
        {
            get { return IsNewProgram == false; }
        }

        public bool HeaderEditIconIsHidden
        {
            get { return IsNewProgram; }
        }
        
        public IMvxAsyncCommand DeleteProgramCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // The connection is first switched to the parent program on a worker thread,
                    // and awaited, before any repository changes.
                    await Task.Run(() => connectionService.ChangeProgram(currentProgram.ParentId));
                    
                    if (currentProgram.Side == ProgramSide.Left)
                    {
                        // The matching base program has the same number and side and type Original
                        // or Streaming; SingleOrDefault throws if more than one matches and yields
                        // null if none does, in which case the device is left unchanged.
                        var lProgram = programRepository.Programs.SingleOrDefault(x => x.ProgramNumber == currentProgram.ProgramNumber 
                                                                                       && x.Side == ProgramSide.Left 
                                                                                       && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming));
                        
                        if (lProgram != null)
                        {
                            // Pointing the device at the base program and publishing
                            // DeviceUpdateMessage lets listeners refresh for that side.
                            connectionService.Devices[Side.Left].ProgramId = lProgram.Id;
                                
                            messenger.Publish(new DeviceUpdateMessage(this) {
                                Status = DeviceUpdateState.ProgramDidChange,
                                Side = Side.Left
                            });
                        }
                    }
                    
                    if (currentProgram.Side == ProgramSide.Right)
                    {
                        var rProgram = programRepository.Programs.SingleOrDefault(x => x.ProgramNumber == currentProgram.ProgramNumber 
                                                                                       && x.Side == ProgramSide.Right 
                                                                                       && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming));
                        
                        if (rProgram != null)
                        {
                            connectionService.Devices[Side.Right].ProgramId = rProgram.Id;
                            
                            messenger.Publish(new DeviceUpdateMessage(this) {
                                Status = DeviceUpdateState.ProgramDidChange,
                                Side = Side.Right
                            });
                        }
                    }
                    
                    // A Both program retargets both devices and publishes one message per side.
                    if (currentProgram.Side == ProgramSide.Both)
                    {
                        var bothProgram = programRepository.Programs.SingleOrDefault(x => x.ProgramNumber == currentProgram.ProgramNumber 
                                                                                          && x.Side == ProgramSide.Both 
                                                                                          && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming));
                        
                        if (bothProgram != null)
                        {
                            connectionService.Devices[Side.Left].ProgramId = bothProgram.Id;
                            connectionService.Devices[Side.Right].ProgramId = bothProgram.Id;
                            
                            messenger.Publish(new DeviceUpdateMessage(this) {
                                Status = DeviceUpdateState.ProgramDidChange,
                                Side = Side.Left
                            });
                            
                            messenger.Publish(new DeviceUpdateMessage(this) {
                                Status = DeviceUpdateState.ProgramDidChange,
                                Side = Side.Right
                            });
                        }
                    }
                    
                    // Locations linked to this program are deleted outright, not just unlinked
                    // from the program.
                    DeleteLocations();
                    
                    var programType = "Program Type Plus";
                    if (currentProgram.ProgramType == ProgramType.PlusStreaming)
                    {
                        programType = "Program Type Plus Streaming";
                    }
                    
                    // Counted before Delete, so programCount - 1 is the number left afterwards;
                    // for example three stored Plus programs report 2.
                    var programCount = programRepository.Programs.Count(x => x.ProgramType == currentProgram.ProgramType);
                    
                    Tracking.SendEvent(TrackingEventCategory.Program, TrackingEventAction.Delete, programType, currentProgram.ProgramNumber);
                    Tracking.SendEvent(TrackingEventCategory.Program, TrackingEventAction.Count, programType, programCount - 1);
                    
                    // Clear runs before Close so the message handlers cannot fire and close the
                    // screen a second time.
                    programRepository.Delete(currentProgram);
                    Clear();
                    
                    await navigationService.Close(this);
                });
            }
        }
        
        public IMvxInteraction<InfoAcknowledgeInteraction> Interaction { get { return interaction; } }
        
        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // An empty name keeps the screen open with a warning instead of saving.
                    if (string.IsNullOrEmpty(programName))
                    {
                        RequestWarningPopup();
                    }
                    else
                    {
                        await SaveProgramAndClose();
                    }
                });
            }
        }
        
        public string ProgramNamePlaceholderText { get { return TextSource.GetText("Program.Edit.NamePlaceholder"); } }
        public string WarningEmptyProgramNameAcknowledgeButtonText { get { return TextSource.GetText("Acknowledge"); } }
        public string WarningEmptyProgramNameText { get { return TextSource.GetText("Notification.ProgramEdit.WarningName"); } }
        public string WarningEmptyProgramNameTitle { get { return TextSource.GetText("Notification.ProgramEdit.WarningNameTitle"); } }

        public string DeleteProgramText
        {
            get
            {
                // For a new program the delete action is labelled Cancel, but it runs the same
                // DeleteProgramCommand.
                if (IsNewProgram)
                {
                    return TextSource.GetText("Cancel");
                }

                return TextSource.GetText("Program.Edit.Delete");
            }
        }

        public string NewProgramNameFormatText { get { return TextSource.GetText("Program.Edit.NewProgramFormat"); } }
        
        private void OnDeviceUpdate(DeviceUpdateMessage message)
        {
            InvokeOnMainThread(async () => 
            {
                // Only a live-listen change or an active-program change closes the screen; other
                // device updates are ignored.
                if (message.Status == DeviceUpdateState.LiveListenChange
                    || message.Status == DeviceUpdateState.ActiveProgramChanged)
                {
                    await DeleteCurrentProgramAndClose();
                }
            });
        }

        private void OnConnectionStatus(ConnectStatusMessage message)
        {
            // Any of these four connection states closes the screen; other statuses are ignored.
            if (message.Status == ConnectionProgressStatus.Connected 
                || message.Status == ConnectionProgressStatus.Searching
                || message.Status == ConnectionProgressStatus.Disconnected
                || message.Status == ConnectionProgressStatus.BluetoothStateOff)
            {
                InvokeOnMainThread(async () =>
                {
                    await DeleteCurrentProgramAndClose();
                });
            }
        }
        
        private async System.Threading.Tasks.Task DeleteCurrentProgramAndClose()
        {
            // The typed name is copied onto the shared object even here, but only a new program is
            // removed; no Update is called for an existing one.
            currentProgram.Name = programName;
            if (IsNewProgram)
            {
                DeleteLocations();
                programRepository.Delete(currentProgram);
            }
            
            Clear();
            await navigationService.Close(this);
        }

        private async Task SaveProgramAndClose()
        {
            currentProgram.Name = programName;

            // Selection is applied per location: a location linked to this program but deselected
            // is unlinked, and an unlinked selected one is linked. A selected location already
            // linked to another program keeps that link.
            foreach (var item in SelectLocationsViewModel.Locations)
            {
                if (item.LocationItem.ProgramId == currentProgram.Id && item.Selected == false)
                {
                    item.LocationItem.ProgramId = string.Empty;
                    locationRepository.Update(item.LocationItem);
                }

                if (string.IsNullOrEmpty(item.LocationItem.ProgramId) && item.Selected)
                {
                    item.LocationItem.ProgramId = currentProgram.Id;
                    locationRepository.Update(item.LocationItem);
                }
            }

            // The program is updated even when new, because Prepare already inserted it.
            programRepository.Update(currentProgram);

            var programType = "Program Type Plus";
            if (currentProgram.ProgramType == ProgramType.PlusStreaming)
            {
                programType = "Program Type Plus Streaming";
            }
            
            if (IsNewProgram)
            {
                Tracking.SendEvent(TrackingEventCategory.Program, TrackingEventAction.Add, programType, currentProgram.ProgramNumber);
                // The count includes this program, since it was inserted in Prepare.
                var programCount = programRepository.Programs.Count(x => x.ProgramType == currentProgram.ProgramType);
                Tracking.SendEvent(TrackingEventCategory.Program, TrackingEventAction.Count, programType, programCount);
            }
            else
            {
                Tracking.SendEvent(TrackingEventCategory.Program, TrackingEventAction.Update, programType, currentProgram.ProgramNumber);
            }

            // ChangeProgram is dispatched to the main thread, which runs it on a worker; the
            // dispatch is not awaited, so the screen closes without waiting for the switch.
            InvokeOnMainThread(async () => await Task.Run(() => connectionService.ChangeProgram(currentProgram.Id)));
            Clear();
            
            await navigationService.Close(this);
        }

        private void DeleteLocations()
        {
            // Only locations listed by SelectLocationsViewModel and linked to this program are
            // deleted; the sync request runs only when at least one was removed.
            var locationList = SelectLocationsViewModel.Locations.Where(x => x.LocationItem.ProgramId == currentProgram.Id).ToList();
            if (locationList.Any())
            {
                foreach (var item in locationList)
                {
                    locationRepository.Delete(item.LocationItem);
                }
                
                Mvx.IoCProvider.Resolve<ILocationManager>().SyncLocations();
            }
        }
        
        private void RequestWarningPopup()
        {
            // The popup's title, text and button label come from the localized warning properties.
            var interactionModel = new InfoAcknowledgeInteraction
            {
                Title = WarningEmptyProgramNameTitle,
                Text = WarningEmptyProgramNameText,
                AcknowledgeButtonText = WarningEmptyProgramNameAcknowledgeButtonText
            };
            
            interaction.Raise(interactionModel);
        }
    }
}
