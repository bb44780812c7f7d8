/*
 * Checks the Bluetooth LE layer: name lookup for characteristic identifiers, and the sound
 * processor detector's life cycle. The life cycle runs first on the real adapter, then on a proxy
 * manager whose power-state handler the test raises by hand. In the second test the detector must
 * subscribe to PowerStateChanged while it is being built, because the handler is read from the
 * proxy's Values before DetectAsync runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AlveTro.ISoundProcessors;
using AlveTro.SoundProcessors;
using AlveTro.SoundProcessors.Android;
using Oblalin.SmartApp.LowLevel.Common;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class BluetoothLeTests
    {
        [Theory]
        [InlineData("2a19", "Battery Level")]
        [InlineData(CharacteristicConstants.MIC_VOLUME, "Mic Volume (GN)")]
        [InlineData("0000180f-0000-1000-8000-00805f9b34fb", "UUID not found")]
        public void UuidsGetTheirReadableNames(string uuid, string name)
        {
            Assert.Equal(name, BleUtilities.GetUserFriendlyNameForUuid(uuid));
        }

        [Fact]
        public void DetectorOnTheRealAdapterSeesBluetoothOnAndNoProcessors()
        {
            // Runs on the real adapter, so the asserts below hold only on a machine whose radio is
            // on and has no paired processors.
            var detector = new SoundProcessorDetector(new BluetoothLeAdapter(), "Unknown");

            Assert.Equal(AlveTro.ISoundProcessors.BluetoothState.On, detector.BluetoothState);
            Assert.False(detector.SoundProcessorsShouldBePairedBeforeDetect);
            Assert.True(detector.HasInformationAboutPairedState());
            Assert.Equal(0, detector.GetNumberOfPairedSoundProcessors());
            Assert.False(detector.IsSoundProcessorPaired("00:11:22:33:44:55"));

            detector.DetectAsync(new string[0], new string[0]);
            detector.StartScanningAsync();
            detector.DetectAsyncCancel();

            Assert.Empty(detector.DetectedSoundProcessors);
            Assert.Empty(detector.DetectedUpairedPeripherals);
            // A cancel that comes at once stops the loop; after Dispose there is nothing to stop.
            Assert.True(SpinWait.SpinUntil(() => !detector.IsDetecting, 3000));
            detector.Dispose();
            // The test fails if this second cancel throws.
            detector.DetectAsyncCancel();
        }

        [Fact]
        public void SwitchingTheRadioOffStopsDetectionAndSwitchingItOnDoesNot()
        {
            var manager = Fake.Of<IBluetoothLEManager>(("GetPairedPeripherals", new List<IPeripheral>()));
            var detector = new SoundProcessorDetector(Fake.Of<IBluetoothLeAdapter>(("CreateInstance", manager)));
            var powerStateChanged = (EventHandler<LowLevel.Common.BluetoothState>)((Fake)(object)manager).Values["PowerStateChanged"];

            detector.DetectAsync(new string[0], new string[0]);
            powerStateChanged(manager, LowLevel.Common.BluetoothState.On);
            // SpinUntil returns false on timeout, so On must leave detection running for the whole
            // wait.
            Assert.False(SpinWait.SpinUntil(() => !detector.IsDetecting, 2500));
            powerStateChanged(manager, LowLevel.Common.BluetoothState.Off);
            Assert.True(SpinWait.SpinUntil(() => !detector.IsDetecting, 2500));
        }
    }
}
