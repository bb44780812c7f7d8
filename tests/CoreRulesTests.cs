/*
 * Checks core rules that run without the app. These cover the ProgramSide a device's programs are
 * stored under, DiscardableTimer, the delay each visual indication waits, and how the program
 * repository keeps demo and standard programs apart and reloads them from JSON. Internal static
 * members are reached through CallInternal by reflection, and repositories run over MemoryStore
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using AlveTro.ISoundProcessors;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Timers;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class CoreRulesTests
    {
        /// <summary>
        /// Finds a static method of any visibility by type name under the core namespace, in the
        /// assembly of Core.Constants. DoNotWrapExceptions lets an exception from the call surface
        /// as itself rather than inside a TargetInvocationException.
        /// </summary>
        static object CallInternal(string typeName, string method, params object[] args) =>
            typeof(Core.Constants).Assembly.GetType("Oblalin.SmartApp.Core." + typeName).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);

        /// <summary>
        /// Builds an original program named Everyday for the given side and number. The other
        /// constructor values are fixed.
        /// </summary>
        static Program Original(ProgramSide side, int number, bool isDemo = false) =>
            new Program("Everyday", null, side, number, 1, 0, 0, null, isDemo);

        [Theory]
        [InlineData(Side.Left, ConnectionMode.Unilateral, ProgramSide.Left)]
        [InlineData(Side.Right, ConnectionMode.Bilateral, ProgramSide.Right)]
        [InlineData(Side.Right, ConnectionMode.BilateralSync, ProgramSide.Both)]
        public void ProgramsAreStoredUnderTheSideOfTheirDevice(Side side, ConnectionMode mode, ProgramSide expected)
        {
            // Only Side is faked. Unilateral and Bilateral keep the device's own side, while
            // BilateralSync stores under Both.
            var device = Fake.Of<IConnectionDevice>(("Side", side));

            Assert.Equal(expected, CallInternal("Services.Connection.ConnectionServiceHelper", "GetProgramSideForDevice", device, mode));
        }

        [Fact]
        public void ADiscardedTimeoutDoesNotFireAndTheNextOneDoes()
        {
            var timer = new DiscardableTimer();
            var fired = 0;
            // The handler can run off the test thread, so the count is raised with Interlocked.
            timer.Timeout += (sender, e) => Interlocked.Increment(ref fired);

            timer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(100));
            // Discarding right after setting means the 100 ms timeout must not fire within the 500
            // ms wait.
            timer.DiscardOldTimeouts();
            Thread.Sleep(500);
            Assert.Equal(0, fired);

            timer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(100));
            // A timeout set after a discard still fires once.
            AppSession.Until(() => fired == 1, 5, "the new timeout");
        }

        [Fact]
        public void EveryVisualIndicationWaitsForItsMelody()
        {
            // Delays are in milliseconds. Program selections grow by 800 per program from 1 to 4,
            // program 5 stays at 3200, and LowBatteryWarning waits 8000.
            var expected = new Dictionary<VisualIndication, int>
            {
                [VisualIndication.VolumeChange] = 800, [VisualIndication.VolumeLimitReached] = 800, [VisualIndication.Program1Selected] = 800,
                [VisualIndication.Program2Selected] = 1600, [VisualIndication.Program3Selected] = 2400, [VisualIndication.Program4Selected] = 3200,
                [VisualIndication.Program5Selected] = 3200, [VisualIndication.ProgramStreamingSelected] = 800, [VisualIndication.LowBatteryWarning] = 8000,
                [VisualIndication.SoundProcessorOn] = 800, [VisualIndication.FlightModeSelected] = 800,
            };

            // Looping over every enum value makes any value without an entry fail with
            // KeyNotFoundException.
            foreach (var indication in Enum.GetValues<VisualIndication>())
            {
                Assert.Equal(expected[indication], CallInternal("Constants", "GetDelayTimeForVisualIndication", indication));
            }
        }

        [Fact]
        public void DemoAndStandardProgramsAreKeptApartAndDeletedFromEither()
        {
            var repository = new MemoryProgramRepository();
            // The list captured here is expected to be the same object after each switch, emptied
            // and refilled with the active repository's programs.
            var dataSource = repository.DataSource;
            var demo = Original(ProgramSide.Left, 1, true);
            var standard = Original(ProgramSide.Left, 1);

            // Inserted before any switch, and it is later found in the demo repository.
            repository.Insert(demo);
            repository.SwitchToRepository(ProgramRepositoryType.Standard);
            Assert.Empty(dataSource);
            repository.Insert(standard);
            Assert.Equal(new[] { standard }, repository.DataSource);
            // GetAllPrograms spans both repositories, standard first.
            Assert.Equal(new[] { standard, demo }, repository.GetAllPrograms());
            repository.SwitchToRepository(ProgramRepositoryType.Demo);
            Assert.Equal(new[] { demo }, dataSource);
            // GetById searches only the active repository.
            Assert.Null(repository.GetById(standard.Id));

            // Each delete finds its program whichever repository is active.
            repository.Delete(demo);
            repository.Delete(standard);
            Assert.Empty(dataSource);
            Assert.Empty(repository.GetAllPrograms());
        }

        [Fact]
        public void PersonalProgramIsStoredOnceAndReloadsWithItsLinkToTheOriginal()
        {
            // The standard store is passed in so that its saved Json can seed a second repository
            // below.
            var store = new MemoryStore<Program>();
            var repository = new MemoryProgramRepository(store);
            repository.SwitchToRepository(ProgramRepositoryType.Standard);
            var original = Original(ProgramSide.Right, 2);
            repository.Insert(original);
            // Made as the program edit page makes it from the original.
            var plus = new Program(string.Empty, original.LinkTag, original.Side, original.ProgramNumber, 0, 0, 0, original.Id, original.IsDemo, ProgramType.Original);
            plus.ProgramType = ProgramType.Plus;

            // Inserting the same program twice keeps one copy, which the count of 2 below checks.
            repository.Insert(plus);
            repository.Insert(plus);
            plus.Name = "Garden";
            plus.BassLevel = 2;
            repository.Update(plus);

            // A new repository built from the saved JSON stands for a restart.
            var reloaded = new MemoryProgramRepository(new MemoryStore<Program>(store.Json));
            reloaded.SwitchToRepository(ProgramRepositoryType.Standard);
            var copy = reloaded.GetById(plus.Id);
            Assert.Equal(2, reloaded.Programs.Count);
            // LinkTag comes back as Everyday2, from the original's name and program number,
            // although null was passed. DisplayName shows the name set before Update.
            Assert.Equal((original.Id, "Everyday2", ProgramType.Plus, ProgramSide.Right, 2, "Garden", 2),
                (copy.ParentId, copy.LinkTag, copy.ProgramType, copy.Side, copy.ProgramNumber, copy.DisplayName, copy.BassLevel));
        }
    }
}
