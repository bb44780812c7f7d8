/*
 * Static helpers that turn image names into Android drawable resource lookups, stripping the
 * naming parts used for iOS images.
 */
using System;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;

namespace Oblalin.SmartApp.View.Droid.Services
{
	public class ImageHelper
    {
        /// <summary>
        /// Removes the "res:" prefix and the iOS specific "@2x" and ".png" parts from an image file path.
        /// </summary>
        public static string GetResourceFilePathWithoutIosCharacters(string iconFilePath)
        {
            return iconFilePath.Replace("res:", "").Replace("@2x", "").Replace(".png", "");
        }

        public static Drawable GetDrawableByName(string drawableName, Context context)
        {
            // GetIdentifier returns 0 when no drawable has this name.
            int resourceId = context.Resources.GetIdentifier(drawableName, "drawable", context.PackageName);

            return context.Resources.GetDrawable(resourceId);
        }

        public static int GetAndroidDrawableResourceIdByName(string drawableName, Context context)
        {
            // 0 means no resource. It is returned for a null or empty name, and GetIdentifier also
            // gives 0 for a name with no matching drawable.
            int resourceId = 0;
            if (!String.IsNullOrEmpty(drawableName))
            { 
                string resourceName = GetResourceFilePathWithoutIosCharacters(drawableName);

                resourceId = context.Resources.GetIdentifier(resourceName, "drawable", context.PackageName);
            }
            return resourceId;
        }
    }
}
