// Stand-in for Android's BluetoothGattService (Android.Bluetooth): a service of a device.
using System.Collections.Generic;
using Java.Util;

namespace Android.Bluetooth
{
    public class BluetoothGattService : Java.Lang.Object
    {
        public virtual UUID Uuid { get; }

        public virtual IList<BluetoothGattCharacteristic> Characteristics { get; } = new List<BluetoothGattCharacteristic>();
    }
}
