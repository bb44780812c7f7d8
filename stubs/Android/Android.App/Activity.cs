// Stand-in for Android's Activity (Android.App): a screen; the Host creates it and drives its lifecycle; its content is the inflated layout, where views are found by id.
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        internal bool Started, Resumed;
        private FragmentManager fragmentManager;
        private ViewGroup content;

        public virtual Intent Intent { get; set; }

        public string Title { get; set; }

        public virtual ScreenOrientation RequestedOrientation { get; set; }

        public virtual bool IsTaskRoot => Host.Activities.Count > 0 && Host.Activities[0] == this;

        public virtual FragmentManager FragmentManager => fragmentManager ??= new FragmentManager();

        // Stand-in only: the layout given to SetContentView.
        public int ContentLayoutId { get; private set; }

        private ViewGroup Content => content ??= new Android.Widget.LinearLayout(this);

        public virtual void SetContentView(int layoutResID)
        {
            ContentLayoutId = layoutResID;
            Content.RemoveAllViewsInLayout();
            LayoutInflater.FromContext(this).Inflate(layoutResID, Content, true);
        }

        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);

        public virtual View FindViewById(int id) => Content.FindViewById(id);

        /// <summary>
        /// In this stub it always returns true and changes nothing; Android applies the feature to
        /// the window and throws once content has been added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        /// <summary>
        /// In this stub this does nothing; Android uses the two animations for the next activity
        /// switch.
        /// </summary>
        public virtual void OverridePendingTransition(int enterAnim, int exitAnim) { }

        public virtual void Finish() => Host.Finish(this);

        public virtual void FinishAffinity() => Host.FinishAffinity(this);

        public virtual bool DispatchTouchEvent(MotionEvent ev) => OnTouchEvent(ev);

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual void OnBackPressed() => Finish();

        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public virtual void OnWindowFocusChanged(bool hasFocus) { }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        protected internal virtual void OnStart() { }

        protected internal virtual void OnResume() { }

        protected internal virtual void OnPause() { }

        protected internal virtual void OnStop() { }

        protected internal virtual void OnDestroy() { }
    }
}
