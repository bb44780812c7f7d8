/*
 * Wraps a Program as a tappable tile that forwards taps to commands supplied by its owner and
 * tracks whether it is selected. A tap runs the activate command, and a long tap runs the
 * personalize command only when the tile is selected; each receives the program's Id. Both are
 * skipped while isDisabled is set. Changing IsSelected swaps IconFilePath between the on and off
 * image names built from the program's Icon.
 */
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services.Programs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Selection
{
    public class ProgramWrapItem : MvxViewModel
    {
        private ICommand handleLongTapCommand;
        private ICommand handleTapCommand;
        private bool isSelected;
        private bool isDisabled;
        private string iconFilePath;

        public ProgramWrapItem(Program program, ICommand activateProgramCommand, ICommand personalizeProgramCommand)
        {
            Item = program;
            ActivateProgramCommand = activateProgramCommand;
            PersonalizeProgramCommand = personalizeProgramCommand;

            // Since isSelected already starts false, this assignment changes nothing, and
            // IconFilePath stays empty until its getter fills in the off image.
            IsSelected = false;
        }

        public Program Item { get; }

        public ICommand HandleTapCommand => handleTapCommand ?? (handleTapCommand = new MvxCommand(() =>
        {
            if (!isDisabled)
            {
                ActivateProgramCommand.Execute(Item.Id);
            }
        }));

        public ICommand ActivateProgramCommand { get; set; }

        public ICommand HandleLongTapCommand => handleLongTapCommand ?? (handleLongTapCommand = new MvxCommand(() =>
        {
            if (IsSelected && !isDisabled)
            {
                PersonalizeProgramCommand.Execute(Item.Id);
            }
        }));

        public ICommand PersonalizeProgramCommand { get; set; }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // Assigning the current value does nothing and raises no change.
                if (isSelected != value)
                {
                    isSelected = value;

                    //Update IconFilePath when isSelected state change.
                    IconFilePath = string.Format(isSelected ? "program_icon_{0}_on@2x.png" : "program_icon_{0}_off@2x.png", Item.Icon);

                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        public string IconFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(iconFilePath))
                {
                    iconFilePath = string.Format("program_icon_{0}_off@2x.png", Item.Icon);
                }

                return iconFilePath;
            }
            set
            {
                if (iconFilePath != value)
                {
                    iconFilePath = value;

                    RaisePropertyChanged(() => IconFilePath);
                }
            }
        }
    }
}
