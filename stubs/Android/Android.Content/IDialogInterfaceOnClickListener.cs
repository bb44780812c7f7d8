// Stand-in for Android's IDialogInterfaceOnClickListener (Android.Content): listener of a dialog button (the app passes null).
namespace Android.Content
{
    public interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
    {
    }
}
