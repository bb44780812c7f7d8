/*
 * A one-way converter from a string to a drawable resource id, found by the lower-cased name.
 * Unlike DrawableByNameConverter, it strips no iOS characters.
 */
using System;
using System.Globalization;
using Android.App;
using MvvmCross.Converters;
using Oblalin.SmartApp.View.Droid.Services;

namespace Oblalin.SmartApp.View.Droid.Converters
{
    public class DrawableResourceConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value throws an InvalidCastException, and a null value throws at
            // ToLower.
            return ImageHelper.GetAndroidDrawableResourceIdByName(((string)value).ToLower(), Application.Context);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
