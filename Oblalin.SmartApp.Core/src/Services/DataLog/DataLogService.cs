/*
 * Turns the per-program up-time counters reported by the left and right devices into usage
 * statistics. UpdateProgram compares a device's current hours for a program with the last reading
 * stored in the data log, saves the new reading and returns the growth. HandleProgramStatistics
 * runs this for every Original and Streaming program. Normally it sends the growth in minutes to
 * the tracking service; after a refit it clears the log and only stores fresh baseline readings.
 * Nothing is read or sent in demo mode.
 */
using System;
using System.Linq;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;

namespace Oblalin.SmartApp.Core.Services.DataLog
{
    public class DataLogService : IDataLogService
    {
        private readonly ISettingsService settingsService;
        private readonly IDataLogRepository dataLogRepository;
        private readonly IConnectionService connectionService;

        public DataLogService()
        {
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            dataLogRepository = Mvx.IoCProvider.Resolve<IDataLogRepository>();
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
        }

        /// <summary>
        /// Example: a stored 10.5 hours and a device reading of 12.0 return 1.5 and store 12.0; a
        /// reading of 9.0 stores 9.0 but returns 0, because only growth counts.
        /// </summary>
        public float UpdateProgram(int programNumber, Side side)
        {
            var connectionDevice = connectionService.Devices[side];
            float hours = 0;

            // An unavailable device, a missing program entry or a failing read all exit before the
            // log is touched.
            if (!connectionDevice.Available)
            {
                return hours;
            }

            try
            {
                var foundUpTime = connectionDevice.UpTimePerProgram.TryGetValue(programNumber, out hours);
                if (!foundUpTime)
                {
                    return hours;
                }
            }
            catch
            {
                return hours;
            }

            var addedHours = (float)0;

            DataLogItem dataLogItem = dataLogRepository.GetByProgramNumberAndSide(programNumber, side);
            if (dataLogItem == null)
            {
                // With no earlier reading, all reported hours count as new, e.g. 4.0 hours seen
                // for the first time returns 4.0.
                addedHours = hours;
                dataLogItem = new DataLogItem(programNumber, side, DateTime.UtcNow, hours);
                dataLogRepository.Insert(dataLogItem);
            }
            else
            {
                addedHours = hours - dataLogItem.Hours;
                dataLogItem.Hours = hours;
                dataLogItem.Date = DateTime.UtcNow;
                dataLogRepository.Update(dataLogItem);
            }

            if (addedHours > 0)
            {
                return addedHours;
            }
            else
            {
                return 0;
            }
        }

        public void HandleProgramStatistics(bool isRefit)
        {
            if (!settingsService.DemoMode)
            {
                // Clearing first means every following UpdateProgram inserts a new reading whose
                // full hours count as added; passing false stores these as the new baseline
                // without sending them as usage.
                if (isRefit)
                {
                    //Clear statistics when doing Refit.
                    ClearProgramData();

                    //Update the datalog with new values.
                    UpdateProgramUsageStatistics(false);
                }
                else
                {
                    //Send the statistics to insight.
                    UpdateProgramUsageStatistics(true);
                }
            }
        }

        private void UpdateProgramUsageStatistics(bool sendData)
        {
            //Get the services.
            var trackingService = Mvx.IoCProvider.Resolve<ITrackingService>();
            var programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();

            //Get the programs.
            var programTypeList = new ProgramType[]
            {
                ProgramType.Original,
                ProgramType.Streaming
            };

            foreach (var programType in programTypeList)
            {
                var programs = programRepository.Programs.Where(x => x.ProgramType == programType);
                foreach (var program in programs)
                {
                    // Programs on both sides are read and reported per side; other programs read
                    // only their own side, where any side other than Left maps to Right.
                    if (program.Side == ProgramSide.Both)
                    {
                        // Hours become whole minutes: 1.5 hours gives 90, and 0.004 hours rounds
                        // to 0 and is not sent.
                        var upTimeLeft = (float)Math.Round(UpdateProgram(program.ProgramNumber, Side.Left) * 60);
                        var upTimeRight = (float)Math.Round(UpdateProgram(program.ProgramNumber, Side.Right) * 60);

                        //Statistics.
                        if (upTimeLeft > 0 && sendData)
                        {
                            // The event action joins program type and side, e.g. Original_Left,
                            // and is passed with the program name and the minutes.
                            trackingService.SendEvent(TrackingEventCategory.ProgramDataLog, $"{programType}_{ProgramSide.Left}", program.Name, upTimeLeft);
                        }

                        if (upTimeRight > 0 && sendData)
                        {
                            trackingService.SendEvent(TrackingEventCategory.ProgramDataLog, $"{programType}_{ProgramSide.Right}", program.Name, upTimeRight);
                        }
                    }
                    else
                    {
                        var side = program.Side == ProgramSide.Left ? Side.Left : Side.Right;

                        var upTime = (float)Math.Round(UpdateProgram(program.ProgramNumber, side) * 60);

                        if (upTime > 0 && sendData)
                        {
                            trackingService.SendEvent(TrackingEventCategory.ProgramDataLog, $"{programType}_{program.Side}", program.Name, upTime);
                        }
                    }
                }
            }
        }

        public void ClearProgramData()
        {
            dataLogRepository.Clear();
        }
    }
}
