/*
 * SetViewPager subscribes the indicator to the pager's page changes and copies the pager's current
 * item, so from then on OnPageSelected moves the highlighted circle and redraws. Scroll-state and
 * scrolled callbacks only pass through to the listener given to SetOnPageChangeListener, which
 * also receives each selection after the redraw is queued. SetCurrentItem and the two-argument
 * SetViewPager move the pager itself, so a pager must be set first. OnDraw reads the page count
 * from the pager's adapter on every draw, so a missing pager or adapter draws no circles, and
 * NotifyDataSetChanged only has to redraw.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Oblalin.SmartApp.View.Droid.Interfaces;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    /// <summary>
    /// One circle per page of the attached pager, side by side and centred; the current page's
    /// circle is filled white, the others grey.
    /// </summary>
    public class CirclePageIndicator : Android.Views.View, IPageIndicator
    {
        private readonly Paint pagePaint = new Paint { AntiAlias = true, Color = new Color(128, 128, 128) };

        private readonly Paint fillPaint = new Paint { AntiAlias = true, Color = new Color(255, 255, 255) };

        private ViewPager viewPager;

        private ViewPager.IOnPageChangeListener pageChangeListener;

        private int currentPage;

        public CirclePageIndicator(Context context) : this(context, null)
        {
        }

        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetViewPager(ViewPager view)
        {
            viewPager = view;
            viewPager.AddOnPageChangeListener(this);
            currentPage = viewPager.CurrentItem;
            Invalidate();
        }

        public void SetViewPager(ViewPager view, int initialPosition)
        {
            SetViewPager(view);
            SetCurrentItem(initialPosition);
        }

        public void SetCurrentItem(int item)
        {
            viewPager.CurrentItem = item;
            currentPage = item;
            Invalidate();
        }

        public void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener)
        {
            pageChangeListener = listener;
        }

        public void NotifyDataSetChanged()
        {
            Invalidate();
        }

        public void OnPageScrollStateChanged(int state)
        {
            pageChangeListener?.OnPageScrollStateChanged(state);
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            pageChangeListener?.OnPageScrolled(position, positionOffset, positionOffsetPixels);
        }

        public void OnPageSelected(int position)
        {
            currentPage = position;
            Invalidate();
            pageChangeListener?.OnPageSelected(position);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Each circle is as high as the view, with half a circle of space between neighbours.
            int count = viewPager?.Adapter?.Count ?? 0;
            float diameter = Height;
            // Example: width 300, height 20 and 4 pages give a row 4 × 20 × 1.5 = 120 wide, so
            // left = (300 − 120) / 2 = 90 and the circles start at x = 90, 120, 150 and 180. The
            // row width includes a trailing half gap, so the circles sit 5 pixels left of the true
            // centre.
            float left = (Width - count * diameter * 1.5f) / 2;
            for (int i = 0; i < count; i++)
            {
                float x = left + i * diameter * 1.5f;
                canvas.DrawOval(new RectF(x, 0, x + diameter, diameter), i == currentPage ? fillPaint : pagePaint);
            }
        }
    }
}
