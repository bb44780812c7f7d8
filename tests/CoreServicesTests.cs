/*
 * Tests DataLogService and DailyCheckSummary against faked devices and services. The constructor
 * registers left and right Fake devices, fake settings and tracking, and memory-backed program and
 * data log repositories in a fresh MvxIoCContainer, then sets Mvx.IoCProvider. Services built
 * inside a test therefore resolve these instances. Tests set device values with Fake.Set, then
 * check return values, the log items in log.DataSource and the calls the tracking fake recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlveTro.ISoundProcessors;
using Audiology.General;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Plugin.Messenger;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.DataLog;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    /// <summary>
    /// Each test gets a fresh Mvx.IoCProvider; the collection keeps tests that replace it apart.
    /// </summary>
    [Collection("Mvx.IoCProvider")]
    public class CoreServicesTests
    {
        /// <summary>
        /// Both devices start available, and tests change this with Fake.Set.
        /// </summary>
        readonly IConnectionDevice left = Fake.Of<IConnectionDevice>(("Side", Side.Left), ("Available", true));
        readonly IConnectionDevice right = Fake.Of<IConnectionDevice>(("Side", Side.Right), ("Available", true));
        readonly ISettingsService settings = Fake.Of<ISettingsService>();
        readonly ITrackingService tracking = Fake.Of<ITrackingService>();
        /// <summary>
        /// Switched to the standard repository at the end of the constructor.
        /// </summary>
        readonly MemoryProgramRepository programs = new MemoryProgramRepository();
        /// <summary>
        /// Backing store of the data log repository, read directly to see what was saved.
        /// </summary>
        readonly MemoryStore<DataLogItem> log = new MemoryStore<DataLogItem>();

        public CoreServicesTests()
        {
            var ioc = new MvxIoCContainer();
            // The connection service fake answers Devices with the two fakes keyed by side.
            ioc.RegisterSingleton(Fake.Of<IConnectionService>(("Devices", new Dictionary<Side, IConnectionDevice> { [Side.Left] = left, [Side.Right] = right })));
            ioc.RegisterSingleton(settings);
            ioc.RegisterSingleton(tracking);
            ioc.RegisterSingleton<IProgramRepository>(programs);
            ioc.RegisterSingleton<IDataLogRepository>(new MemoryDataLogRepository(log));
            ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            Mvx.IoCProvider = ioc;
            programs.SwitchToRepository(ProgramRepositoryType.Standard);
        }

        /// <summary>
        /// Maps hours to program numbers counted from 1: UpTimes(left, 1.5f, 0.25f) gives program 1
        /// 1.5 h and program 2 0.25 h.
        /// </summary>
        static void UpTimes(IConnectionDevice device, params float[] hours) =>
            Fake.Set(device, "UpTimePerProgram", hours.Select((h, i) => (i + 1, h)).ToDictionary(x => x.Item1, x => x.h));

        [Fact]
        public void UsageIsTheHoursAddedSinceTheLastReading()
        {
            var service = new DataLogService();

            // Each pair is a device total and the hours expected back. Going from 3.5 to 5 gives
            // 1.5, a drop to 4 gives 0 and becomes the new base, so 4.5 then gives 0.5.
            foreach (var (total, added) in new[] { (3.5f, 3.5f), (5f, 1.5f), (4f, 0f), (4.5f, 0.5f) })
            {
                UpTimes(left, total);
                Assert.Equal(added, service.UpdateProgram(1, Side.Left));
            }
            // One log item for the program and side, holding the last total read.
            Assert.Equal(4.5f, Assert.Single(log.DataSource).Hours);
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 2)]
        public void NoUsageIsReadFromAnAbsentDeviceOrProgram(bool available, int programNumber)
        {
            // An unavailable device with program 1, or an available one asked for program 2 that
            // has no up time, both give zero and log nothing.
            Fake.Set(left, "Available", available);
            UpTimes(left, 2f);

            Assert.Equal(0f, new DataLogService().UpdateProgram(programNumber, Side.Left));
            Assert.Empty(log.DataSource);
        }

        [Fact]
        public void StatisticsReportMinutesOfEachProgramFromTheDeviceOfItsSide()
        {
            programs.Insert(new Program("Everyday", null, ProgramSide.Left, 1, 1, 0, 0, null, false));
            programs.Insert(new Program("Music", null, ProgramSide.Both, 2, 3, 0, 0, null, false));
            // A Plus program, and it gets no event in the expected calls.
            programs.Insert(new Program("Garden", null, ProgramSide.Left, 1, 1, 0, 0, null, false, ProgramType.Plus));
            UpTimes(left, 1.5f, 0.25f);
            UpTimes(right, 9f, 1f);

            new DataLogService().HandleProgramStatistics(false);

            // Minutes are hours × 60. Left Everyday 1.5 h gives 90, left Music 0.25 h gives 15,
            // and right Music from program 2's 1 h gives 60. Everyday is left-only, so the right's
            // 9 h is not sent.
            Assert.Equal(new[] { "SendEvent(Program Data Log,Original_Left,Everyday,90)", "SendEvent(Program Data Log,Original_Left,Music,15)", "SendEvent(Program Data Log,Original_Right,Music,60)" }, ((Fake)(object)tracking).Calls);
        }

        [Theory]
        [InlineData(false, true, 2f)]
        [InlineData(true, false, 1f)]
        public void RefitRebasesTheLogSilentlyAndDemoModeLeavesIt(bool demoMode, bool isRefit, float storedHours)
        {
            Fake.Set(settings, "DemoMode", demoMode);
            programs.Insert(new Program("Everyday", null, ProgramSide.Left, 1, 1, 0, 0, null, false));
            log.Insert(new DataLogItem(1, Side.Left, DateTime.UtcNow, 1f));
            UpTimes(left, 2f);

            // No event is sent in either case. A refit outside demo mode stores the device's 2 h
            // as the new base, and demo mode keeps the stored 1 h.
            new DataLogService().HandleProgramStatistics(isRefit);

            Assert.Empty(((Fake)(object)tracking).Calls);
            Assert.Equal(storedHours, Assert.Single(log.DataSource).Hours);
        }

        [Theory]
        [InlineData(Side.Left, true, BatteryLevel.Mid, "med")]
        [InlineData(Side.Right, true, BatteryLevel.High, "high")]
        [InlineData(Side.Left, false, BatteryLevel.High, "off")]
        public void DailyCheckShowsTheStateOfItsOwnSide(Side side, bool available, BatteryLevel battery, string batteryImage)
        {
            var music = new Program("Music", null, ProgramSide.Both, 2, 3, 0, 0, null, false);
            programs.Insert(music);
            var (device, other) = side == Side.Left ? (left, right) : (right, left);
            Fake.Set(device, "Available", available);
            Fake.Set(device, "BatteryLevel", battery);
            Fake.Set(device, "ProgramId", music.Id);
            // The other device gets the opposite availability, so the summary has to read its own
            // side's device.
            Fake.Set(other, "Available", !available);

            var summary = new DailyCheckSummary(side);

            // Mid maps to med and High to high, and an unavailable device shows off whatever its
            // level.
            Assert.Equal($"assist_battery_{batteryImage}@2x.png", summary.BatteryStatusImage);
            // When connected, the summary shows program number 2 and icon 3 from the Music
            // program. When disconnected, it shows the disconnected icon and empty program fields.
            Assert.Equal(available ? ("assist_button_daily_check.png", "2", "program_icon_3_off@2x.png") : ("daily_check_disconnected_icon.png", "", ""),
                (summary.ConnectionStatusIconImage, summary.Program, summary.ProgramIconImage));
        }

        [Fact]
        public void DailyCheckFollowsAProgramChange()
        {
            var everyday = new Program("Everyday", null, ProgramSide.Left, 1, 1, 0, 0, null, false);
            var garden = new Program("Garden", null, ProgramSide.Left, 1, 4, 2, -1, everyday.Id, false, ProgramType.Plus);
            programs.Insert(everyday);
            programs.Insert(garden);
            Fake.Set(left, "ProgramId", everyday.Id);
            var summary = new DailyCheckSummary(Side.Left);

            Fake.Set(left, "ProgramId", garden.Id);
            // The summary was built on Everyday and follows the device after the ProgramDidChange
            // message for its side.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ProgramDidChange, Side = Side.Left });

            // The Plus program shows its name, icon 4, bass 2 and treble -1.
            Assert.Equal(("Garden", "program_icon_4_off@2x.png", "2", "-1"), (summary.Program, summary.ProgramIconImage, summary.Bass, summary.Treble));
        }
    }
}
