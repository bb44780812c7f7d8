// Stand-in for Android's ScrollingMovementMethod (Android.Text.Method): lets a TextView's text scroll.
namespace Android.Text.Method
{
    public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod { }
}
