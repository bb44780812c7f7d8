/*
 * A one-way MvvmCross converter that turns a bound value into an Android drawable resource id. It
 * takes the value's string form, has ImageHelper strip iOS-specific characters, lower-cases the
 * result and looks it up by name.
 */
using System;
using System.Globalization;
using Android.App;
using MvvmCross.Converters;
using Oblalin.SmartApp.View.Droid.Services;

namespace Oblalin.SmartApp.View.Droid.Converters
{
    public class DrawableByNameConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws here, because ToString is called on it.
            return ImageHelper.GetAndroidDrawableResourceIdByName(ImageHelper.GetResourceFilePathWithoutIosCharacters(value.ToString()).ToLower(), Application.Context);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
