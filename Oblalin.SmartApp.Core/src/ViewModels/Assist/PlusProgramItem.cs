/*
 * Builds one row for a plus program. The constructor resolves the location and program
 * repositories and finds the program whose icon the row shows. It collects the locations linked to
 * the program's id and keeps the parent side view model. Tapping the row toggles its location list
 * and reports this program's id back to the parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Programs;
using MvvmCross;
using MvvmCross.Commands;

namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    /// <summary>
    /// Row for a plus program; icon comes from the matching original or streaming program with the
    /// same number, on the same side where there is one.
    /// </summary>
    public class PlusProgramItem : ViewModelBase
    {
        private Program currentProgram;
        private Program originalProgram;
        private bool showLocations;
        private ICommand handleTapCommand;

        /// <summary>
        /// Owning side view; a tap writes this row's id into its ExpandPlusProgramId.
        /// </summary>
        private SideInformationViewModel parentModel;
        private ILocationRepository locationRepository;
        private IProgramRepository programRepository;

        public PlusProgramItem(Program program, SideInformationViewModel parentModel)
        {
            locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();
            programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();

            currentProgram = program;
            // Falls back to a program with the same number on any side; null when no original or
            // streaming program shares the number.
            originalProgram = programRepository.Programs.FirstOrDefault(x => x.ProgramNumber == currentProgram.ProgramNumber && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming) && x.Side == currentProgram.Side)
                ?? programRepository.Programs.FirstOrDefault(x => x.ProgramNumber == currentProgram.ProgramNumber && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming));
            // Matches locations by program Id, not by number, and keeps only their names.
            Locations = locationRepository.Locations.Where(x => x.ProgramId == program.Id).Select(x => new LocationItem { Name = x.Name }).ToList();
            this.parentModel = parentModel;
        }

        public string Name => currentProgram.Name;
        public string ProgramIcon => $"program_icon_{originalProgram?.Icon}_off@2x.png";
        public string Bass => currentProgram.BassLevel.ToString();
        public string Treble => currentProgram.TrebleLevel.ToString();
        public string Id => currentProgram.Id;

        public bool ShowLocations
        {
            get => showLocations;
            set
            {
                showLocations = value;
                RaisePropertyChanged(() => ShowLocations);
            }
        }

        public List<LocationItem> Locations { get; set; }

        /// <summary>
        /// Created on first read and then reused. Each tap flips ShowLocations and sets the
        /// parent's expanded id to this row, even when the tap collapses it.
        /// </summary>
        public ICommand HandleTapCommand => handleTapCommand = handleTapCommand ?? new MvxCommand(() =>
        {
            ShowLocations = !ShowLocations;
            parentModel.ExpandPlusProgramId = Id;
        });
    }
}
