// Stand-in for Android's WebView (Android.Webkit): takes the page it is given and shows nothing.
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        public WebView(Context context) : base(context) { }

        public virtual WebSettings Settings { get; } = new WebSettings();

        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { }
    }
}
