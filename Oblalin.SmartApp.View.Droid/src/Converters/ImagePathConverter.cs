/*
 * Builds an image path from a name, stripped by ImageHelper and lower-cased. For example, a name
 * the helper leaves unchanged, such as Home, becomes "Images/home.png". ConvertBack throws.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;
using Oblalin.SmartApp.View.Droid.Services;

namespace Oblalin.SmartApp.View.Droid.Converters
{
    public class ImagePathConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"Images/{ImageHelper.GetResourceFilePathWithoutIosCharacters((string)value).ToLower()}.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
