/*
 * Builds the regulatory texts for the settings screen from values held by the settings service: a
 * reference line with article number and version, a UDI block and a manufacturer block. The last
 * two stay empty until the service reports a build date. All version text comes from one private
 * formatter that folds the build number into the version string.
 */
using System;
using System.Globalization;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Settings
{
    public class RegulatoryViewModel : ViewModelBase
    {
        private IMvxNavigationService navigationService;
        private ISettingsService settingsService;

        public RegulatoryViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            ScreenName = TrackScreens.Regulatory;
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
        }

        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(
                    async () =>
                    {
                        await navigationService.Close(this);
                    });
            }
        }

        public string RefText => $"{settingsService.ApplicationArticleNumber} Oblalin 5 Smart App\nVersion: {GetFormattedApplicationVersion()}";

        public string RefUdiText
        {
            get
            {
                string formatted = "";
                // Without a build date there is no production date to print, so the whole UDI
                // block is an empty string rather than a partly filled one.
                if (settingsService.ApplicationBuildDate != null) {
                    var udi_date = ((DateTime)(settingsService.ApplicationBuildDate)).ToString("yyMMdd",CultureInfo.InvariantCulture);
                    // Each line pairs a GS1 application identifier in brackets with its value: the
                    // device identifier, the build date as yyMMdd, then the formatted version.
                    formatted = $"UDI:\n(01){settingsService.ApplicationUDINumber}\n(11){udi_date}\n(8012){GetFormattedApplicationVersion()}";
                }
                return formatted;
            }
        }

        public string ManufacturerText
        {
            get
            {
                string formatted = "";
                if (settingsService.ApplicationBuildDate != null) {
                    var article_date = ((DateTime)(settingsService.ApplicationBuildDate)).ToString("yyyy-MM-dd",CultureInfo.InvariantCulture);
                    formatted = $"Example Medical AB\nExample Road 1\n123 45 Exampleville, Exampleland\n{article_date}";
                }
                return formatted;
            }
        }

        private string GetFormattedApplicationVersion()
        {
            string formattedVersion = "Unknown";
            string[] components = settingsService.ApplicationVersion.Split('.');
            if (components.Length == 3) {
                formattedVersion = $"{components[0]}.{components[1]}.{settingsService.ApplicationBuildNumber}.{components[2]}";
            }
            return formattedVersion;
        }
    }
}
