// Stand-in for Android's support FragmentManager (Android.Support.V4.App): holds its activity's fragments; an added fragment is taken through its lifecycle up to resumed, and later follows its activity.
using System;
using System.Collections.Generic;
using Android.Views;

namespace Android.Support.V4.App
{
    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity)
        {
            this.activity = activity;
        }

        public virtual IList<Fragment> Fragments => fragments;

        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public virtual Fragment FindFragmentByTag(string tag) => fragments.Find(f => f.Tag == tag);

        internal void Add(int containerViewId, Fragment fragment, string tag)
        {
            fragment.Activity = activity;
            fragment.Tag = tag;
            fragments.Add(fragment);
            fragment.OnCreate(null);
            var container = activity.FindViewById(containerViewId) as ViewGroup;
            fragment.View = fragment.OnCreateView(LayoutInflater.FromContext(activity), container, null);
            if (fragment.View != null)
            {
                container?.AddView(fragment.View);
                fragment.OnViewCreated(fragment.View, null);
            }

            // Started and resumed whatever state the activity is in, while Android raises an added
            // fragment only to its activity's current state.
            fragment.OnStart();
            fragment.OnResume();
        }

        internal void ForEach(Action<Fragment> step) => fragments.ForEach(step);
    }
}
