/*
 * List entry for a program choice. Its SelectCommand writes the entry's ProgramNumber and Side
 * onto the shared CurrentProgram, so choosing an entry retargets that program object rather than
 * replacing it.
 */
using Oblalin.SmartApp.Core.Services.Programs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
    public class ProgramListItem : MvxViewModel
    {
        private System.Windows.Input.ICommand selectCommand;

        public Program CurrentProgram { get; set; }

        public ProgramSide Side { get; set; }

        public string Name { get; set; }

        public int ProgramNumber { get; set; }
        
        public System.Windows.Input.ICommand SelectCommand
        {
            get
            {
                // Created once and cached; CurrentProgram must be set before the command executes.
                return selectCommand = selectCommand ?? new MvxCommand(() =>
                {
                    CurrentProgram.ProgramNumber = ProgramNumber;
                    CurrentProgram.Side = Side;
                });
            }
        }
    }
}
