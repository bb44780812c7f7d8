// Stand-in for Android's JniHandleOwnership (Android.Runtime): ownership flag of the (IntPtr, JniHandleOwnership) constructors; ignored.
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }
}
