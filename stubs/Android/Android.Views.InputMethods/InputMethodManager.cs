// Stand-in for Android's InputMethodManager (Android.Views.InputMethods): only here so the namespace, which ProgramEditView imports, exists.
namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object { }
}
