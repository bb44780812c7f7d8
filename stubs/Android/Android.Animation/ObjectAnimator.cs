// Stand-in for Android's ObjectAnimator (Android.Animation): a ValueAnimator over a property of a target; the target is left as it is, since nothing is drawn.
namespace Android.Animation
{
    public class ObjectAnimator : ValueAnimator
    {
        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var animator = new ObjectAnimator();
            animator.SetIntValues(values);
            return animator;
        }
    }
}
