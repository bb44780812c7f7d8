// Stand-in for Android's ViewGroup (Android.Views): keeps its children (each gets this group as Parent and layout params of this group's kind); no layout pass.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>
    /// A child that already has a parent is added here anyway, unlike Android, which throws; it
    /// then stays in both groups' lists.
    /// </summary>
    public class ViewGroup : View, IViewParent
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int ChildCount => Children.Count;

        public virtual View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        public virtual void AddView(View child)
        {
            var layoutParams = GenerateDefaultLayoutParams();
            var old = child.LayoutParameters;
            if (old?.GetType() == layoutParams.GetType())
            {
                layoutParams = old;
            }
            else if (old != null)
            {
                layoutParams.Width = old.Width;
                layoutParams.Height = old.Height;
            }

            child.LayoutParameters = layoutParams;
            child.Parent = this;
            Children.Add(child);
        }

        public virtual void RemoveAllViewsInLayout()
        {
            Children.ForEach(c => c.Parent = null);
            Children.Clear();
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        // wrap_content in both directions
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(-2, -2);
        protected virtual void OnLayout(bool changed, int l, int t, int r, int b) { }

        internal override View Search(int id, Type type)
        {
            var found = base.Search(id, type);
            for (int i = 0; found == null && i < Children.Count; i++)
            {
                found = Children[i].Search(id, type);
            }

            return found;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public int TopMargin { get; set; }
        }
    }
}
