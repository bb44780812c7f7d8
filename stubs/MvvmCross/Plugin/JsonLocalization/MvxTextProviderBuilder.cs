// Stand-in for MvvmCross's MvxTextProviderBuilder: reads <root>/[<folder>/]<file>.json for each resource file through the registered resource loader; missing files are skipped.
using System;
using System.Collections.Generic;
using MvvmCross.Plugin.ResourceLoader;

namespace MvvmCross.Plugin.JsonLocalization
{
    public abstract class MvxTextProviderBuilder : IMvxTextProviderBuilder
    {
        private readonly string generalNamespaceKey;
        private readonly string rootFolderForResources;

        protected MvxTextProviderBuilder(string generalNamespaceKey, string rootFolderForResources)
        {
            this.generalNamespaceKey = generalNamespaceKey;
            this.rootFolderForResources = rootFolderForResources;
            LoadResources(string.Empty);
        }

        public MvxJsonDictionaryTextProvider TextProvider { get; } = new MvxJsonDictionaryTextProvider();

        protected abstract IDictionary<string, string> ResourceFiles { get; }

        public void LoadResources(string whichLocalizationFolder)
        {
            var loader = Mvx.IoCProvider.Resolve<IMvxResourceLoader>();
            var folder = string.IsNullOrEmpty(whichLocalizationFolder) ? rootFolderForResources : rootFolderForResources + "/" + whichLocalizationFolder;
            foreach (var file in ResourceFiles)
            {
                var path = folder + "/" + file.Value + ".json";
                try
                {
                    if (loader.ResourceExists(path))
                    {
                        TextProvider.LoadJsonFromText(generalNamespaceKey, file.Key, loader.GetTextResource(path));
                    }
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine("Texts in " + path + " could not be loaded: " + exception);
                }
            }
        }
    }
}
