// Stand-in for Android's WebSettings (Android.Webkit): stored web view settings.
namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public virtual bool JavaScriptEnabled { get; set; }
    }
}
