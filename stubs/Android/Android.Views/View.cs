// Stand-in for Android's View (Android.Views): properties are plain stored values; a lookup by id hands back the child of the asked type (made on first use, as the layout would have made it); no layout pass (sizes and positions stay 0) and no drawing.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Lookups never give null here, unlike Android: a missing id makes a new child of the asked
    /// type (or the registered type, if it fits) in the last inflated child group, or in this group
    /// itself.
    /// </summary>
    public class View : Java.Lang.Object
    {
        private IOnTouchListener touchListener;
        private IOnLongClickListener longClickListener;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Context = Android.App.Application.Context;
        }

        public event EventHandler Click;

        public Context Context { get; }
        public IViewParent Parent { get; internal set; }
        public virtual Resources Resources => Context.Resources;
        public virtual int Id { get; set; } = -1;
        /// <summary>
        /// Android gives null until a parent sets these; here every view starts with wrap_content
        /// params.
        /// </summary>
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-2, -2);
        public virtual Drawable Background { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Clickable { get; set; }
        public virtual bool LongClickable { get; set; }
        public virtual bool DrawingCacheEnabled { get; set; }
        public virtual bool HasFocus => false;
        public virtual float Alpha { get; set; } = 1;
        public virtual float ScaleX { get; set; } = 1;
        public virtual float ScaleY { get; set; } = 1;
        public virtual float TranslationX { get; set; }
        public virtual TextAlignment TextAlignment { get; set; }
        public virtual string ContentDescription { get; set; }
        /// <summary>
        /// Fixed at 0 here, unlike Android, where layout sets them.
        /// </summary>
        public int Left => 0;
        public int Right => 0;
        public int Width => 0;
        public int Height => 0;
        public int MeasuredWidth => 0;
        public int MeasuredHeight => 0;
        public virtual int PaddingLeft => 0;
        public virtual int PaddingTop => 0;
        public virtual int PaddingRight => 0;
        public virtual int PaddingBottom => 0;

        // The layout this view was inflated from (0 when made otherwise); lookups put new children into it.
        internal int LayoutId { get; set; }

        public virtual float GetX() => Left + TranslationX;
        public virtual void SetX(float x) => TranslationX = x - Left;
        public virtual void SetBackgroundDrawable(Drawable background) => Background = background;
        public virtual void SetOnTouchListener(IOnTouchListener listener) => touchListener = listener;
        public virtual void SetOnLongClickListener(IOnLongClickListener listener) => longClickListener = listener;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public virtual bool PerformLongClick() => longClickListener?.OnLongClick(this) ?? false;
        public virtual bool DispatchTouchEvent(MotionEvent e) => (Enabled && touchListener?.OnTouch(this, e) == true) || OnTouchEvent(e);
        /// <summary>
        /// Returns false, so a touch never raises Click here, unlike Android, where a clickable
        /// view clicks on the up event.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        /// <summary>
        /// Measured sizes stay 0 whatever OnMeasure does, unlike Android, where OnMeasure must set
        /// them.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void OnFinishInflate() { }
        public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }
        public virtual void Invalidate() { }
        public virtual void RequestLayout() { }
        public virtual void StartAnimation(Animations.Animation animation) { }
        public virtual void ClearAnimation() { }
        public View FindViewById(int id) => Find(id, typeof(View));
        public T FindViewById<T>(int id) where T : View => (T)Find(id, typeof(T));

        internal View Find(int id, Type type)
        {
            var found = Search(id, type);
            if (found != null || !(this is ViewGroup group))
            {
                return found;
            }

            var host = group.Children.FindLast(c => c.LayoutId != 0) as ViewGroup ?? group;
            var view = Create(LayoutInflater.ViewTypes.TryGetValue(id, out var known) && type.IsAssignableFrom(known) ? known : type, Context);
            view.Id = id;
            host.AddView(view);
            return view;
        }

        internal virtual View Search(int id, Type type) => Id == id && type.IsInstanceOfType(this) ? this : null;

        // Makes a view as inflation does: through its (Context) or (Context, IAttributeSet) constructor, then OnFinishInflate.
        internal static View Create(Type type, Context context)
        {
            var ctor = type.GetConstructor(new[] { typeof(Context) });
            var view = (View)(ctor != null ? ctor.Invoke(new object[] { context }) : Activator.CreateInstance(type, context, null));
            view.OnFinishInflate();
            return view;
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnLongClickListener
        {
            bool OnLongClick(View v);
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
        }
    }
}
