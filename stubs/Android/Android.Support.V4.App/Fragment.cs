// Stand-in for Android's support Fragment (Android.Support.V4.App): the lifecycle virtuals, called by its activity's FragmentManager; View is what OnCreateView returned.
using Android.Content.Res;
using Android.OS;

namespace Android.Support.V4.App
{
    // Inside the namespace, so View is the view type and not the Android.Support.V4.View namespace.
    using Android.Views;

    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; internal set; }
        public Resources Resources => Activity.Resources;
        public View View { get; internal set; }
        public string Tag { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
    }
}
