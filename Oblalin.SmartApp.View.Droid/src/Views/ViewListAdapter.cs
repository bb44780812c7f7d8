/*
 * Adapts a fixed list of ready-made views to an AdapterView such as the GridView, returning the
 * stored view for each position.
 */
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Oblalin.SmartApp.View.Droid.Views
{
    using View = global::Android.Views.View;

    public class ViewListAdapter : BaseAdapter
    {
        private readonly IList<View> views;

        public ViewListAdapter(IList<View> views)
        {
            this.views = views;
        }

        public override int Count => views.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return views[position];
        }

        public override long GetItemId(int position)
        {
            // The item ID is the view's own ID, so views created in code without one all share the
            // default no-ID value.
            return views[position].Id;
        }

        /// <summary>
        /// convertView is ignored and no views are recycled, so every position keeps its own
        /// prebuilt view.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return views[position];
        }
    }
}
