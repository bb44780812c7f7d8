/*
 * Fades ViewPager pages according to their offset from the centre position.
 */
using Android.Support.V4.View;
using Android.Views;
using System;

namespace Oblalin.SmartApp.View.Droid.Transitions
{
    public class FadePageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        public void TransformPage(Android.Views.View page, float position)
        {
           // Position 0 gives alpha 1, ±0.5 gives 0.5 and ±1 gives 0.
           page.Alpha = Math.Abs(Math.Abs(position) - 1f);
        }
    }
}
