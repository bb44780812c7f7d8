// Stand-in for Android's support ViewPager (Android.Support.V4.View): on the next main-loop turn after its adapter or current page is set, it makes the pages within OffscreenPageLimit of the current one; a page change raises PageSelected. Nothing is drawn or swiped.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    /// <summary>
    /// Pages are instantiated but never destroyed, positioned or made primary, and OnPageScrolled
    /// and OnPageScrollStateChanged are never called, unlike Android.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object>();
        private readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        private PagerAdapter adapter;
        private int currentItem;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        /// <summary>
        /// Values below 1 are kept here, unlike Android, which raises them to 1.
        /// </summary>
        public virtual int OffscreenPageLimit { get; set; } = 1;

        public virtual PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                // The old pages are dropped without DestroyItem and CurrentItem is kept, unlike
                // Android, which destroys them and resets CurrentItem to 0.
                pages.Clear();
                Host.Post(Populate);
            }
        }

        public virtual int CurrentItem
        {
            get => currentItem;
            set
            {
                if (adapter == null || adapter.Count == 0)
                {
                    return;
                }

                value = Math.Clamp(value, 0, adapter.Count - 1);
                if (value != currentItem)
                {
                    currentItem = value;
                    PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
                    listeners.ForEach(l => l.OnPageSelected(value));
                    Host.Post(Populate);
                }
            }
        }

        public virtual void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        // Pages are not moved on screen, so the transformer is never asked.
        public virtual void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer) { }

        private void Populate()
        {
            if (adapter == null)
            {
                return;
            }

            var last = Math.Min(adapter.Count - 1, currentItem + OffscreenPageLimit);
            for (int i = Math.Max(0, currentItem - OffscreenPageLimit); i <= last; i++)
            {
                if (!pages.ContainsKey(i))
                {
                    pages[i] = adapter.InstantiateItem(this, i);
                }
            }

            adapter.FinishUpdate(this);
        }

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public interface IPageTransformer
        {
            void TransformPage(Android.Views.View page, float position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}
