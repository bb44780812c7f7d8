// Stand-in for Android's support FragmentPagerAdapter (Android.Support.V4.App): each page is a fragment from GetItem, added to the FragmentManager once under a tag of the pager and position.
using Android.Support.V4.View;
using Android.Views;

namespace Android.Support.V4.App
{
    public abstract class FragmentPagerAdapter : PagerAdapter
    {
        private readonly FragmentManager fragmentManager;
        private FragmentTransaction transaction;

        public FragmentPagerAdapter(FragmentManager fm)
        {
            fragmentManager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var tag = "android:switcher:" + container.Id + ":" + position;
            var fragment = fragmentManager.FindFragmentByTag(tag);
            if (fragment == null)
            {
                fragment = GetItem(position);
                (transaction ??= fragmentManager.BeginTransaction()).Add(container.Id, fragment, tag);
            }

            return fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            transaction?.Commit();
            transaction = null;
        }
    }
}
