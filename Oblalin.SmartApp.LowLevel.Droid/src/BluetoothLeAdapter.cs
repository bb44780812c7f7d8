using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.LowLevel.Droid;

namespace AlveTro.SoundProcessors.Android
{
    /// <summary>
    /// The Android Bluetooth LE adapter handed to the sound processor detector. Every instance it
    /// creates is a new BluetoothLEManager. Android finds unpaired processors by scanning and
    /// reports the bond state of each device, so processors are detected first and paired after.
    /// </summary>
    public class BluetoothLeAdapter : IBluetoothLeAdapter
    {
        public object CreateInstance()
        {
            return new BluetoothLEManager();
        }

        public bool ShouldSoundProcessorsBePairedBeforeDetectOrConnect()
        {
            return false;
        }

        public bool HasInformationAboutPairedState
        {
            get { return true; }
        }
    }
}
