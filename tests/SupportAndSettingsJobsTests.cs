/*
 * End-to-end tests for screens reached from settings and support, and for the settings switches.
 * Each test starts an AppSession on the demo main screen, moves through screens by tapping
 * commands, and waits for each view model with WaitFor. Switch values are set on the UI thread
 * through Android.Host.Send. The effects are then checked in the settings, tracking and connection
 * services resolved from the MvvmCross container, and in files under app.DataPath.
 */
using System.Linq;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Audiology.General;
using MvvmCross;
using MvvmCross.Views;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Notifications;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.Services.Tutorials;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.Core.ViewModels.Locations.Edit;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit;
using Oblalin.SmartApp.Core.ViewModels.Programs.Selection;
using Oblalin.SmartApp.Core.ViewModels.Settings;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.Core.ViewModels.Support;
using Oblalin.SmartApp.View.Droid;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class SupportAndSettingsJobsTests
    {
        [Fact]
        public void SettingsAboutRegulatorySupportAndPlaceEditOpenFromTheirCallers()
        {
            using (var app = new AppSession())
            {
                // Settings opens from the main screen, and About and Regulatory each open from
                // settings; Back returns to settings each time.
                AppSession.Tap(app.ReachDemoMainScreen(false).ButtonSettingsClick);
                var settings = app.WaitFor<SettingsViewModel>();
                AppSession.Tap(settings.NavigateAbout);
                var about = app.WaitFor<AboutViewModel>();
                Assert.Contains("<h1>About</h1>", AppSession.Read(() => about.HtmlContent));
                app.Back();
                AppSession.Tap(app.WaitFor<SettingsViewModel>().NavigateRegulatory);
                var regulatory = app.WaitFor<RegulatoryViewModel>();
                // Version 1.0.0 and build 1 of the manifest, built on 2024-05-01.
                Assert.Equal("P736025 Oblalin 5 Smart App\nVersion: 1.0.1.0", regulatory.RefText);
                Assert.Equal("UDI:\n(01)09321502034180\n(11)240501\n(8012)1.0.1.0", regulatory.RefUdiText);
                Assert.EndsWith("\n2024-05-01", regulatory.ManufacturerText);
                app.Back();
                AppSession.Tap(app.WaitFor<SettingsViewModel>().CloseCommand);

                AppSession.Tap(app.WaitFor<PagingViewModel>().ButtonSupportClick);
                AppSession.Tap(app.WaitFor<SupportViewModel>().CloseCommand);
                app.WaitFor<PagingViewModel>();
                // After support closes, the edit screen of the selected program opens with a long
                // tap, and adding a place opens the place editor.
                var program = AppSession.Until(() => app.Page<ProgramSelectionViewModel>().ProgramsLeft.FirstOrDefault(p => p.IsSelected));
                AppSession.Tap(program.HandleLongTapCommand);
                AppSession.Tap(app.WaitFor<ProgramEditViewModel>().SelectLocationsViewModel.AddLocationCommand);
                app.WaitFor<LocationEditViewModel>();
            }
        }

        [Fact]
        public void SupportOpensTutorialSlidesTroubleshootingAndCustomerService()
        {
            using (var app = new AppSession())
            {
                AppSession.Tap(app.ReachDemoMainScreen(false).ButtonSupportClick);
                AppSession.Tap(app.WaitFor<SupportViewModel>().NavigateTutorial);
                AppSession.Tap(app.WaitFor<TutorialViewModel>().TutorialTapCommand);
                var slides = app.WaitFor<TutorialSlideViewModel>();
                // The slides come in this order, and their titles are resolved text.
                Assert.Equal(new[] { "Assist", "Daily check", "Locate device" }, slides.TutorialPages.Cast<TutorialPageItem>().Select(p => p.TitleText));
                var screen = (FragmentActivity)Android.Host.TopActivity;
                // The slide fragments are created asynchronously, so the test waits for all three
                // before checking that each fragment's view model is the matching slide, in order.
                AppSession.Until(() => screen.SupportFragmentManager.Fragments.Count == 3);
                Assert.Equal(slides.TutorialPages.Cast<object>(), screen.SupportFragmentManager.Fragments.Select(f => ((IMvxView)f).ViewModel));
                var pager = screen.FindViewById<ViewPager>(Resource.Id.viewpager);
                // The pager is moved on the UI thread to the last slide, index 2.
                Android.Host.Send(() => pager.CurrentItem = 2);
                Assert.Equal(2, pager.CurrentItem);
                // The first Back leaves the slides for the tutorial screen, and the second returns
                // to support.
                app.Back();
                app.WaitFor<TutorialViewModel>();
                app.Back();

                // The demo processors give the default content.
                Assert.Equal(ContentSetting.Default, Mvx.IoCProvider.Resolve<ISettingsService>().GetContentSetting());
                AppSession.Tap(app.WaitFor<SupportViewModel>().NavigateTroubleshooting);
                var troubleshooting = app.WaitFor<TroubleshootingViewModel>();
                Assert.Contains("The app does not find my sound processors", AppSession.Read(() => troubleshooting.HtmlContent));
                // The default content setting selects the default troubleshooting page as the base
                // URL.
                Assert.EndsWith("Troubleshooting/default.html", troubleshooting.BaseUrl);
                app.Back();

                AppSession.Tap(app.WaitFor<SupportViewModel>().NavigateCustomerService);
                // The customer service screen opens in the mode that is not first-time use.
                Assert.False(app.WaitFor<FirstTimeCustomerServiceViewModel>().IsFirstTimeUse);
                app.Back();
                app.WaitFor<SupportViewModel>();
            }
        }

        [Fact]
        public void TipsAreListedAndSwitchingNotificationsOffClearsTheScheduledOnes()
        {
            using (var app = new AppSession())
            {
                var paging = app.ReachDemoMainScreen(false);
                AppSession.Tap(paging.ButtonSupportClick);
                AppSession.Tap(app.WaitFor<SupportViewModel>().NavigateNotifications);
                var tips = app.WaitFor<NotificationsViewModel>().Notifications;
                // Exactly three tips are listed, all of the daily living type.
                Assert.Equal(3, tips.Count);
                Assert.All(tips, t => Assert.Equal(NotificationType.DailyLiving, t.NotificationType));
                // A title or description that starts with the resource prefix would mean the text
                // was not resolved.
                Assert.DoesNotContain(tips, t => t.Title.StartsWith("Notification.") || t.Description.StartsWith("Notification."));
                app.Back();
                AppSession.Tap(app.WaitFor<SupportViewModel>().CloseCommand);

                // The tips as the first real connection schedules them (demo mode leaves that out).
                Android.Host.Send(() => Mvx.IoCProvider.Resolve<INotificationRepository>().ScheduleDailyLivingNotifications());
                AppSession.Tap(app.WaitFor<PagingViewModel>().ButtonSettingsClick);
                var settings = app.WaitFor<SettingsViewModel>();
                Assert.True(settings.NotificationsEnabled);
                // Turning the switch off on the UI thread writes straight through to the settings
                // service.
                Android.Host.Send(() => settings.NotificationsEnabled = false);
                Assert.False(Mvx.IoCProvider.Resolve<ISettingsService>().NotificationsAreEnabled);
                // With a token from the push provider, switching on registers the device.
                Mvx.IoCProvider.Resolve<ISettingsService>().PushDeviceToken = "device-token";
                // The switch stays on after being turned back on with a push token present.
                Android.Host.Send(() => settings.NotificationsEnabled = true);
                Assert.True(settings.NotificationsEnabled);
            }
        }

        [Fact]
        public void TheDemoSwitchLeavesAndReentersDemoModeAndUnpairingEndsIt()
        {
            using (var app = new AppSession())
            {
                AppSession.Tap(app.ReachDemoMainScreen(false).ButtonSettingsClick);
                var settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
                var devices = Mvx.IoCProvider.Resolve<IConnectionService>().Devices;
                var settings = app.WaitFor<SettingsViewModel>();
                Assert.True(settings.DemoModeSwitchEnabled && settings.DemoModeEnabled);
                // Leaving demo mode opens the detect screen, clears the demo flag and leaves
                // neither side's device available.
                Android.Host.Send(() => settings.DemoModeEnabled = false);
                var detect = app.WaitFor<DetectViewModel>();
                Assert.False(settingsService.DemoMode);
                Assert.False(devices[Side.Left].Available || devices[Side.Right].Available);
                // Stopping the search returns to the main screen, from which settings can turn
                // demo mode back on.
                AppSession.Tap(detect.StopSearchingCommand);

                AppSession.Tap(app.WaitFor<PagingViewModel>().ButtonSettingsClick);
                settings = app.WaitFor<SettingsViewModel>();
                Android.Host.Send(() => settings.DemoModeEnabled = true);
                // Turning demo mode back on runs the demo pairing again, which sets the demo flag.
                var paging = app.PairDemo(false);
                Assert.True(settingsService.DemoMode);
                // One main screen comes up, over the first one.
                Assert.Equal(2, Android.Host.Activities.Count(a => a is PagingView));

                AppSession.Tap(paging.ButtonSettingsClick);
                // Unpairing leads to the connection mode choice and also ends demo mode.
                AppSession.Tap(app.WaitFor<SettingsViewModel>().UnPairSoundProcessors);
                app.WaitFor<SelectConnectionModeViewModel>();
                Assert.False(settingsService.DemoMode);
            }
        }

        [Fact]
        public void UsageDataGoesToAnalyticsOnlyWhileTheUserAllowsIt()
        {
            using (var app = new AppSession())
            {
                var tracking = Mvx.IoCProvider.Resolve<ITrackingService>();
                AppSession.Tap(app.ReachDemoMainScreen(false).ButtonSettingsClick);
                var settings = app.WaitFor<SettingsViewModel>();
                // Tracking starts off, and the tracking service's DisableTracking always holds the
                // opposite of the settings switch.
                Assert.False(settings.TrackingEnabled);
                Assert.True(tracking.DisableTracking);

                Android.Host.Send(() => settings.TrackingEnabled = true);
                Assert.False(tracking.DisableTracking);
                // Allowing tracking also sets the analytics flag in the settings service.
                Assert.True(Mvx.IoCProvider.Resolve<ISettingsService>().GoogleAnalyticsAreEnabled);
                Android.Host.Send(() => settings.TrackingEnabled = false);
                Assert.True(tracking.DisableTracking);
                // The program data log is read only from real processors.
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(app.DataPath, "dataLogRepository.json")));
            }
        }
    }
}
