/*
 * Tests Android-side rules: default settings on a first start, pairing data across restarts and
 * demo sessions, where locations are stored, the troubleshooting page for a processor model, and
 * closing a screen that has a modal over it. StartSettings imitates a new process over a data
 * folder. NewDataPath gives each test its own temporary folder, so one test's files are never seen
 * by another. The last two tests run the app in an AppSession.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Preferences;
using Audiology.General;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Views;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.Core.ViewModels.Settings;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.View.Droid.Repositories;
using Oblalin.SmartApp.View.Droid.Services.Settings;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class PlatformRulesTests
    {
        /// <summary>
        /// Unique folder under the temp path, named from a GUID without dashes.
        /// </summary>
        static string NewDataPath() => Path.Combine(Path.GetTempPath(), "app-test-" + Guid.NewGuid().ToString("N"));

        // A fresh process over the data folder: the preferences held in memory are dropped and read again from the file.
        static SettingsService StartSettings(string dataPath)
        {
            Android.Host.DataPath = null;
            PreferenceManager.GetDefaultSharedPreferences(null);
            AndroidHost.Launcher.Configure(dataPath);
            return new SettingsService(Application.Context);
        }

        [Fact]
        public void FirstStartSwitchesOnDemoModeAndStampsTheManifestVersion()
        {
            var settings = StartSettings(NewDataPath());

            // A fresh folder has no settings, so demo mode and notifications start on, and the
            // repository version and build date are stamped.
            Assert.True(settings.DemoMode);
            Assert.True(settings.NotificationsAreEnabled);
            Assert.Equal("1.0.0.1", settings.RepositoryVersion);
            Assert.Equal(new DateTime(2024, 5, 1), settings.ApplicationBuildDate);
        }

        [Fact]
        public void PairingSurvivesARestartAndADemoSessionLeavesIt()
        {
            var dataPath = NewDataPath();
            var settings = StartSettings(dataPath);
            settings.ApplicationStartCount = 1;
            settings.DemoMode = false;
            settings.SetSerialNumber(Side.Right, "R-1");
            settings.SetSoundProcessorIdentifier(Side.Right, "AA:BB");

            // Restart over the same folder. The right ear's serial number and identifier come
            // back, and the left's stay null.
            settings = StartSettings(dataPath);
            Assert.False(settings.DemoMode);
            Assert.Equal("R-1", settings.GetSerialSerialNumber(Side.Right));
            Assert.Null(settings.GetSerialSerialNumber(Side.Left));
            Assert.Equal("AA:BB", settings.GetSoundProcessorIdentifier(Side.Right));
            Assert.Null(settings.GetSoundProcessorIdentifier(Side.Left));

            // In demo mode the demo serial numbers are read. Left reads DEMO_LEFT, and the right
            // reads back empty after DEMO_RIGHT is written.
            settings.DemoMode = true;
            settings.SetSerialNumber(Side.Right, "DEMO_RIGHT");
            Assert.Equal("DEMO_LEFT", settings.GetSerialSerialNumber(Side.Left));
            Assert.Equal(string.Empty, settings.GetSerialSerialNumber(Side.Right));
            settings.DemoMode = false;
            // Leaving demo mode brings back the stored R-1 untouched.
            Assert.Equal("R-1", settings.GetSerialSerialNumber(Side.Right));
        }

        [Fact]
        public void LocationsAreKeptInTheDataFolderApartFromTheDemoOnes()
        {
            var dataPath = NewDataPath();
            AndroidHost.Launcher.Configure(dataPath);
            // Location.RadiusFixed reads back as a radius of 50.
            var home = new Location("Home", 47.37, 8.54, Location.RadiusFixed) { ProgramId = "P-1" };
            // Written through the non-demo file.
            new LocationRepository("locationRepository.json", "locationDemoRepository.json") { UseDemoRepository = false }.Insert(home);

            var reloaded = new LocationRepository("locationRepository.json", "locationDemoRepository.json");
            // A new repository starts on the demo list, which is empty, and finds the saved
            // location only after switching to the standard list.
            Assert.Empty(reloaded.Locations);
            reloaded.UseDemoRepository = false;
            var location = reloaded.GetById(home.Id);
            Assert.Equal(("Home", 47.37, 8.54, 50.0, "P-1"), (location.Name, location.Latitude, location.Longitude, location.Radius, location.ProgramId));
            // The standard file lies in the configured data folder.
            Assert.True(File.Exists(Path.Combine(dataPath, "locationRepository.json")));
        }

        [Fact]
        public void TroubleshootingShowsTheTranslatedPageOfTheProcessorModel()
        {
            using (var app = new AppSession())
            {
                app.WaitFor<FirstTimePrivacyViewModel>();
                // The content setting names the processor model whose troubleshooting page is
                // built.
                Mvx.IoCProvider.Resolve<ISettingsService>().SetContentSetting("Oblalin 5 SuperPower");

                var html = AppSession.Read(() => new TroubleshootingViewModel().HtmlContent);

                Assert.Contains("<h1>Troubleshooting: Thor</h1>", html);
                // No { left in the page means every placeholder was filled.
                Assert.DoesNotContain("{", html);
            }
        }

        [Fact]
        public async Task ClosingAScreenFirstClosesTheModalShownOverIt()
        {
            using (var app = new AppSession())
            {
                var main = app.ReachDemoMainScreen(true);
                AppSession.Tap(main.ButtonSettingsClick);
                var settings = app.WaitFor<SettingsViewModel>();
                var shown = new List<object>();
                // Records the view model of each activity shown while the close runs.
                Action<Activity> record = activity => shown.Add((activity as IMvxView)?.ViewModel);
                Android.Host.ActivityShown += record;
                try
                {
                    // Closes the main screen while settings sits over it. WaitAsync throws after 5
                    // seconds if the close has not finished.
                    Assert.True(await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(main).WaitAsync(TimeSpan.FromSeconds(5)));
                }
                finally
                {
                    // Removed in finally, so a failed close leaves no handler on the host.
                    Android.Host.ActivityShown -= record;
                }

                // Main is shown again on the way, so settings over it was closed first.
                Assert.Contains(main, shown);
                // Afterwards no activity of either screen is left.
                Assert.DoesNotContain(Android.Host.Activities, a => (a as IMvxView)?.ViewModel == main || (a as IMvxView)?.ViewModel == settings);
            }
        }
    }
}
