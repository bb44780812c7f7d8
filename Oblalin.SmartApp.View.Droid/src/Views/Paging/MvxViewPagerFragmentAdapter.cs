/*
 * The constructor copies the FragmentInfo entries once, and Count is the length of that copy.
 * GetItem builds a new fragment of the entry's type and hands it the entry's view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V4.App;
using MvvmCross.Droid.Support.V4;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.View.Droid.Views.Paging
{
    /// <summary>
    /// Pager adapter with one page per FragmentInfo: the page's fragment is created from its type
    /// and gets the info's view model.
    /// </summary>
    public class MvxViewPagerFragmentAdapter : FragmentPagerAdapter
    {
        private readonly List<FragmentInfo> fragments;

        public MvxViewPagerFragmentAdapter(Context context, FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments)
            : base(fragmentManager)
        {
            // Because the entries are copied, later changes to the passed sequence do not change
            // the pages.
            this.fragments = fragments.ToList();
        }

        public override int Count => fragments.Count;

        public override Fragment GetItem(int position)
        {
            // FragmentType must be an MvxFragment type with a public parameterless constructor;
            // otherwise Activator or the cast throws.
            var fragment = (MvxFragment)Activator.CreateInstance(fragments[position].FragmentType);
            fragment.ViewModel = fragments[position].ViewModel;
            return fragment;
        }

        public class FragmentInfo
        {
            public Type FragmentType { get; set; }

            public string Title { get; set; }

            public IMvxViewModel ViewModel { get; set; }
        }
    }
}
