// Stand-in for Android's Manifest (Android): names of the permissions the app asks for.
namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string BluetoothPrivileged = "android.permission.BLUETOOTH_PRIVILEGED";
        }
    }
}
