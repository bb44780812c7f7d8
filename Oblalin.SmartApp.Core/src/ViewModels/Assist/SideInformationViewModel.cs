/*
 * Collects what the system info screen shows for one side's sound processor: title, fitting date,
 * model, serial, revisions, usage hours, program list and plus programs. The constructor resolves
 * the settings, program and connection services and takes the device for the side. It then builds
 * the program list and diagram data in one pass and creates a row for every plus program. Most
 * text properties read the device's Available flag through Connected and show "--" when it is
 * false. Plus program rows call back into ExpandPlusProgramId when tapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Settings;
using MvvmCross;
using MvvmCross.Localization;

namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    public class SideInformationViewModel : ViewModelBase
    {
        private ISettingsService settingsService;
        private IProgramRepository programRepository;
        private IConnectionDevice currentDevice;
        private Side currentSide;
        private List<ProgramListItem> programs;
        private List<float> diagramData;
        private string expandPlusProgramId;

        public SideInformationViewModel(Side side)
        {
            programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();

            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            currentSide = side;
            var connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            // The device is read once here; Connected and the other properties dereference it
            // later, so a device must exist for the side.
            currentDevice = connectionService.Devices[side];
            LoadProgramListAndUsages();
            // Plus programs are not filtered by side; each row picks its own icon program.
            var plusPrograms = programRepository.Programs.Where(x => x.ProgramType == ProgramType.Plus || x.ProgramType == ProgramType.PlusStreaming);
            PlusPrograms = plusPrograms.Select(x => new PlusProgramItem(x, this)).ToList();
            // Assigned to the field directly, so no change notification is raised during
            // construction.
            expandPlusProgramId = string.Empty;
        }

        /// <summary>
        /// Any side other than Left or Right gets an empty title.
        /// </summary>
        public string DeviceTitleText => currentSide == Side.Left ? SoundProcessorLeftText : currentSide == Side.Right ? SoundProcessorRightText : string.Empty;

        public string FittingDate
        {
            get
            {
                // Demo mode shows today's date whether or not a device is connected.
                if (settingsService.DemoMode)
                    return DateTime.Now.ToString("d");
                if (Connected)
                {
                    var lastFittedId = currentSide == Side.Left ? settingsService.FittingIdLeftSide : settingsService.FittingIdRightSide;
                    // The stored fitting id for the side is turned into a date by
                    // GetFittingDateForDevice.
                    return GetFittingDateForDevice(lastFittedId).ToString("d");
                }
                return "--";
            }
        }

        public string Model => Connected ? currentDevice.Model : "--";

        public string SerialNumber
        {
            get
            {
                if (Connected)
                {
                    var serialNo = currentSide == Side.Left ? settingsService.SerialLeftSide : settingsService.SerialRightSide;
                    return $"{SerialNumberText} {serialNo}";
                }
                return "--";
            }
        }

        public string HardwareAndFirmwareRevision => Connected ? $"{currentDevice.FirmwareRevision} ({currentDevice.HardwareRevision})" : "--";

        public string TotalUsageHours => !Connected ? "--" : string.Format(HoursFormatText, GetTotalUptime(currentDevice));

        /// <summary>
        /// Evaluated on every read from the device's current Available flag.
        /// </summary>
        public bool Connected
        {
            get
            {
                return currentDevice.Available;
            }
            set
            {
                return;
            }
        }

        public List<float> DiagramData
        {
            get
            {
                return diagramData;
            }
            set
            {
                diagramData = value;
            }
        }

        public List<ProgramListItem> Programs => programs;

        public List<PlusProgramItem> PlusPrograms { get; }

        public bool HavePlusPrograms => PlusPrograms.Count > 0;

        public String ExpandPlusProgramId
        {
            get => expandPlusProgramId;
            set
            {
                expandPlusProgramId = value;
                RaisePropertyChanged(() => ExpandPlusProgramId);
            }
        }


        public string SerialNumberText => TextSource.GetText("SystemInfo.SoundProcessorSerialNumber");
        public string LastFittingDateText => TextSource.GetText("SystemInfo.SoundProcessorLastFittingDate");
        public string TotalUsageText => TextSource.GetText("SystemInfo.SoundProcessorTotalUpTime");
        public string HoursFormatText => TextSource.GetText("SystemInfo.HourFormat");
        public string SoundProcessorLeftText => TextSource.GetText("Soundprocessor.Left").ToUpper();
        public string SoundProcessorRightText => TextSource.GetText("Soundprocessor.Right").ToUpper();


        /// <summary>
        /// Keeps original and streaming programs for this side or for both sides. Each program's
        /// usage goes into diagramData and into a list row at the same index i, so the diagram and
        /// the list line up. Any side that is not Left is treated as the right program side.
        /// </summary>
        private void LoadProgramListAndUsages()
        {
            var programSide = currentSide == Side.Left ? ProgramSide.Left : ProgramSide.Right;
            var sideSpecificPrograms = programRepository.Programs.Where(x => (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming) && (x.Side == programSide || x.Side == ProgramSide.Both)).ToList();

            diagramData = new List<float>();
            programs = new List<ProgramListItem>();
            for (int i = 0; i < sideSpecificPrograms.Count; i++)
            {
                var usageHour = GetProgramUsageForSide(sideSpecificPrograms[i].ProgramNumber);
                diagramData.Add(usageHour);
                // Connected is sampled once here, so the rows keep their "--" or hour text even if
                // the connection changes later.
                programs.Add(new ProgramListItem(sideSpecificPrograms[i], i, usageHour, Connected));
            }
        }

        /// <summary>
        /// Reads the id as a hexadecimal number of DateTime ticks, e.g. "A" gives 10 ticks. Text
        /// that is not valid hex, overflows 64 bits, or gives ticks outside the DateTime range
        /// (including values that turn negative in the long cast) falls back to today's date at
        /// midnight.
        /// </summary>
        private DateTime GetFittingDateForDevice(string lastFittedId)
        {
            try
            {
                var converted = (long)Convert.ToUInt64(lastFittedId, 16);
                return new DateTime(converted);
            }
            catch
            {
                return DateTime.Now.Date;
            }
        }

        private float GetTotalUptime(IConnectionDevice device)
        {
            // Rounded to one decimal, e.g. 123.46 becomes 123.5.
            return (float)Math.Round(device.TotalUpTime, 1);
        }

        /// <summary>
        /// Looks up the usage by program number and rounds it to one decimal, e.g. 7.25 becomes 7.3
        /// or 7.2 depending on float rounding. A number the device does not report gives 0.
        /// </summary>
        private float GetProgramUsageForSide(int programNumber)
        {
            var upTime = 0f;
            if (currentDevice.UpTimePerProgram.TryGetValue(programNumber, out upTime))
                return (float)Math.Round(upTime, 1);

            return 0;
        }
    }
}
