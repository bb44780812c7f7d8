/*
 * Runs an onboarding screen with a banner, where a left swipe on the activity calls the view
 * model's OnLanguageDependentHorizontalSwipe. OnCreate builds a gesture detector around a
 * HorizontalSwipeListener, and OnTouchEvent feeds it every touch. Back closes the screen only once
 * first-time use is over. OnResume reports the screen to tracking each time it is shown.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.View.Droid.Controls;
using Oblalin.SmartApp.View.Droid.Transitions;
using Orientation = Android.Widget.Orientation;
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "FirstTimeJoinCallanoFamilyView", Theme = "@style/MaterialTheme")]
    class FirstTimeJoinCallanoFamilyView : BaseActivity
    {
        public new FirstTimeJoinCallanoFamilyViewModel ViewModel => (FirstTimeJoinCallanoFamilyViewModel)base.ViewModel;

        HorizontalSwipeListener horizontalSwipeListener;
        GestureDetectorCompat gestureDetector;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.FirstTimeJoinCallanoFamilyConnect);

            RequestedOrientation = ScreenOrientation.Portrait;
            FindViewById<ImageView>(Resource.Id.banner).SetImageResource(Resource.Drawable.bannerFirstTimeJoinCallanoFamily);

            // SwipeListener
            if (gestureDetector == null)
            {
                horizontalSwipeListener = new HorizontalSwipeListener(this);
                horizontalSwipeListener.SwipeLeftDetected += GestureDetectorOnSwipeLeftDetected;
                gestureDetector = new GestureDetectorCompat(this, horizontalSwipeListener);
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // The base class handles the event whatever the detector saw, so the swipe detection
            // only observes touches.
            gestureDetector.OnTouchEvent(e);
            return base.OnTouchEvent(e);
        }

        public override void OnBackPressed()
        {
            // While IsFirstTimeUse is true, the back key is swallowed so onboarding cannot be
            // skipped backwards.
            if (!ViewModel.IsFirstTimeUse)
            {
                base.OnBackPressed();
                ViewModel.CloseCommand.Execute();
                TransitionHelper.OverrideBackTransition(this);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }

        /// <summary>
        /// Swipe handling stays in the view model, which decides what a swipe in this language
        /// means.
        /// </summary>
        void GestureDetectorOnSwipeLeftDetected(object sender, System.EventArgs eventArgs)
        {
            ViewModel.OnLanguageDependentHorizontalSwipe();
        }
    }
}
