// Stand-in for Android's Permission (Android.Content.PM): result of a permission check (Granted is 0).
namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
