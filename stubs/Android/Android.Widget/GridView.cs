// Stand-in for Android's GridView (Android.Widget): holds the adapter it is given; shows nothing.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class GridView : ViewGroup
    {
        public GridView(Context context) : base(context) { }

        public virtual IListAdapter Adapter { get; set; }
    }
}
