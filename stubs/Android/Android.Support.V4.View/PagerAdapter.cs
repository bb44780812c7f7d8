// Stand-in for Android's support PagerAdapter (Android.Support.V4.View): the pages of a ViewPager.
using System;
using Android.Views;

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("InstantiateItem is not overridden");
        public virtual void FinishUpdate(ViewGroup container) { }
    }
}
