// Stand-in for Android's BluetoothGattCharacteristic (Android.Bluetooth): a value of a device service; keeps the value last set.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Java.Util;

namespace Android.Bluetooth
{
    public class BluetoothGattCharacteristic : Java.Lang.Object
    {
        private byte[] value;

        /// <summary>
        /// Never set, so always null here; every Android characteristic carries a UUID.
        /// </summary>
        public virtual UUID Uuid { get; }

        public virtual IList<BluetoothGattDescriptor> Descriptors { get; } = new List<BluetoothGattDescriptor>();

        public virtual BluetoothGattDescriptor GetDescriptor(UUID uuid) => Descriptors.FirstOrDefault(d => d.Uuid?.ToString() == uuid.ToString());

        public virtual byte[] GetValue() => value;

        public virtual bool SetValue(byte[] value)
        {
            this.value = value;
            return true;
        }

        public virtual bool SetValue(string value) => SetValue(Encoding.UTF8.GetBytes(value));
    }
}
