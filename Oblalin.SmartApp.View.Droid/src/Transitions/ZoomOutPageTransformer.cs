/*
 * Zooms and fades ViewPager pages as they scroll. Pages more than one position away are hidden.
 * Pages in range shrink toward MIN_SCALE, fade toward MIN_ALPHA and are shifted horizontally by
 * margins derived from the shrink.
 */
using System;
using Android.Support.V4.View;
using Android.Views;

namespace Oblalin.SmartApp.View.Droid.Transitions
{
    public class ZoomOutPageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        private const float MIN_SCALE = 0.85f;

        private const float MIN_ALPHA = 0.5f;

        public void TransformPage(Android.Views.View page, float position)
        {
            var pageWidth = page.Width;
            var pageHeight = page.Height;

            if (position < -1)
            {
                page.Alpha = 0;
            }
            else if (position <= 1)
            {
                // Scale shrinks with distance but never goes below 0.85; for example, position 0.1
                // gives 0.9, and any distance of 0.15 or more gives 0.85.
                float scaleFactor = Math.Max(MIN_SCALE, 1 - Math.Abs(position));
                float vertMargin = pageHeight * (1 - scaleFactor) / 2;
                float horzMargin = pageWidth * (1 - scaleFactor) / 2;

                if (position < 0)
                {
                    page.TranslationX = horzMargin - vertMargin / 2;
                }
                else
                {
                    page.TranslationX = -horzMargin + vertMargin / 2;
                }

                page.ScaleX = scaleFactor;
                page.ScaleY = scaleFactor;

                // Maps scale 0.85..1 onto alpha 0.5..1; scale 0.9 gives 0.5 + (0.05 / 0.15) * 0.5,
                // about 0.67.
                page.Alpha = MIN_ALPHA + (scaleFactor - MIN_SCALE) / (1 - MIN_SCALE) * (1 - MIN_ALPHA);
            }
            else
            {
                page.Alpha = 0;
            }
        }
    }
}
