using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Android.Views;
using Oblalin.SmartApp.Core;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.ContentHandler;
using Oblalin.SmartApp.Core.Services.DataLog;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Notifications;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Push;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.Services.Tutorials;
using Oblalin.SmartApp.View.Droid.Converters;
using Oblalin.SmartApp.View.Droid.Repositories;
using Oblalin.SmartApp.View.Droid.Services;
using Oblalin.SmartApp.View.Droid.Services.ContentHandler;
using Oblalin.SmartApp.View.Droid.Services.Settings;
using AlveTro.ISoundProcessors;
using AlveTro.SoundProcessors;
using AlveTro.SoundProcessors.Android;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Plugin.JsonLocalization;
using MvvmCross.Plugin.Messenger;
using PushProvider;

namespace Oblalin.SmartApp.View.Droid
{
    /// <summary>
    /// Class that contains all the logic needed to initialize a mvvmcross app.
    /// </summary>
    public class Setup : MvxAndroidSetup<Core.App>
    {
        /// <summary>
        /// Gets a value indicating whether the app has been initialized.
        /// </summary>
        public static bool SetupFinishedInitialization { get; private set; }

        /// <summary>
        /// Add namespace abbreviations, which can be used as a short version to include namespaces in axml files.
        /// </summary>
        protected override IDictionary<string, string> ViewNamespaceAbbreviations
        {
            get
            {
                // The base dictionary is extended in place, so the framework's own abbreviations
                // stay available alongside "custom".
                IDictionary<string, string> result = base.ViewNamespaceAbbreviations;
                result["custom"] = "Oblalin.SmartApp.View.Droid.Controls";
                return result;
            }
        }

        #region MvvmCross initialization

        /// <summary>
        /// Add all the different converter holders that exists in this project.
        /// </summary>
        protected override IEnumerable<Type> ValueConverterHolders
        {
            get
            {
                // Appending keeps the framework's default converter holders; ToList fixes the
                // sequence so it is enumerated once.
                return base.ValueConverterHolders.Concat(new[] { typeof(ConverterContainer) }).ToList();
            }
        }

        /// <summary>
        /// Initialize everything that might be required by the first frame, it may not yet have initialized other
        /// plugins.
        /// </summary>
        protected override void InitializeFirstChance()
        {
            // These singletons are registered before the base call so that anything the first
            // frame resolves can already find them.
            Mvx.IoCProvider.RegisterSingleton<IProgramRepository>(new ProgramRepository("programRepository.json", "programDemoRepository.json", "phoneStreamingProgramsRepository.json"));
            Mvx.IoCProvider.RegisterSingleton<ILocationRepository>(new LocationRepository("locationRepository.json", "locationDemoRepository.json"));
            Mvx.IoCProvider.RegisterSingleton<IDataLogRepository>(new DataLogRepository("dataLogRepository.json"));
            Mvx.IoCProvider.RegisterSingleton<ISettingsService>(new SettingsService(ApplicationContext));
            // "Unknown" is passed as given to the detector; its meaning is decided there.
            Mvx.IoCProvider.RegisterSingleton<ISoundProcessorDetector>(new SoundProcessorDetector(new BluetoothLeAdapter(), "Unknown"));
            Mvx.IoCProvider.RegisterSingleton<ISoundProcessorFactory>(new SoundProcessorFactory());
            Mvx.IoCProvider.RegisterSingleton<INotificationHelper>(new AndroidNotificationHelper());
            // The base call comes last so the framework's first-chance work runs after the app
            // registrations above.
            base.InitializeFirstChance();
        }

        /// <summary>
        /// Create the view presented and passes on the assemblies that contain the views and view models.
        /// </summary>
        /// <returns>The view presented.</returns>
        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new Presenter(this.AndroidViewAssemblies);
        }

        /// <summary>
        /// Initializes everything that depends on other plugins being initialized.
        /// </summary>
        protected override void InitializeLastChance()
        {
            // The same connection service instance is registered and later handed to the location
            // manager, so both share one object.
            var connectionService = new ConnectionService();
            Mvx.IoCProvider.RegisterSingleton<IConnectionService>(connectionService);
            Mvx.IoCProvider.RegisterSingleton<IConnectionDevice>(new ConnectionDevice(string.Empty));

            // Initializing the location manager must be done on the main thread.
            var locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();
            var settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            // Both repositories are resolved here, before the dispatch, so the closure only
            // captures ready instances. ILocationManager is registered only when the main-thread
            // work runs, so a resolve before then can fail.
            Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() =>
            {
                Mvx.IoCProvider.RegisterSingleton<ILocationManager>(
                    new LocationManager(ApplicationContext, locationRepository, settingsService, connectionService));
            }, true);

            Mvx.IoCProvider.RegisterSingleton<IDataLogService>(new DataLogService());

            IMvxTextProviderBuilder jsonTextProvider = Mvx.IoCProvider.Resolve<IMvxTextProviderBuilder>();

            // The resource dictionary must be in a correct language/country dependent text key.
            // We are using a preload of all resources in the application so any resource can be dynamically binded
            // eg. when using the SoundProcessorName value converter.

            // Language is loaded separately to not need to add every country to the main (no country code) resource dictionary.
            string language = ApplicationContext.Resources.Configuration.Locale.Language;
            // The language-only dictionary is loaded first so the language-country one can add
            // country-specific entries on top of it.
            jsonTextProvider.LoadResources(language);

            // Country is loaded for country specific resources.
            string country = ApplicationContext.Resources.Configuration.Locale.Country;

            // For a locale of language "de" and country "AT" this gives "de-AT"; with an empty
            // country it gives "de-".
            string languageCountry = string.Format("{0}-{1}", language, country);
            jsonTextProvider.LoadResources(languageCountry);

            Mvx.IoCProvider.RegisterSingleton<INotificationRepository>(
                new NotificationRepository(ApplicationContext.Assets));

            Mvx.IoCProvider.RegisterSingleton<ITutorialRepository>(
                    new TutorialRepository(ApplicationContext.Assets));

            Mvx.IoCProvider.RegisterSingleton<IHtmlContentHandler>(
                new HtmlContentHandler(ApplicationContext.Assets));

            Mvx.IoCProvider.RegisterSingleton<ITrackingService>(
                    new TrackingService());

            Mvx.IoCProvider.RegisterSingleton<IPushService>(
                    new PushService(settingsService, new PushProviderClient()));

            // BaseActivity checks this flag in OnCreate and restarts the app while it is false, so
            // it must be set only after every registration above.
            SetupFinishedInitialization = true;
            base.InitializeLastChance();
        }
        #endregion
    }
}
