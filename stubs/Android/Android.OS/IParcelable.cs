// Stand-in for Android's IParcelable (Android.OS): an object that can be put in an intent's extras.
namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }
}
