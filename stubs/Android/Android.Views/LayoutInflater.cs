// Stand-in for Android's LayoutInflater (Android.Views): there is no layout XML, so a layout becomes an empty view of the type registered for its id (a LinearLayout when none is), whose child views are made when looked up.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        // The view type that a layout id (its root view) or a view id stands for where the layout XML would tell it; filled by the app's host.
        public static readonly Dictionary<int, Type> ViewTypes = new Dictionary<int, Type>();

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public virtual Context Context { get; }

        public static LayoutInflater FromContext(Context context) => (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = View.Create(ViewTypes.TryGetValue(resource, out var type) ? type : typeof(LinearLayout), Context);
            view.LayoutId = resource;
            if (root == null || !attachToRoot)
            {
                return view;
            }

            root.AddView(view);
            return root;
        }
    }
}
