// Stand-in for Android's ParcelUuid (Android.OS): a UUID that can be passed in a parcel.
using System;
using Java.Util;

namespace Android.OS
{
    public sealed class ParcelUuid : Java.Lang.Object
    {
        private ParcelUuid(UUID uuid) : base(uuid.ToString()) { }

        public static ParcelUuid FromString(string uuid) => new ParcelUuid(new UUID(Guid.Parse(uuid)));
    }
}
