/*
 * Keeps two bindable lists of program wrappers, one per sound processor side, in step with the
 * program repository and the connected devices, and offers commands to activate a program or open
 * it for editing. The constructor resolves its services, subscribes to messenger messages and
 * connection-service events, fills both lists through GetProgramSide and marks each available
 * device's current program. After that, repository change events edit the lists item by item.
 * Connection, device, mode and synchronization events rebuild lists with RefreshProgramsForSide
 * and reapply the selection, visibility and enabled flags. All of these flags are worked out again
 * each time from connectionService.Devices and ConnectionMode, and Clear removes the
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using System.Windows.Input;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Interactions;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit;
using AlveTro.ISoundProcessors;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Selection
{
    /// <summary>
    /// Most property setters raise a change notification on every assignment so bound views
    /// refresh; only the two ProgramCollectionEnabled setters skip values that are unchanged.
    /// </summary>
    public class ProgramSelectionViewModel : ViewModelBase
    {
        private readonly IMvxMessenger messenger;
        private readonly IConnectionService connectionService;
        /// <summary>
        /// Each token is kept so Clear can unsubscribe with it, and Clear sets it to null
        /// afterwards so a second Clear call skips it.
        /// </summary>
        private MvxSubscriptionToken deviceUpdateToken;
        private MvxSubscriptionToken connectionStatusToken;
        private readonly IProgramRepository programRepository;
        /// <summary>
        /// Id of the program that the next GoToAddEditProgramCommand run opens; it is set by
        /// SetEditProgramId or PersonalizeButtonClick.
        /// </summary>
        private string editProgramId;
        private readonly IMvxNavigationService navigationService;
         private bool personalizeEditMode;
        private bool personalizeProgramEnabled;
        private bool showLeftSoundProcessorPrograms;
        private bool showRightSoundProcessorPrograms;
        private ICommand setEditProgramId;
        private ICommand personalizeButtonClick;
        private IMvxAsyncCommand goToAddEditProgramCommand;
        public ICommand activateProgramCommand;
        private bool rightProgramCollectionEnabled;
        private bool leftProgramCollectionEnabled;
        private MvxSubscriptionToken unpairDeviceToken;
        private bool showSoundProcessorTitleText;
        /// <summary>
        /// RequestWarningPopup raises this so the bound view can show a title, a text and an
        /// acknowledge button.
        /// </summary>
        private readonly MvxInteraction<InfoAcknowledgeInteraction> interaction = new MvxInteraction<InfoAcknowledgeInteraction>();

        /// <summary>
        /// These locks are static, so they are shared by every instance of this view model, and
        /// message handlers are serialized across instances and not just within one.
        /// </summary>
        private static readonly object deviceUpdateLock = new object();
        private static readonly object connectionStatusLock = new object();

        public ProgramSelectionViewModel()
        {
            messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();

            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            // Removing each handler before adding it leaves at most one subscription of that
            // handler for this instance.
            connectionService.RepositorySynchronizationStarted -= HandleRepositorySynchronizationStarted;
            connectionService.RepositorySynchronizationEnded -= HandleRepositorySynchronizationEnded;
            connectionService.RepositorySynchronizationStarted += HandleRepositorySynchronizationStarted;
            connectionService.RepositorySynchronizationEnded += HandleRepositorySynchronizationEnded;
            connectionService.ConnectionModeChanged -= HandleConnectionModeChanged;
            connectionService.ConnectionModeChanged += HandleConnectionModeChanged;

            // SubscribeOnMainThread delivers these messages on the UI thread.
            deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(OnDeviceUpdate);
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(OnConnectionStatus);
            unpairDeviceToken = messenger.SubscribeOnMainThread<UnpairDeviceMessage>(HandleUnpairDeviceStateChanged);
            programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
            programRepository.DataSource.CollectionChanged -= HandleProgramChanges;
            programRepository.DataSource.CollectionChanged += HandleProgramChanges;

            // GetProgramSide maps a device side to the repository side filter. For example, in
            // BilateralSync with no left sound processor object it returns Both, so the left list
            // then holds programs whose side is Both.
            var programSideForLeftDevice = GetProgramSide(Side.Left);

            // Every wrapper gets the shared activate and personalize commands; reading
            // ActivateProgramCommand here creates that command lazily.
            var listLeftPrograms = programRepository.Programs
                .Where(p => p.Side == programSideForLeftDevice).Select(x => new ProgramWrapItem(x, this.ActivateProgramCommand, PersonalizeButtonClick)).ToList();

            ProgramsLeft = new ObservableCollection<ProgramWrapItem>(listLeftPrograms);

            var programSideForRightDevice = GetProgramSide(Side.Right);

            var listRightPrograms = programRepository.Programs
                .Where(p => p.Side == programSideForRightDevice).Select(x => new ProgramWrapItem(x, this.ActivateProgramCommand, PersonalizeButtonClick)).ToList();

            ProgramsRight = new ObservableCollection<ProgramWrapItem>(listRightPrograms);

            // Only an available device's reported ProgramId is marked; if that id is not in the
            // list, nothing is selected for that side.
            var sides = new List<Side> { Side.Right, Side.Left };

            foreach (var side in sides)
            {
                var collection = side == Side.Right ? ProgramsRight : ProgramsLeft;

                if (connectionService.Devices[side].Available)
                {
                    var program = collection.FirstOrDefault(x => x.Item.Id == connectionService.Devices[side].ProgramId);
                    if (program != null) program.IsSelected = true;
                }
            }

            // The order matters: the lists must be filled before the visibility step, because in
            // Unilateral mode it reads ProgramsLeft.Any() and ProgramsRight.Any().
            PersonalizeProgramEnabled = CanEnablePersonalizeProgramsButton();

            ShowHideSoundProcessorProgramsOnInitialize();
            // Sets LeftProgramCollectionEnabled and RightProgramCollectionEnabled from device
            // availability, live listen and the connection mode.
            CheckDisabledPrograms();
        }

        /// <summary>
        /// Unsubscribes from the messenger and detaches the connection-service events. It also runs
        /// when an unpair message arrives. The repository CollectionChanged handler is detached
        /// too.
        /// </summary>
        public override void Clear()
        {
            if (programRepository != null)
            {
                programRepository.DataSource.CollectionChanged -= HandleProgramChanges;
            }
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

            if (unpairDeviceToken != null)
            {
                messenger.Unsubscribe<UnpairDeviceMessage>(unpairDeviceToken);
                unpairDeviceToken = null;
            }

            if (connectionService != null)
            {
                connectionService.RepositorySynchronizationStarted -= HandleRepositorySynchronizationStarted;
                connectionService.RepositorySynchronizationEnded -= HandleRepositorySynchronizationEnded;
                connectionService.ConnectionModeChanged -= HandleConnectionModeChanged;
            }
        }

        /// <summary>
        /// True when the active program on either side is Plus or PlusStreaming; only
        /// RefreshProgramSelection sets it.
        /// </summary>
        public bool PersonaliseEditMode
        {
            get => personalizeEditMode;
            set
            {
                personalizeEditMode = value;
                this.RaisePropertyChanged(() => PersonaliseEditMode);
            }
        }

        public bool PersonalizeProgramEnabled
        {
            get => personalizeProgramEnabled;
            set
            {
                personalizeProgramEnabled = value;
                this.RaisePropertyChanged(() => PersonalizeProgramEnabled);
            }
        }
        /// <summary>
        /// This class assigns both lists only in the constructor; afterwards the same instances are
        /// cleared and edited in place, so bindings to them stay valid.
        /// </summary>
        public ObservableCollection<ProgramWrapItem> ProgramsLeft { get; set; }
        public ObservableCollection<ProgramWrapItem> ProgramsRight { get; set; }

        private string EditProgramId
        {
            get => editProgramId;
            set => editProgramId = value;
        }
        /// <summary>
        /// Only stores the id; it does not navigate.
        /// </summary>
        public ICommand SetEditProgramId => setEditProgramId ?? (setEditProgramId = new MvxCommand<string>((string param) =>
                                                                EditProgramId = param));
        public IMvxInteraction<InfoAcknowledgeInteraction> Interaction => interaction;

        /// <summary>
        /// The guards run in order: in live listen the tap is ignored with no message, in Bilateral
        /// mode the control-sync-off warning is shown, and then the different-program check runs;
        /// only after these does the command pick a program id and navigate.
        /// </summary>
        public ICommand PersonalizeButtonClick => personalizeButtonClick ?? (personalizeButtonClick = new MvxCommand<string>((string param) =>
            {
                if (connectionService.LiveListenModeIsOn)
                {
                    return;
                }

                if (ShallDisplayControlSyncOffWarning())
                {
                    RequestWarningPopup(WarningControlSyncOffTitle, WarningControlSyncOffText, AcknowledgeButtonText);
                    return;
                }

                if (ShallDisplayControlSyncOnDifferentProgramWarning())
                {
                    RequestWarningPopup(WarningControlSyncOnDifferentProgramTitle, WarningControlSyncOnDifferentProgramText, AcknowledgeButtonText);
                    return;
                }

                if (!string.IsNullOrEmpty(param))
                {
                    EditProgramId = param;
                    GoToAddEditProgramCommand.Execute();
                }
                else
                {
                    // With no parameter the command edits a device's active program. Left is
                    // preferred when it is available and has a program id; otherwise the right
                    // device's ProgramId is used as it is. Example: left unavailable, right
                    // reports "P2", so EditProgramId becomes "P2".
                    EditProgramId = string.Empty;
                    if (connectionService.Devices[Side.Left].Available && !string.IsNullOrEmpty(connectionService.Devices[Side.Left].ProgramId))
                    {
                        EditProgramId = connectionService.Devices[Side.Left].ProgramId;
                    }
                    else
                    {
                        EditProgramId = connectionService.Devices[Side.Right].ProgramId;
                    }
                    GoToAddEditProgramCommand.Execute();
                }
            }));

        /// <summary>
        /// Does nothing when EditProgramId is empty or the repository has no program with that id.
        /// Original and Streaming programs are flagged true in the navigation parameter, and all
        /// other types are flagged false; the editor opens with the Modal presentation hint.
        /// </summary>
        public IMvxAsyncCommand GoToAddEditProgramCommand => goToAddEditProgramCommand ?? (goToAddEditProgramCommand = new MvxAsyncCommand(async () =>
        {
            if (!string.IsNullOrEmpty(EditProgramId))
            {
                var program = programRepository.GetById(EditProgramId);

                if (program != null)
                {
                    var isOriginalOrStreamingProgram = program.ProgramType == Services.Programs.ProgramType.Original
                                                       || program.ProgramType == Services.Programs.ProgramType.Streaming;
                    await navigationService.Navigate<ProgramEditViewModel, NavigationParameterProgramEdit>(
                        new NavigationParameterProgramEdit(EditProgramId, isOriginalOrStreamingProgram),
                        PresentationHints.Build(PresentationHints.Modal));
                }
            }
        }));

        /// <summary>
        /// Moves to the main thread, sends a tracking event labelled with the program type, then
        /// runs connectionService.ChangeProgram through Task.Run so the call does not run on the UI
        /// thread. ChangeProgram is called even when the repository has no program with that id; in
        /// that case no tracking event is sent.
        /// </summary>
        public ICommand ActivateProgramCommand =>
            activateProgramCommand ?? (activateProgramCommand = new MvxCommand<string>((string param) =>
                {
                    async void CompletionHandler()
                    {
                        var program = programRepository.GetById(param);

                        if (program != null)
                        {
                            // The label stays "Unknown" for any program type other than the four
                            // listed below.
                            var programType = "Unknown";

                            switch (program.ProgramType)
                            {
                                case Services.Programs.ProgramType.Original:
                                    programType = "Program Type Original";
                                    break;
                                case Services.Programs.ProgramType.Plus:
                                    programType = "Program Type Plus";
                                    break;
                                case Services.Programs.ProgramType.PlusStreaming:
                                    programType = "Program Type Plus Streaming";
                                    break;
                                case Services.Programs.ProgramType.Streaming:
                                    programType = "Program Type Streaming";
                                    break;
                            }
                            Tracking.SendEvent(TrackingEventCategory.Program, TrackingEventAction.Changed, programType);
                        }

                        void ChangeProgramHandler() => connectionService.ChangeProgram(param);
                        await Task.Run(ChangeProgramHandler);
                    }

                    InvokeOnMainThread(CompletionHandler);
                }));

        /// <summary>
        /// The side titles are localized texts shown in upper case.
        /// </summary>
        public string SoundProcessorLeftText => TextSource.GetText("Soundprocessor.Left").ToUpper();
        public string SoundProcessorRightText => TextSource.GetText("Soundprocessor.Right").ToUpper();
        public string AcknowledgeButtonText => TextSource.GetText("Acknowledge");
        public string WarningControlSyncOffText => TextSource.GetText("ControlSyncOff.Description");
        public string WarningControlSyncOffTitle => TextSource.GetText("ControlSyncOff.Title");
        public string WarningControlSyncOnDifferentProgramText => TextSource.GetText("Notification.ConrolSyncOn.DifferentProgramWarning.Text");
        public string WarningControlSyncOnDifferentProgramTitle => TextSource.GetText("Notification.ConrolSyncOn.DifferentProgramWarning.Title");

        public bool ShowLeftSoundProcessorPrograms
        {
            get => showLeftSoundProcessorPrograms;
            set
            {
                showLeftSoundProcessorPrograms = value;
                this.RaisePropertyChanged(() => ShowLeftSoundProcessorPrograms);
            }
        }

        public bool ShowRightSoundProcessorPrograms
        {
            get => showRightSoundProcessorPrograms;
            set
            {
                showRightSoundProcessorPrograms = value;
                this.RaisePropertyChanged(() => ShowRightSoundProcessorPrograms);
            }
        }

        public bool ShowSoundProcessorTitleText
        {
            get => showSoundProcessorTitleText;
            set
            {
                showSoundProcessorTitleText = value;
                this.RaisePropertyChanged(() => ShowSoundProcessorTitleText);
            }
        }

        /// <summary>
        /// Unlike the other flags, these two raise a change notification only when the value really
        /// changes.
        /// </summary>
        public bool RightProgramCollectionEnabled
        {
            get => rightProgramCollectionEnabled;
            set
            {
                if (rightProgramCollectionEnabled != value)
                {
                    rightProgramCollectionEnabled = value;
                    this.RaisePropertyChanged(() => RightProgramCollectionEnabled);
                }
            }
        }
        public bool LeftProgramCollectionEnabled
        {
            get => leftProgramCollectionEnabled;
            set
            {
                if (leftProgramCollectionEnabled != value)
                {
                    leftProgramCollectionEnabled = value;
                    this.RaisePropertyChanged(() => LeftProgramCollectionEnabled);
                }
            }
        }

        /// <summary>
        /// Rebuilds both lists from the repository, then reapplies the enabled flags and the
        /// selection; the visibility flags are not recomputed here.
        /// </summary>
        public void RefreshPrograms()
        {
            RefreshProgramsForSide(Side.Left);
            RefreshProgramsForSide(Side.Right);

            CheckDisabledPrograms();
            RefreshProgramSelection();
        }

        /// <summary>
        /// If any available device is in live listen, both lists are disabled. In BilateralSync the
        /// two lists are enabled together unless both devices are unavailable; in other modes each
        /// list follows its own device. Example: with left unavailable and right available,
        /// BilateralSync enables both lists, while Bilateral enables only the right one.
        /// </summary>
        private void CheckDisabledPrograms()
        {
            InvokeOnMainThread(() =>
            {
                var isDisabledLeft = !connectionService.Devices[Side.Left].Available;
                var isDisabledRight = !connectionService.Devices[Side.Right].Available;
                var isDisabledBilateral = isDisabledLeft && isDisabledRight;

                var sides = new List<Side>() { Side.Left, Side.Right };
                foreach (var side in sides)
                {
                    // One device in live listen is enough to disable everything, so the loop stops
                    // at the first one.
                    if (connectionService.Devices[side].Available && connectionService.Devices[side].IsInLiveListenMode)
                    {
                        isDisabledLeft = isDisabledRight = isDisabledBilateral = true;
                        break;
                    }
                }

                if (connectionService.ConnectionMode == ConnectionMode.BilateralSync)
                {
                    LeftProgramCollectionEnabled = !isDisabledBilateral;
                    RightProgramCollectionEnabled = !isDisabledBilateral;
                }
                else
                {
                    LeftProgramCollectionEnabled = !isDisabledLeft;
                    RightProgramCollectionEnabled = !isDisabledRight;
                }

            }, true);
        }

        /// <summary>
        /// Reacts only to a program change, an active program change or a live listen change; every
        /// other status is ignored.
        /// </summary>
        private void OnDeviceUpdate(DeviceUpdateMessage message)
        {
            lock (deviceUpdateLock)
            {
                InvokeOnMainThread(() =>
                {
                    if (message.Status == DeviceUpdateState.ProgramDidChange ||
                        message.Status == DeviceUpdateState.ActiveProgramChanged ||
                        message.Status == DeviceUpdateState.LiveListenChange)
                    {
                        RefreshProgramSelection();

                        if (message.Status == DeviceUpdateState.LiveListenChange)
                        {
                            // A live listen change also changes visibility and the enabled flags,
                            // so these are recomputed at once.
                            ShowHideSoundProcessorProgramsOnConnectionOrDeviceUpdate();
                            CheckDisabledPrograms();

                            if (connectionService.ConnectionMode == ConnectionMode.Bilateral || connectionService.ConnectionMode == ConnectionMode.BilateralSync)
                            {
                                // In both bilateral modes a second pass runs about one second
                                // later on the main thread. In Bilateral, when no processor is in
                                // live listen, it rebuilds the right list before reselecting.
                                Task.Run(async () =>
                                {
                                    await Task.Delay(1000);

                                    InvokeOnMainThread(() =>
                                    {
                                        if (connectionService.ConnectionMode == ConnectionMode.Bilateral && !connectionService.IsAnySoundProcessorInLiveListenMode())
                                        {
                                            RefreshProgramsForSide(Side.Right);
                                        }

                                        // The selection is applied both before and after the
                                        // enabled flags are refreshed.
                                        RefreshProgramSelection();
                                        CheckDisabledPrograms();
                                        RefreshProgramSelection();

                                    }, true);
                                });
                            }
                        }
                    }
                }, true);
            }
        }

        /// <summary>
        /// Only Connected, Searching, Disconnected and BluetoothStateOff are handled, and only
        /// Connected rebuilds the list for the message's side before visibility, selection and
        /// enabled flags are refreshed.
        /// </summary>
        private void OnConnectionStatus(ConnectStatusMessage message)
        {
            lock (connectionStatusLock)
            {
                if (message.Status == ConnectionProgressStatus.Connected ||
                    message.Status == ConnectionProgressStatus.Searching ||
                    message.Status == ConnectionProgressStatus.Disconnected ||
                    message.Status == ConnectionProgressStatus.BluetoothStateOff)
                {
                    InvokeOnMainThread(() =>
                    {
                        if (message.Status == ConnectionProgressStatus.Connected)
                        {
                            RefreshProgramsForSide(message.Side);
                        }
                        ShowHideSoundProcessorProgramsOnConnectionOrDeviceUpdate();
                        RefreshProgramSelection();
                        CheckDisabledPrograms();
                    }, true);
                }
            }
        }

        /// <summary>
        /// Live listen takes priority over the connection mode, and left is checked before right.
        /// In Unilateral mode with neither device available, the current visibility is left unchanged.
        /// </summary>
        private void ShowHideSoundProcessorProgramsOnConnectionOrDeviceUpdate()
        {
            if (connectionService.Devices[Side.Left].IsInLiveListenMode)
            {
                ShowLeftSoundProcessorPrograms = true;
                ShowRightSoundProcessorPrograms = false;
                ShowSoundProcessorTitleText = false;
                return;
            }

            if (connectionService.Devices[Side.Right].IsInLiveListenMode)
            {
                ShowLeftSoundProcessorPrograms = false;
                ShowRightSoundProcessorPrograms = true;
                ShowSoundProcessorTitleText = false;
                return;
            }

            switch (connectionService.ConnectionMode)
            {
                // Left wins when both devices are available, and the title is hidden in every
                // case.
                case ConnectionMode.Unilateral:
                    ShowSoundProcessorTitleText = false;

                    if (connectionService.Devices[Side.Left].Available)
                    {
                        ShowLeftSoundProcessorPrograms = true;
                        ShowRightSoundProcessorPrograms = false;
                    }
                    else if (connectionService.Devices[Side.Right].Available)
                    {
                        ShowLeftSoundProcessorPrograms = false;
                        ShowRightSoundProcessorPrograms = true;
                    }
                    break;
                // BilateralSync shows only the left list, which in that mode can hold programs
                // filtered as Both by GetProgramSide.
                case ConnectionMode.BilateralSync:
                    ShowLeftSoundProcessorPrograms = true;
                    ShowRightSoundProcessorPrograms = false;
                    ShowSoundProcessorTitleText = false;
                    break;
                case ConnectionMode.Bilateral:
                    ShowLeftSoundProcessorPrograms = true;
                    ShowRightSoundProcessorPrograms = true;
                    ShowSoundProcessorTitleText = true;
                    break;
            }
        }

        /// <summary>
        /// Used only at construction. In Unilateral mode a list is shown only if it has programs.
        /// Every other mode except Bilateral shows the left list and does not change the right
        /// flag.
        /// </summary>
        private void ShowHideSoundProcessorProgramsOnInitialize()
        {
            switch (connectionService.ConnectionMode)
            {
                case ConnectionMode.Bilateral:
                    ShowLeftSoundProcessorPrograms = true;
                    ShowRightSoundProcessorPrograms = true;
                    ShowSoundProcessorTitleText = true;
                    break;
                case ConnectionMode.Unilateral:
                    // Unlike the update variant, this uses the list contents and not device
                    // availability: an empty list stays hidden.
                    ShowLeftSoundProcessorPrograms = ProgramsLeft.Any();
                    ShowRightSoundProcessorPrograms = ProgramsRight.Any();
                    ShowSoundProcessorTitleText = false;
                    break;
                default:
                    ShowLeftSoundProcessorPrograms = true;
                    ShowSoundProcessorTitleText = false;
                    break;
            }
        }

        /// <summary>
        /// Makes each list mark the program the device reports. The previous selection is cleared
        /// only when a new match exists and that side is not in live listen, so a stale mark can
        /// stay when no match is found. In BilateralSync and Unilateral modes, a side without a match
        /// borrows the other side's program id. PersonaliseEditMode is true when either active
        /// program is Plus or PlusStreaming.
        /// </summary>
        private void RefreshProgramSelection()
        {
            // Computed here so every selection refresh also refreshes the personalize button
            // state.
            PersonalizeProgramEnabled = CanEnablePersonalizeProgramsButton();

            // These are the items marked before this refresh.
            var activeProgramLeft = ProgramsLeft.FirstOrDefault(x => x.IsSelected);
            var activeProgramRight = ProgramsRight.FirstOrDefault(x => x.IsSelected);

            var liveListenLeft = false;
            var liveListenRight = false;

            ProgramWrapItem currentActiveProgramLeft = null;
            ProgramWrapItem currentActiveProgramRight = null;

            var leftDevice = connectionService.Devices[Side.Left];
            var rightDevice = connectionService.Devices[Side.Right];

            // For an unavailable device the match stays null and live listen stays false.
            if (leftDevice.Available)
            {
                currentActiveProgramLeft = ProgramsLeft.FirstOrDefault(x => x.Item.Id == connectionService.Devices[Side.Left].ProgramId);
                liveListenLeft = leftDevice.IsInLiveListenMode;
            }

            if (rightDevice.Available)
            {
                currentActiveProgramRight = ProgramsRight.FirstOrDefault(x => x.Item.Id == connectionService.Devices[Side.Right].ProgramId);
                liveListenRight = rightDevice.IsInLiveListenMode;
            }

            switch (connectionService.ConnectionMode)
            {
                case ConnectionMode.BilateralSync:
                case ConnectionMode.Unilateral:
                    // Example: the left device's id matches nothing in the left list, but the
                    // right device reports "A"; the left list's wrapper with Id "A", if there is
                    // one, becomes the left match.
                    if (currentActiveProgramLeft == null && currentActiveProgramRight != null)
                    {
                        currentActiveProgramLeft = ProgramsLeft.FirstOrDefault(x => x.Item.Id == currentActiveProgramRight.Item.Id);
                    }

                    else if (currentActiveProgramRight == null && currentActiveProgramLeft != null)
                    {
                        currentActiveProgramRight = ProgramsRight.FirstOrDefault(x => x.Item.Id == currentActiveProgramLeft.Item.Id);
                    }
                    break;
            }

            // If the old mark and the new match are the same wrapper, it is unmarked here and
            // marked again just below.
            if (activeProgramLeft != null && currentActiveProgramLeft != null && !liveListenLeft)
            {
                activeProgramLeft.IsSelected = false;
            }

            if (activeProgramRight != null && currentActiveProgramRight != null && !liveListenRight)
            {
                activeProgramRight.IsSelected = false;
            }

            if (currentActiveProgramLeft != null)
            {
                currentActiveProgramLeft.IsSelected = true;
            }

            if (currentActiveProgramRight != null)
            {
                currentActiveProgramRight.IsSelected = true;
            }

            PersonaliseEditMode = currentActiveProgramLeft?.Item.ProgramType == Services.Programs.ProgramType.Plus ||
                                  currentActiveProgramLeft?.Item.ProgramType == Services.Programs.ProgramType.PlusStreaming ||
                                  currentActiveProgramRight?.Item.ProgramType == Services.Programs.ProgramType.Plus ||
                                  currentActiveProgramRight?.Item.ProgramType == Services.Programs.ProgramType.PlusStreaming;
        }

        /// <summary>
        /// Mirrors a repository change in both lists on the main thread. Replace removes the old
        /// items before it adds the new ones, Reset empties both lists without reloading from the
        /// repository, and Move changes nothing.
        /// </summary>
        private void HandleProgramChanges(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvokeOnMainThread(() =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (Services.Programs.Program item in e.NewItems)
                        {
                            AddProgramToProgramCollection(item);
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        foreach (Services.Programs.Program item in e.OldItems)
                        {
                            RemoveProgramFromProgramCollection(item);
                        }
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        foreach (Services.Programs.Program item in e.OldItems)
                        {
                            RemoveProgramFromProgramCollection(item);
                        }
                        foreach (Services.Programs.Program item in e.NewItems)
                        {
                            AddProgramToProgramCollection(item);
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        ProgramsLeft.Clear();
                        ProgramsRight.Clear();
                        break;
                    default:
                        // Any action value outside the five handled cases throws; the position of
                        // this label among the cases does not affect matching.
                        throw new ArgumentOutOfRangeException();
                    case NotifyCollectionChangedAction.Move:
                        break;
                }

                // Raises a change notification for PersonalizeProgramEnabled without recomputing
                // its value.
                RaisePropertyChanged(() => PersonalizeProgramEnabled);
            }, true);
        }

        /// <summary>
        /// A program gets a separate wrapper in each list whose side filter from GetProgramSide
        /// matches it. Any other side value is dropped.
        /// </summary>
        private void AddProgramToProgramCollection(Services.Programs.Program program)
        {
            if (program.Side == GetProgramSide(Side.Left))
            {
                ProgramsLeft.Add(new ProgramWrapItem(program, this.ActivateProgramCommand, PersonalizeButtonClick));
            }

            if (program.Side == GetProgramSide(Side.Right))
            {
                ProgramsRight.Add(new ProgramWrapItem(program, this.ActivateProgramCommand, PersonalizeButtonClick));
            }
        }

        /// <summary>
        /// Removal uses the program's own Side, not GetProgramSide, and removes the first wrapper
        /// with the same Id. With no match FirstOrDefault yields null and Remove leaves the list
        /// unchanged; a null program or any other side value does nothing.
        /// </summary>
        private void RemoveProgramFromProgramCollection(Services.Programs.Program program)
        {
            if (program != null)
            {
                switch (program.Side)
                {
                    case Services.Programs.ProgramSide.Left:
                        ProgramsLeft.Remove(ProgramsLeft.FirstOrDefault(x => x.Item.Id == program.Id));
                        break;
                    case Services.Programs.ProgramSide.Right:
                        ProgramsRight.Remove(ProgramsRight.FirstOrDefault(x => x.Item.Id == program.Id));
                        break;
                    case Services.Programs.ProgramSide.Both:
                        ProgramsLeft.Remove(ProgramsLeft.FirstOrDefault(x => x.Item.Id == program.Id));
                        ProgramsRight.Remove(ProgramsRight.FirstOrDefault(x => x.Item.Id == program.Id));
                        break;
                    default:
                        return;
                }
            }
        }

        private async void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
        {
            Clear();
        }
        /// <summary>
        /// Puts the three texts into one InfoAcknowledgeInteraction and raises it on Interaction
        /// for the bound view.
        /// </summary>
        private void RequestWarningPopup(string title, string text, string buttonText)
        {
            InfoAcknowledgeInteraction info = new InfoAcknowledgeInteraction
            {
                Title = title,
                Text = text,
                AcknowledgeButtonText = buttonText
            };
            this.interaction.Raise(info);
        }
        /// <summary>
        /// Shows if the possibility to change the programs is enabled depending on if devices are not available or are in live listen mode.
        /// </summary>
        /// <returns>True when any sound processor is connected and none of them is in live listen mode.</returns>
        private bool CanEnablePersonalizeProgramsButton()
        {
            return connectionService.IsAnySoundProcessorConnected() && !connectionService.IsAnySoundProcessorInLiveListenMode();
        }

        /// <summary>
        /// Personalize taps in Bilateral mode are answered with this warning instead of navigation.
        /// </summary>
        private bool ShallDisplayControlSyncOffWarning()
        {
            return connectionService.ConnectionMode == ConnectionMode.Bilateral;
        }

        private bool ShallDisplayControlSyncOnDifferentProgramWarning()
        {
            return false;
        }

        /// <summary>
        /// While the repository synchronizes, item-level collection changes are not applied to the
        /// lists.
        /// </summary>
        private void HandleRepositorySynchronizationStarted(object sender, EventArgs e)
        {
            programRepository.DataSource.CollectionChanged -= HandleProgramChanges;
        }

        private void HandleRepositorySynchronizationEnded(object sender, EventArgs e)
        {
            // Once synchronization ends, the lists are rebuilt once from the repository before the
            // item handler is attached again; removing it first keeps a single subscription.
            // Visibility is recomputed last.
            RefreshPrograms();
            programRepository.DataSource.CollectionChanged -= HandleProgramChanges;
            programRepository.DataSource.CollectionChanged += HandleProgramChanges;

            ShowHideSoundProcessorProgramsOnConnectionOrDeviceUpdate();
        }

        /// <summary>
        /// Clears and refills one list with new wrappers, so every IsSelected mark on that side is
        /// lost; the callers here run RefreshProgramSelection afterwards to restore it. A null
        /// collection is skipped.
        /// </summary>
        private void RefreshProgramsForSide(Side side)
        {
            InvokeOnMainThread(() =>
            {
                var currentProgramCollection = side == Side.Right ? ProgramsRight : ProgramsLeft;
                if (currentProgramCollection != null)
                {
                    var programSide = GetProgramSide(side);
                    currentProgramCollection.Clear();

                    var programList = programRepository.Programs.Where(p => p.Side == programSide).ToList();
                    foreach (var item in programList)
                    {
                        currentProgramCollection.Add(new ProgramWrapItem(item, ActivateProgramCommand, PersonalizeButtonClick));
                    }
                }
            });
        }

        /// <summary>
        /// With no sound processor object on that side, BilateralSync maps to Both and other modes
        /// map to the side itself; otherwise ConnectionServiceHelper decides from the device and
        /// the mode.
        /// </summary>
        private Services.Programs.ProgramSide GetProgramSide(Side side)
        {
            if (connectionService.Devices[side].GetSoundprocessor() == null)
            {
                if (connectionService.ConnectionMode == ConnectionMode.BilateralSync)
                {
                    return Services.Programs.ProgramSide.Both;
                }

                return side == Side.Right ? Services.Programs.ProgramSide.Right : Services.Programs.ProgramSide.Left;
            }

            return ConnectionServiceHelper.GetProgramSideForDevice(connectionService.Devices[side], connectionService.ConnectionMode);
        }

        /// <summary>
        /// A mode change rebuilds the lists, the enabled flags and the selection; visibility is
        /// left as it was.
        /// </summary>
        private void HandleConnectionModeChanged(object sender, EventArgs e)
        {
            RefreshPrograms();
        }
    }
}
