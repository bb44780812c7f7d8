/*
 * Drives the app's Android views through whole user paths in an AppSession, tapping view-model
 * commands and waiting for the next view model. The paths cover first-start privacy choices, demo
 * mode pairing, the listing of found units, failed pairing and the main screen's notification bar.
 * Services are swapped in the MvvmCross IoC container before the step that needs them. Proxies
 * made with Fake let a test read the app's calls from Calls and raise the app's own event
 * handlers, which Fake keeps in Values under the event's name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using AlveTro.ISoundProcessors;
using AlveTro.SoundProcessors;
using Android.App;
using Android.Widget;
using Audiology.General;
using MvvmCross;
using MvvmCross.Plugin.WebBrowser;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.Core.ViewModels.Programs.Selection;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.View.Droid;
using Oblalin.SmartApp.View.Droid.Controls;
using Oblalin.SmartApp.View.Droid.Views.Start;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class ConnectionJobsTests
    {
        [Fact]
        public void ThePrivacyChoiceIsStoredAndTheFirstStartLinksOpenInTheBrowser()
        {
            using (var app = new AppSession())
            {
                var browser = Fake.Of<IMvxWebBrowserTask>();
                // Registered before the first link tap, so every opened link is logged in the
                // proxy's Calls.
                Mvx.IoCProvider.RegisterSingleton(browser);
                var privacy = app.WaitFor<FirstTimePrivacyViewModel>();
                // The agree handler is called on the top activity with a null argument instead of
                // a tap on its view.
                Android.Host.Send(() => ((FirstTimePrivacyView)Android.Host.TopActivity).HandleUserAgreedToSendDiagnosticsAndUsage(null));
                AppSession.Tap(privacy.PrivacyButtonTapCommand, privacy.PrivacyLink);
                AppSession.Tap(privacy.GoToNextViewCommand);
                var service = app.WaitFor<FirstTimeCustomerServiceViewModel>();
                AppSession.Tap(service.CustomerServiceTapCommand, service.CustomerServiceLinkIos);
                AppSession.Tap(service.GoToNextViewCommand);
                var family = app.WaitFor<FirstTimeJoinCallanoFamilyViewModel>();
                AppSession.Tap(family.LearnMoreTapCommand, family.CallanoFamilyLinkIos);

                var settings = Mvx.IoCProvider.Resolve<ISettingsService>();
                Assert.True(settings.GoogleAnalyticsAreEnabled && settings.UserHasSelectedShareInformation && settings.UserReviewedCustomerService);
                Assert.False(Mvx.IoCProvider.Resolve<ITrackingService>().DisableTracking);
                // Each logged call reads like ShowWebPage(link); cutting the prefix and the
                // closing parenthesis leaves the link, and the order must match the three taps.
                Assert.Equal(new[] { "https://www.example.com/privacy", "https://www.example.com/customer-service", "https://www.example.com/callano-family" },
                    ((Fake)(object)browser).Calls.Select(c => c.Substring("ShowWebPage(".Length).TrimEnd(')')));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DemoModeListsTheDemoUnitsAndConnectsThePairedOnesOnTheMainScreen(bool bothEars)
        {
            using (var app = new AppSession())
            {
                AppSession.Tap(app.PassFirstStart().DemoModeCommand);
                var detect = app.WaitFor<DetectViewModel>();
                // The demo pair comes in as one row with both ears, the single unit as a row of its own.
                AppSession.Until(() => detect.DetectedRows.Count(r => r.HasRightSp && r.HasLeftSp) == 1 && detect.DetectedRows.Count(r => !r.HasLeftSp) == 1, 30);
                // With bothEars true the row with a left unit, the pair, is chosen; with false the
                // first row without one, the single unit.
                Android.Host.Send(() => detect.SelectedRow = detect.DetectedRows.First(r => r.HasLeftSp == bothEars));
                AppSession.Tap(detect.PairCommand);

                app.WaitFor<PagingViewModel>(40);
                var assist = app.Page<AssistViewModel>();
                Assert.True(assist.ShowLeftSide);
                Assert.Equal(bothEars, assist.ShowRightSide);
                Assert.Equal("assist_connection_on@2x.png", assist.ConnectionStatusLeftImage);
                Assert.Equal(bothEars, Mvx.IoCProvider.Resolve<ISettingsService>().DemoModeIsBilateral);
                Assert.Equal(4, app.Page<ProgramSelectionViewModel>().ProgramsLeft.Count);
                var devices = Mvx.IoCProvider.Resolve<IConnectionService>().Devices;
                // The left device is available in both cases, the right one only for the pair.
                Assert.True(devices[Side.Left].Available && devices[Side.Right].Available == bothEars);
            }
        }

        [Fact]
        public void AFoundUnitIsListedOnceFreeAndTakesTheSelectionAlongWhenItLeavesPairingMode()
        {
            using (var app = new AppSession())
            {
                var found = new ObservableCollection<IUnpairedPeripheral>();
                var modes = app.PassFirstStart();
                // Registered after the first start but before the detect command, so the detect
                // screen reads its units from found; every other member of the detector answers
                // with defaults.
                Mvx.IoCProvider.RegisterSingleton(Fake.Of<ISoundProcessorDetector>(("DetectedUpairedPeripherals", found)));
                AppSession.Tap(modes.DetectDevicesCommand);
                var detect = app.WaitFor<DetectViewModel>();
                // One unit is still held by the reading of its details, the other is free at once.
                var held = Unit("address 1", State.Connected);
                found.Add(held);
                // Waits until the app has subscribed to ConnectedChanged, so the handler raised
                // later exists.
                AppSession.Until(() => ((Fake)(object)held).Values.ContainsKey("ConnectedChanged"));
                found.Add(Unit("address 2", State.Disconnected));
                // Only the free unit is listed while the other is still held.
                AppSession.Until(() => detect.DetectedRows.Count == 1);

                // State changes before the event is raised, so a handler that reads it sees the
                // unit free.
                Fake.Set(held, "State", State.Disconnected);
                ((EventHandler)((Fake)(object)held).Values["ConnectedChanged"])(held, EventArgs.Empty);
                var heldRow = AppSession.Until(() => detect.DetectedRows.FirstOrDefault(r => r.RightDetectedItemWrapper.UnpairedPeripheral == held), 10);
                Android.Host.Send(() => detect.SelectedRow = heldRow);
                ((EventHandler)((Fake)(object)held).Values["PairingModeTimeElapsed"])(held, EventArgs.Empty);
                AppSession.Until(() => detect.DetectedRows.Count == 1);
                Assert.False(detect.CanPair);
            }
        }

        /// <summary>
        /// Builds a right-side unit whose detect details reuse the address in several slots and
        /// carry a peripheral that answers every call with defaults; rows therefore show it in the
        /// right wrapper.
        /// </summary>
        static IUnpairedPeripheral Unit(string address, State state) =>
            Fake.Of<IUnpairedPeripheral>(("Address", address), ("State", state), ("GetDetectInformation", new DetectInformation(AlveTro.ISoundProcessors.Constants.CALLANO,
                AlveTro.ISoundProcessors.Constants.JOE_SOUNDPROCESSOR_MODEL, address, "1.0", "2.0", Side.Right, address, "", "name", false, NullPeripheral.Create(), address)));

        [Fact]
        public void WithoutAProcessorPairingFailsAndConnectingOpensTheGuidedConnect()
        {
            using (var app = new AppSession())
            {
                AppSession.Tap(app.PassFirstStart().DetectDevicesCommand);
                app.WaitFor<DetectViewModel>();
                // No detector is registered here, so the search is expected to end with nothing
                // found and the failed screen.
                var failed = app.WaitFor<PairingFailedViewModel>(60);
                Assert.Equal("pairing_screen_no_sp_found.png", failed.ImageFilePath);
                Assert.StartsWith("No sound processors were found", failed.DescriptionText);

                AppSession.Tap(failed.RedoPairingCommand);
                // Redoing the pairing returns to the mode choice, where connecting goes to the
                // guided connect with demo mode still off.
                AppSession.Tap(app.WaitFor<SelectConnectionModeViewModel>().ConnectDeviceCommand);
                var guided = app.WaitFor<GuidedConnectViewModel>();
                Assert.False(Mvx.IoCProvider.Resolve<ISettingsService>().DemoMode);
                AppSession.Until(() => guided.StatusLabelText == "Searching for sound processors..." && guided.IsBluetoothOn);
            }
        }

        [Fact]
        public void APairedProcessorOutOfRangeLeadsFromTheMainScreenBarToTheGuidedConnect()
        {
            using (var app = new AppSession())
            {
                app.PassFirstStart();
                // As an earlier real pairing left the phone: a left processor known, the app started before.
                var settings = Mvx.IoCProvider.Resolve<ISettingsService>();
                settings.DemoMode = false;
                settings.ApplicationStartCount = 1;
                settings.SetSoundProcessorIdentifier(Side.Left, "00:11:22:33:44:55");
                // The next start of the app runs the start screen's command again.
                AppSession.Tap(new StartViewModel().GoToNextViewCommand);

                var main = app.WaitFor<PagingViewModel>();
                var bar = ((Activity)Android.Host.TopActivity).FindViewById<NotificationBarControl>(Resource.Id.notification_bar);
                var barText = bar.FindViewById<TextView>(Resource.Id.AlertBarText);
                // The bar first shows the searching text, in the view model and in the shown
                // TextView alike.
                AppSession.Until(() => main.BarConnectText == main.ConnectStatusSearchingText && barText.Text == main.ConnectStatusSearchingText);
                AppSession.Until(() => barText.Text == "No sound processors found. Tap here for help.", 40);

                // The click runs through the Android view, so the bar's own click handling is what
                // leads to the guided connect.
                Android.Host.Send(() => bar.FindViewById<Android.Views.View>(Resource.Id.AlertBar).PerformClick());
                var guided = app.WaitFor<GuidedConnectViewModel>();
                // The stored left address has no processor in range, so it stays unconnected.
                Assert.False(guided.IsLeftSoundProcessorConnected);
            }
        }
    }
}
