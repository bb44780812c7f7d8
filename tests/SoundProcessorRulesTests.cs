/*
 * Unit tests for the sound processor library. They cover how the factory maps a detected
 * manufacturer and model to a device class, how an integer becomes a Side, and the battery
 * thresholds reached through a private method by reflection. They also check the demo processor's
 * program switch and its change event.
 */
using System;
using System.Reflection;
using AlveTro.ISoundProcessors;
using AlveTro.SoundProcessors;
using Audiology.General;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class SoundProcessorRulesTests
    {
        /// <summary>
        /// Only the manufacturer and model vary here; every other detection value is fixed, with
        /// the side set to Left.
        /// </summary>
        static IDetectInformation Detected(string manufacturer, string model) =>
            new DetectInformation(manufacturer, model, "123", "1.0", "2.0", Side.Left, "own", "other", "name", false, NullPeripheral.Create(), "id");

        [Fact]
        public void FactoryMapsModelsToTheirDeviceClasses()
        {
            var factory = new SoundProcessorFactory();

            // The base model name matches only in its exact casing (the lower-case form throws
            // below), while both power variants match in any casing and support visual
            // indications.
            Assert.False(factory.CreateSoundProcessor(Detected("Callano", "Oblalin 5")) is ISupportsVisualIndications);
            Assert.True(factory.CreateSoundProcessor(Detected("Callano", "oblalin 5 superpower")) is ISupportsVisualIndications);
            Assert.True(factory.CreateSoundProcessor(Detected("Callano", "OBLALIN 5 POWER")) is ISupportsVisualIndications);
            Assert.Equal(Side.Left, factory.CreateSoundProcessor(Detected("Callano", "Oblalin 5")).Side);
            Assert.Throws<SoundProcessorTypeNotSupportedException>(() => factory.CreateSoundProcessor(Detected("Callano", "oblalin 5")));
            // A different manufacturer with the same model name is rejected both by
            // CreateSoundProcessor and by IsSoundProcessorSupported.
            Assert.Throws<SoundProcessorTypeNotSupportedException>(() => factory.CreateSoundProcessor(Detected("ReSound", "Oblalin 5")));
            Assert.False(factory.IsSoundProcessorSupported(Detected("ReSound", "Oblalin 5")));
        }

        [Theory]
        [InlineData(0, Side.Left)]
        [InlineData(1, Side.Right)]
        [InlineData(2, Side.Unknown)]
        [InlineData(-1, Side.Unknown)]
        public void SideIsReadFromTheCharacteristicValue(int value, Side expected)
        {
            // 0 maps to Left and 1 to Right; every other value, negative ones included, maps to
            // Unknown.
            Assert.Equal(expected, value.ConvertToSide());
        }

        static BatteryLevel LevelFor(ISoundProcessor processor, int value) =>
            (BatteryLevel)processor.GetType().GetMethod("GetBatteryLevelFromValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(processor, new object[] { value });

        [Fact]
        public void BatteryLevelThresholds()
        {
            var factory = new SoundProcessorFactory();
            var thor = factory.CreateSoundProcessor(Detected("Callano", "Oblalin 5 SuperPower"));
            var joe = factory.CreateSoundProcessor(Detected("Callano", "Oblalin 5"));

            // For the power model, 3 is Low, 4 to 7 are Mid and 8 is High; the base model has no
            // Mid band, so 4 is already High.
            Assert.Equal(BatteryLevel.Low, LevelFor(thor, 3));
            Assert.Equal(BatteryLevel.Mid, LevelFor(thor, 4));
            Assert.Equal(BatteryLevel.Mid, LevelFor(thor, 7));
            Assert.Equal(BatteryLevel.High, LevelFor(thor, 8));
            Assert.Equal(BatteryLevel.Low, LevelFor(joe, 3));
            Assert.Equal(BatteryLevel.High, LevelFor(joe, 4));
        }

        [Fact]
        public void DemoProcessorChangesItsActiveProgram()
        {
            var demo = new SoundProcessorFactory().CreateDemoSoundProcessor(Side.Right);
            var changed = 0;
            demo.ActiveProgramChanged += (s, e) => changed++;

            demo.ChangeActiveProgram(2);

            Assert.Equal(Side.Right, demo.Side);
            Assert.Same(demo.GetProgram(2), demo.ActiveProgram);
            // The active program becomes the same object GetProgram returns, and the event fires
            // exactly once for one change.
            Assert.Equal(1, changed);
        }
    }
}
