// Stand-in for Android's Animation (Android.Views.Animations): a tween animation handed to View.StartAnimation; nothing is drawn, so it holds nothing.
namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object { }
}
