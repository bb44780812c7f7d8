/*
 * A ViewPager whose swiping can be turned off. When PagingEnabled is false, which is its default,
 * both touch hooks return false without calling the base pager. The pager then neither pages nor
 * takes touches from its children, while code can still change pages.
 */
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class ViewPagerControl : ViewPager
    {
        public bool PagingEnabled { get; set; }

        public ViewPagerControl(System.IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ViewPagerControl(Context context)
            : base(context)
        {
        }

        public ViewPagerControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return (this.PagingEnabled && base.OnTouchEvent(e));
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return (this.PagingEnabled && base.OnInterceptTouchEvent(ev));
        }
    }
}
