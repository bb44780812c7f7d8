// Stand-in for Android's Locale (Java.Util): language and country of a .NET culture (en-GB for the invariant culture).
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        internal Locale(CultureInfo culture)
        {
            var parts = (culture.Name.Length == 0 ? "en-GB" : culture.Name).Split('-');
            Language = parts[0];
            Country = parts.Length > 1 && parts[^1].Length == 2 ? parts[^1].ToUpperInvariant() : "";
        }

        public string Language { get; }

        public string Country { get; }

        public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;
    }
}
