// Stand-in for Android's Configuration (Android.Content.Res): the device configuration; its locale is the machine's current culture.
using System.Globalization;
using Java.Util;

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Locale Locale { get; } = new Locale(CultureInfo.CurrentCulture);
    }
}
