// Stand-in for Android's BluetoothGattDescriptor (Android.Bluetooth): a descriptor of a characteristic (e.g. the notification switch).
using System.Collections.Generic;
using Java.Util;

namespace Android.Bluetooth
{
    public class BluetoothGattDescriptor : Java.Lang.Object
    {
        public static IList<byte> EnableNotificationValue => new byte[] { 1, 0 };

        public virtual UUID Uuid { get; }

        public virtual bool SetValue(byte[] value) => true;
    }
}
