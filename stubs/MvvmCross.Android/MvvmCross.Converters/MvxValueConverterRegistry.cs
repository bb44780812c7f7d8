// Stand-in for MvvmCross's value converter registry: converters by name, the name without a "ValueConverter"/"Converter" suffix.
using System.Collections.Generic;

namespace MvvmCross.Converters
{
    public class MvxValueConverterRegistry
    {
        private readonly Dictionary<string, IMvxValueConverter> converters = new Dictionary<string, IMvxValueConverter>();

        public void Add(string name, IMvxValueConverter converter)
        {
            var suffix = name.EndsWith("ValueConverter") ? "ValueConverter" : name.EndsWith("Converter") ? "Converter" : string.Empty;
            converters[name.Substring(0, name.Length - suffix.Length)] = converter;
        }

        public IMvxValueConverter Find(string name) => converters.TryGetValue(name, out var converter) ? converter : null;
    }
}
