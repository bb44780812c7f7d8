using System;
using System.IO;
using Android.Content.Res;
using Oblalin.SmartApp.Core.Services.ContentHandler;
using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.View.Droid.Services.ContentHandler
{
    /// <summary>
    /// Loads bundled HTML pages from the APK assets.
    /// </summary>
    public class HtmlContentHandler : HtmlContentHandlerBase
    {
        private const string ANDROID_ASSETS_PREFIX = "file:///android_asset/";
        private readonly AssetManager assetManager; 

        public HtmlContentHandler(AssetManager assetManager)
        {
            this.assetManager = assetManager;
        }

        public override string BaseUrlFor(HtmlContentType type)
        {
            // This always uses Default. For Troubleshooting the base URL can therefore
            // point to a different file than the one Load reads for another device type.
            return new Uri(ANDROID_ASSETS_PREFIX + FilePathFor(type, ContentSetting.Default)).ToString();
        }

        public override string Load(HtmlContentType type, ContentSetting deviceType)
        {
            // AssetManager.Open throws if the asset path does not exist.
            using (var stream = assetManager.Open(FilePathFor(type, deviceType)))
            using (var streamReader = new StreamReader(stream))
                return streamReader.ReadToEnd();
        }

        private string FilePathFor(HtmlContentType type, ContentSetting deviceType)
        {

            var assetPath = "";

            switch (type)
            {
                case HtmlContentType.TermsOfUse:
                    assetPath = "Content/Html/Information/terms_of_use_en-gb.html";
                    break;                    
                case HtmlContentType.Troubleshooting:
                    // The file name is the lower-cased enum name, for example Averell
                    // becomes "averell.html". Renaming an enum member needs a matching
                    // asset rename.
                    assetPath = $"Content/Html/Troubleshooting/{deviceType.ToString().ToLowerInvariant()}.html";
                    break;
                case HtmlContentType.About:
                    assetPath = "Content/Html/Information/about_en-gb.html";
                    break;
                case HtmlContentType.Privacy:
                    assetPath = "Content/Html/Information/privacy_en-gb.html";
                    break;
                case HtmlContentType.WhatsNew:
                    assetPath = "Content/Html/Information/whats_new_en-gb.html";
                    break;
            }
            // An unmatched type returns an empty path.
            return assetPath;
        }
    }
}
