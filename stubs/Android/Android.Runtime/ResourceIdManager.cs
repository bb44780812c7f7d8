// Stand-in for Android's ResourceIdManager (Android.Runtime): resource ids are fixed here, so updating them does nothing.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
