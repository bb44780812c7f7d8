// Stand-in for Android's BluetoothGatt (Android.Bluetooth): a GATT link to a device that never answers (no radio).
using System.Collections.Generic;

namespace Android.Bluetooth
{
    public sealed class BluetoothGatt : Java.Lang.Object
    {
        internal BluetoothGatt() { }

        public IList<BluetoothGattService> Services { get; } = new List<BluetoothGattService>();

        /// <summary>
        /// Every request here returns false and no callback follows; Android returns true once a
        /// request is started.
        /// </summary>
        public bool DiscoverServices() => false;

        public bool ReadCharacteristic(BluetoothGattCharacteristic characteristic) => false;

        public bool WriteCharacteristic(BluetoothGattCharacteristic characteristic) => false;

        public bool WriteDescriptor(BluetoothGattDescriptor descriptor) => false;

        public bool SetCharacteristicNotification(BluetoothGattCharacteristic characteristic, bool enable) => false;

        public bool ReadRemoteRssi() => false;

        public void Disconnect() { }

        public void Close() { }
    }
}
