/*
 * MvvmCross JSON text provider builder based on the app's localization namespace and folder
 * constants, registering one resource named Common that is read from a file also named Common.
 */
namespace Oblalin.SmartApp.Core.Services.Text
{
    using System.Collections.Generic;
    using MvvmCross.Plugin.JsonLocalization;

    public class TextProviderBuilder : MvxTextProviderBuilder
    {
        public TextProviderBuilder()
           : base(Constants.LocalizationGeneralNamespace, Constants.LocalizationRootFolder)
        {
        }

        protected override IDictionary<string, string> ResourceFiles
        {
            // Builds a new dictionary on each read.
            get
            {
                return new Dictionary<string, string>
                {
                    { "Common", "Common" }
                };
            }
        }
    }
}
