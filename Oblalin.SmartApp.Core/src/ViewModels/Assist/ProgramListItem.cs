/*
 * Turns one program into fixed display text for the side's program list: name, icon file, usage in
 * hours and a colour index.
 */
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Programs;
using MvvmCross.Localization;

namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    public class ProgramListItem : ViewModelBase
    {
        public ProgramListItem(Program program, int index, float usageHours, bool connected)
        {
            Name = program.DisplayName;
            ProgramIconImage = $"program_icon_{program.Icon}_off@2x.png";
            // When disconnected, "--" is shown instead of the hours, e.g. 12.5 becomes "--" inside
            // the localized hour format.
            var programUsageText = connected ? usageHours.ToString() : "--";
            ProgramUsage = string.Format(HourFormatText, programUsageText);
            // The row's position in the side's list, which matches the order of the usage values
            // in the diagram data.
            ColorIndex = index;
        }

        public int ColorIndex { get; }
        public string Name { get; }
        public string ProgramUsage { get; }
        public string ProgramIconImage { get; }
        public string HourFormatText => TextSource.GetText("SystemInfo.HourFormat");

    }
}
