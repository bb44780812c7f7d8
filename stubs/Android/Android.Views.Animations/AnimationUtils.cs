// Stand-in for Android's AnimationUtils (Android.Views.Animations): loads an animation resource as a plain Animation.
using Android.Content;

namespace Android.Views.Animations
{
    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}
