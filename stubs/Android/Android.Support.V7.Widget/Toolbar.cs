// Stand-in for Android's support Toolbar (Android.Support.V7.Widget): only named by an alias in the app.
using Android.Content;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
    }
}
