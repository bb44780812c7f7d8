// Stand-in for Android's support FragmentActivity (Android.Support.V4.App): an activity with a support FragmentManager, whose fragments follow the activity's lifecycle.
using Android.App;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity
    {
        private FragmentManager supportFragmentManager;

        public virtual FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager(this);

        protected internal override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.ForEach(f => f.OnStart());
        }

        protected internal override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.ForEach(f => f.OnResume());
        }

        protected internal override void OnPause()
        {
            base.OnPause();
            SupportFragmentManager.ForEach(f => f.OnPause());
        }

        protected internal override void OnStop()
        {
            base.OnStop();
            SupportFragmentManager.ForEach(f => f.OnStop());
        }

        protected internal override void OnDestroy()
        {
            base.OnDestroy();
            SupportFragmentManager.ForEach(f =>
            {
                if (f.View != null)
                {
                    f.OnDestroyView();
                }

                f.OnDestroy();
            });
        }
    }
}
