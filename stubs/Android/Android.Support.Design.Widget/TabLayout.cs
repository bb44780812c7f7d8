// Stand-in for Android's design TabLayout (Android.Support.Design.Widget): SetupWithViewPager makes one tab per page, and the selected tab is the pager's current page.
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.View;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    public class TabLayout : HorizontalScrollView
    {
        private readonly List<Tab> tabs = new List<Tab>();
        private ViewPager viewPager;

        public TabLayout(Context context) : base(context) { }

        public virtual int SelectedTabPosition => tabs.Count > 0 ? viewPager.CurrentItem : -1;

        public virtual Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        public virtual void SetupWithViewPager(ViewPager viewPager)
        {
            this.viewPager = viewPager;
            tabs.Clear();
            for (int i = 0; i < (viewPager?.Adapter?.Count ?? 0); i++)
            {
                tabs.Add(new Tab());
            }
        }

        public sealed class Tab : Java.Lang.Object
        {
            // Icons are not drawn.
            public Tab SetIcon(int resId) => this;
        }
    }
}
