/*
 * Loads one program's stored bass and treble levels, lets sliders change them, and pushes each
 * applied, reset or undone value to the connected devices on a background task started from the
 * main thread. The bass and treble setters share the undoToDefaults flag with UndoRedoCommand, so
 * any slider change turns the next UndoRedo back into an undo. Only SaveCommand writes the levels
 * into the program through the repository before closing the screen. Prepare must run first,
 * because every command that sends or saves reads currentProgram.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.JsonLocalization;
using Side=Audiology.General.Side;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit.BassAndTreble
{
    /// <summary>
    /// Live bass and treble adjustment. Slider moves are sent to the devices immediately, but the
    /// program is stored only by SaveCommand.
    /// </summary>
    public class BassAndTrebleViewModel : ViewModelBase<NavigationParameterProgramEdit>
    {
        /// <summary>
        /// Holds the stored levels that undo returns to. Only SaveCommand changes them, so undo
        /// reverts to the levels as last loaded or saved.
        /// </summary>
        private Program currentProgram;
        private IConnectionService connectionService;

        private float bassLevel;
        /// <summary>
        /// The values held before the last undo, restored by the redo step.
        /// </summary>
        private float bassLevelPrevious; 
        private float trebleLevel;
        private float trebleLevelPrevious; 
        /// <summary>
        /// True means the next UndoRedo reverts to the stored program levels. False means it
        /// restores the previous values.
        /// </summary>
        private bool undoToDefaults;
        
        /// <summary>
        /// These three commands are built on first read and then reused, while SaveCommand and
        /// ResetCommand build a new command object on every read.
        /// </summary>
        private ICommand undoRedoCommand;
        private ICommand bassLevelApply;
        private ICommand trebleLevelApply;
        
        private IMvxNavigationService navigationService;

        public BassAndTrebleViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();

            ScreenName = TrackScreens.BassAndTreble;
        }

        public override void Prepare(NavigationParameterProgramEdit parameter)
        {
            // With no id or an unknown program, currentProgram stays null, and any later apply or
            // save would throw.
            if (string.IsNullOrEmpty(parameter.ProgramId))
            {
                return;
            }

            var programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
            currentProgram = programRepository.GetById(parameter.ProgramId);
            if (currentProgram == null)
            {
                return;
            }

            // Starting with true makes the first UndoRedo an undo, so the previous values, still
            // zero, are never restored before an undo has stored them.
            undoToDefaults = true;
            LoadProgramAndLevels();
        }

        public float BassAndTrebleSliderMax
        {
            get
            {
                // The instance properties forward to the static range, so a view can bind to them.
                return BassAndTrebleSliderMaxIos;
            }
        }

        public float BassAndTrebleSliderMin
        {
            get
            {
                return BassAndTrebleSliderMinIos;
            }
        }
        
        /// <summary>
        /// The slider range is -6 to 6, used on every platform.
        /// </summary>
        public static float BassAndTrebleSliderMaxIos { get { return 6f; } }

        public static float BassAndTrebleSliderMinIos { get { return -6f; } }
        
        public float BassLevel
        {
            get
            {
                return bassLevel;
            }
            set
            {
                bassLevel = value;
                // Any slider change makes the next UndoRedo an undo again.
                undoToDefaults = true;
                RaisePropertyChanged(() => BassLevel);
                // CurrentDisplayBass is derived from bassLevel, so it must be notified here too,
                // or the shown number lags behind the slider.
                RaisePropertyChanged(() => CurrentDisplayBass);
            }
        }

        public ICommand BassLevelApply { 
            get 
            {
                bassLevelApply = bassLevelApply ?? new MvxCommand(() => 
                {
                    // The main-thread call starts a thread-pool task for the snap, send and
                    // tracking event. The command returns before the devices are updated.
                    InvokeOnMainThread(async () => { 
                        await Task.Run(() => { 
                            // Values are snapped down to whole steps before sending, for example
                            // 2.7 becomes 2 and -0.3 becomes -1.
                            BassLevel = (float) Math.Floor(bassLevel);
                            // Both levels go out together, so applying bass also resends the
                            // current treble value after it passes through ToInternalValue.
                            ApplyTrebleAndBass(); 
                            Tracking.SendEvent(TrackingEventCategory.BassAndTreble, TrackingEventAction.Bass, BassLevel.ToString());
                        });
                    });
                });

                return bassLevelApply;
            }
        }

        public float TrebleLevel
        {
            get
            {
                return trebleLevel;
            }
            set
            {
                trebleLevel = value;
                undoToDefaults = true;
                RaisePropertyChanged(() => TrebleLevel);
                RaisePropertyChanged(() => CurrentDisplayTreble);
            }
        }

        public ICommand TrebleLevelApply
        {
            get
            {
                trebleLevelApply = trebleLevelApply ?? new MvxCommand(() =>
                {
                    InvokeOnMainThread(async () =>
                    {
                        await Task.Run(() =>
                        {
                            // Flooring keeps results inside the slider range, for example 5.9
                            // becomes 5 and -5.1 becomes -6.
                            TrebleLevel = (float) Math.Floor(trebleLevel);
                            ApplyTrebleAndBass();
                            Tracking.SendEvent(TrackingEventCategory.BassAndTreble, TrackingEventAction.Treble, TrebleLevel.ToString());
                        });
                    });
                });

                return trebleLevelApply; 
            }
        }
        
        public int CurrentDisplayBass
        {
            // Flooring matches the value an apply sends, so bass 3.8 shows as 3 before and after
            // the apply.
            get { return (int)Math.Floor(bassLevel); }
        }
        
        public int CurrentDisplayTreble
        {
            get { return (int)Math.Floor(trebleLevel); }
        }
        
        public IMvxAsyncCommand SaveCommand
        {
            get
            {
                return new MvxAsyncCommand (async () =>
                {
                    // The cast to int truncates toward zero, for example -1.5 becomes -1. Applied
                    // levels are already floored, so only unapplied fractional values differ.
                    currentProgram.BassLevel = ToInternalValue(BassLevel);
                    currentProgram.TrebleLevel = ToInternalValue(TrebleLevel);
                    var programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
                    // The levels are persisted before closing, and the Saved event is sent only
                    // after Close completes.
                    programRepository.Update(currentProgram);
                    await navigationService.Close(this);
                    Tracking.SendEvent(TrackingEventCategory.BassAndTreble, TrackingEventAction.Saved);
                });
            }
        }
        
        public ICommand ResetCommand
        {
            get
            {
                return new MvxCommand (() =>
                {
                    // Setting through the properties also sets undoToDefaults, so a following
                    // UndoRedo returns to the stored levels instead of the values held before the
                    // reset.
                    BassLevel = 0;
                    TrebleLevel = 0;

                    InvokeOnMainThread(async () =>
                    {
                        await Task.Run(() =>
                        {
                            ApplyTrebleAndBass();
                        });
                    });
                });
            }
        }
        
        public ICommand UndoRedoCommand
        {
            get
            {
                undoRedoCommand = undoRedoCommand ?? new MvxCommand(() => 
                {
                    if (undoToDefaults)
                    {
                        // The current values are saved for redo before reverting to the stored
                        // levels.
                        trebleLevelPrevious = trebleLevel;
                        bassLevelPrevious = bassLevel;
                        // The setters set undoToDefaults to true, which is why the flag is cleared
                        // only after both levels are assigned. Cleared earlier, it would be
                        // overwritten and redo could never happen.
                        BassLevel = currentProgram.BassLevel;
                        TrebleLevel = currentProgram.TrebleLevel;
                        undoToDefaults = false;
                    }
                    else
                    {
                        // Restores the values saved by the last undo. For example, with the slider
                        // at 4 and the stored level at 1, undo shows 1 and keeps 4, and redo shows
                        // 4 again.
                        TrebleLevel = trebleLevelPrevious;
                        BassLevel = bassLevelPrevious;
                        undoToDefaults = true;
                    }

                    InvokeOnMainThread(async () => 
                    {
                        await Task.Run(()=> 
                        {
                            // The devices are updated after either branch, so they always follow
                            // the values now shown.
                            ApplyTrebleAndBass(); 
                        });
                    });
                });

                return undoRedoCommand; 
            }
        }
        
        public string BassLabelText { get { return TextSource.GetText("Bass"); } }
        
        public string TrebleLabelText { get { return TextSource.GetText("Treble"); } }
        
        /// <summary>
        /// The display value and the stored value use the same scale.
        /// </summary>
        private float ToDisplayValue(int level)
        {
            return level;
        }
        
        private int ToInternalValue(float level)
        {
            // The slider range of -6 to 6 keeps this cast well inside int, and it only drops the
            // fraction.
            return (int)level;
        }
        
        private void LoadProgramAndLevels()
        {
            // The fields are set directly rather than through the setters, so loading neither
            // touches undoToDefaults nor raises the CurrentDisplayBass and CurrentDisplayTreble
            // notifications.
            bassLevel =  ToDisplayValue(currentProgram.BassLevel);
            RaisePropertyChanged(() => BassLevel);

            trebleLevel = ToDisplayValue(currentProgram.TrebleLevel);
            RaisePropertyChanged(() => TrebleLevel);
        }
        
        /// <summary>
        /// The changes are sent as not persistent (false). The device side follows the program
        /// side, and an unknown side sends nothing.
        /// </summary>
        private void ApplyTrebleAndBass() 
        {
            var bass = ToInternalValue(bassLevel);
            var treble = ToInternalValue(trebleLevel);

            // Only this switch decides which devices receive the levels. A program for both sides
            // sends the same pair to each device in turn.
            switch (currentProgram.Side)
            {
                case ProgramSide.Left:
                    connectionService.Devices[Side.Left].SetProgramTrebleAndBassLevel(treble, bass, false);
                    break;
                case ProgramSide.Right:
                    connectionService.Devices[Side.Right].SetProgramTrebleAndBassLevel(treble, bass, false);
                    break;
                case ProgramSide.Both:
                    connectionService.Devices[Side.Left].SetProgramTrebleAndBassLevel(treble, bass, false);
                    connectionService.Devices[Side.Right].SetProgramTrebleAndBassLevel(treble, bass, false);
                    break;
            }
        }
    }
}
