// Stand-in for MvvmCross's MvxJsonDictionaryTextProvider: texts from flat JSON objects; a missing name gives the name back.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using MvvmCross.Localization;

namespace MvvmCross.Plugin.JsonLocalization
{
    public class MvxJsonDictionaryTextProvider : IMvxTextProvider
    {
        private readonly ConcurrentDictionary<(string, string, string), string> texts = new ConcurrentDictionary<(string, string, string), string>();

        public void LoadJsonFromText(string namespaceKey, string typeKey, string json)
        {
            foreach (var entry in JsonSerializer.Deserialize<Dictionary<string, string>>(json))
            {
                texts[(namespaceKey, typeKey, entry.Key)] = entry.Value;
            }
        }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            return texts.TryGetValue((namespaceKey, typeKey, name), out var text) ? text : name;
        }
    }
}
