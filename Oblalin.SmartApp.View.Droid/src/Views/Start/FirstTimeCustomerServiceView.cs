/*
 * Runs an onboarding screen that shows a banner and turns a left swipe anywhere on the activity
 * into a call to the view model. Touch events reach a GestureDetectorCompat, which feeds a
 * HorizontalSwipeListener whose SwipeLeftDetected event leads to
 * OnLanguageDependentHorizontalSwipe. Back navigation works only outside first-time use, and
 * OnResume reports the screen to tracking.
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
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "FirstTimeCustomerServiceView", Theme = "@style/MaterialTheme")]
    public class FirstTimeCustomerServiceView : BaseActivity
    {
        public new FirstTimeCustomerServiceViewModel ViewModel => (FirstTimeCustomerServiceViewModel)base.ViewModel;

        HorizontalSwipeListener horizontalSwipeListener;
        GestureDetectorCompat gestureDetector;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.FirstTimeCustomerServiceConnect);

            RequestedOrientation = ScreenOrientation.Portrait;
            FindViewById<ImageView>(Resource.Id.banner).SetImageResource(Resource.Drawable.bannerFirstTimeCustomerService);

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
            // The detector's result is ignored and the base class still receives the event, so a
            // swipe does not consume the touch.
            gestureDetector.OnTouchEvent(e);
            return base.OnTouchEvent(e);
        }

        public override void OnBackPressed()
        {
            // During first-time use, back does nothing and keeps the user in the onboarding flow.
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
        /// Only left swipes are subscribed; other swipe directions raise nothing on this screen.
        /// </summary>
        void GestureDetectorOnSwipeLeftDetected(object sender, System.EventArgs eventArgs)
        {
            ViewModel.OnLanguageDependentHorizontalSwipe();
        }
    }
}
