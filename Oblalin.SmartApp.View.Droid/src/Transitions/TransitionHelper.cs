/*
 * Replaces an activity's pending enter and exit animations. Going back uses the platform
 * slide-in-left/slide-out-right pair, and forward navigation uses the app's expand animations.
 * Call these right after starting or finishing an activity.
 */
using Android.App;

namespace Oblalin.SmartApp.View.Droid.Transitions
{
    public static class TransitionHelper
    {
        public static void OverrideBackTransition(Activity activity)
        {
            activity.OverridePendingTransition(Android.Resource.Animation.SlideInLeft, Android.Resource.Animation.SlideOutRight);
        }

        public static void OverrideSlideInFromRightTransition(Activity activity)
        {
            activity.OverridePendingTransition(Resource.Animation.expand_in_animation, Resource.Animation.expand_out_animation);
        }
    }
}
