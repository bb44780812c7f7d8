// Stand-in for Android's HorizontalScrollView (Android.Widget): a view group; nothing scrolls on screen.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// More than one child is accepted here, unlike Android, which throws on a second.
    /// </summary>
    public class HorizontalScrollView : ViewGroup
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
