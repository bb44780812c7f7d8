/*
 * Drives the running app through the Assist screens in demo mode and checks each screen against
 * the demo sound processors. Every test opens an AppSession and reaches the demo main screen with
 * one or both ears through ReachDemoAssist. It then taps view-model commands with AppSession.Tap
 * and polls with AppSession.Until until the view models and processors reach the expected state.
 * Processors are looked up from the IConnectionService resolved through Mvx.IoCProvider at each
 * call. Touches on Android views go through Android.Host.Send, and Drag wraps a slider change in
 * the slider's touch-down and touch-up commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlveTro.ISoundProcessors;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Audiology.General;
using MvvmCross;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.Core.ViewModels.Assist.VisualIndications;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.Core.ViewModels.Volume;
using Oblalin.SmartApp.View.Droid;
using Oblalin.SmartApp.View.Droid.Controls;
using Oblalin.SmartApp.View.Droid.Views;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class AssistJobsTests
    {
        /// <summary>
        /// bothEars is passed on to ReachDemoMainScreen. The Locate test passes false and then
        /// expects only the left ear's signal to vary.
        /// </summary>
        static AssistViewModel ReachDemoAssist(AppSession app, bool bothEars)
        {
            app.ReachDemoMainScreen(bothEars);
            return app.Page<AssistViewModel>();
        }

        [Fact]
        public void VolumeSlidersLinkAndMuteChangeTheDemoProcessors()
        {
            // The using block disposes the session when the test ends, whether it passes or fails.
            using (var app = new AppSession())
            {
                ReachDemoAssist(app, true);
                var volume = app.Page<VolumeViewModel>();
                // Polls through Until for the root view of the volume fragment in the top
                // activity. Single requires exactly one VolumeFragment to be present.
                var page = AppSession.Until(() => ((FragmentActivity)Android.Host.TopActivity).SupportFragmentManager.Fragments.OfType<VolumeFragment>().Single().View);
                var leftSlider = page.FindViewById<VerticalSliderControl>(Resource.Id.SliderLeft);
                // Demo processors of each ear, read back below to see what the sliders sent.
                var left = Processor(Side.Left);
                var right = Processor(Side.Right);

                // Sets the left microphone slider to 11, and the next line sets the left stream
                // slider to 4.
                Drag(leftSlider, 11);
                Drag(page.FindViewById<VerticalSliderControl>(Resource.Id.StreamSliderLeft), 4);
                // Each slider step reaches the processor multiplied by 19. The left slider's 11
                // gives 209 and its stream slider's 4 gives 76, while the untouched right
                // microphone stays at 9 * 19 = 171.
                AppSession.Until(() => left.MicrophoneVolumeLevel == 11 * 19 && left.StreamVolumeLevel == 4 * 19 && right.MicrophoneVolumeLevel == 9 * 19);

                // Linked, the left ear keeps its gap of 2 above the right one.
                AppSession.Tap(volume.ToggleLinkStereo);
                // While linked, only the right slider is moved, to 6.
                Drag(page.FindViewById<VerticalSliderControl>(Resource.Id.SliderRight), 6);
                // Right ends at 6 * 19 = 114, left at 8 * 19 = 152, and the left slider's
                // displayed value follows to 8.
                AppSession.Until(() => right.MicrophoneVolumeLevel == 6 * 19 && left.MicrophoneVolumeLevel == 8 * 19 && leftSlider.DisplayValue == 8);

                // Mutes through the left slider's model while the ears are still linked.
                AppSession.Tap(volume.SliderLeftMicrophoneModel.MuteToggle);
                // Both processors and the right slider's model become muted, and the page stays
                // enabled.
                AppSession.Until(() => left.MicrophoneMuted && right.MicrophoneMuted && volume.SliderRightMicrophoneModel.Mute && !volume.IsDisabled);
            }
        }

        [Fact]
        public void AnAudibleSignalPlaysOnTheDemoProcessorsWhileTheListWaits()
        {
            using (var app = new AppSession())
            {
                // Opens the audible signals list from the Assist page.
                AppSession.Tap(ReachDemoAssist(app, true).NavigateAudibleSignals);
                var signals = app.WaitFor<MelodyViewModel>();
                // The list holds nine melodies in this order, so index 1 tapped below is
                // Program2Selected.
                Assert.Equal(new[] { Melody.Program1Selected, Melody.Program2Selected, Melody.Program3Selected, Melody.VolumeChange, Melody.VolumeLimitReached,
                    Melody.LowBatteryWarning, Melody.SoundProcessorOn, Melody.StreamingEnabled, Melody.FlightModeSelected }, signals.MelodyList.Select(m => m.Melody));

                // Start time for the check below that the list stays locked for the length of the
                // tune.
                var started = DateTime.UtcNow;
                AppSession.Tap(signals.MelodyList[1].SelectionCommand);
                // While the tune plays, the tapped item is selected and every item in the list is
                // disabled.
                AppSession.Until(() => signals.MelodyList[1].Selected && signals.MelodyList.All(m => !m.Enabled));
                // Afterwards all items are enabled again and none stays selected.
                AppSession.Until(() => signals.MelodyList.All(m => m.Enabled && !m.Selected));
                // The list waits for the tune only when a connected processor played it.
                Assert.True(DateTime.UtcNow - started >= TimeSpan.FromMilliseconds(1600));
            }
        }

        [Fact]
        public void VisualIndicationsAreOfferedForTheDemoProcessorsAndShownOnThem()
        {
            using (var app = new AppSession())
            {
                var assist = ReachDemoAssist(app, true);
                // The Visual indications button is offered, and both demo processors implement
                // ISupportsVisualIndications.
                Assert.True(assist.EnableVisualIndicationButton);
                Assert.All(new[] { Side.Left, Side.Right }, side => Assert.IsAssignableFrom<ISupportsVisualIndications>(Processor(side)));

                AppSession.Tap(assist.NavigateVisualIndications);
                var indications = app.WaitFor<VisualIndicationsViewModel>();
                // Picked by its value rather than its position. It is watched to see the whole
                // list lock while the first item's indication runs.
                var lowBattery = indications.VisualIndicationsList.Single(i => i.VisualIndication == VisualIndication.LowBatteryWarning);
                var started = DateTime.UtcNow;
                AppSession.Tap(indications.VisualIndicationsList[0].SelectionCommand);
                // Another item turning disabled shows that the list is locked.
                AppSession.Until(() => !lowBattery.Enabled);
                // The list is free again once the first item is no longer selected.
                AppSession.Until(() => lowBattery.Enabled && !indications.VisualIndicationsList[0].Selected);
                // 800 ms is the smallest delay the core rules give any visual indication, so the
                // bound holds whichever indication comes first.
                Assert.True(DateTime.UtcNow - started >= TimeSpan.FromMilliseconds(800));
            }
        }

        [Fact]
        public void DailyCheckSummarisesEachEar()
        {
            using (var app = new AppSession())
            {
                AppSession.Tap(ReachDemoAssist(app, true).NavigateDailyCheck);
                var check = app.WaitFor<DailyCheckViewModel>();
                // SummarySideFirst is paired with the left ear and SummarySideSecond with the
                // right.
                foreach (var (side, card) in new[] { (Side.Left, check.SummarySideFirst), (Side.Right, check.SummarySideSecond) })
                {
                    // The card's program is checked against the active program of the processor on
                    // the same side.
                    var device = Mvx.IoCProvider.Resolve<IConnectionService>().Devices[side];
                    Assert.Equal(side == Side.Left ? "LEFT" : "RIGHT", card.DeviceTitleText);
                    Assert.True(card.Connected);
                    Assert.Equal("assist_battery_high@2x.png", card.BatteryStatusImage);
                    Assert.Equal(device.GetSoundprocessor().ActiveProgram.Number.ToString(), card.Program);
                    // Demo processors report volume 9, the level the volume test finds the right
                    // ear at.
                    Assert.Equal("9", card.Volume);
                    Assert.False(card.VolumeMuted);
                }

                // The header's back button closes the screen, as the system back key does.
                Android.Host.Send(() => ((Android.App.Activity)Android.Host.TopActivity).FindViewById<ImageButton>(Resource.Id.BackButton).PerformClick());
                // Expects the Assist page to be reached again after the back button.
                app.Page<AssistViewModel>(5);
            }
        }

        [Fact]
        public void LocateFollowsTheSignalOfTheConnectedEarAndMapsTheLastSeenPlaceOfTheOther()
        {
            using (var app = new AppSession())
            {
                var assist = ReachDemoAssist(app, false);
                var settings = Mvx.IoCProvider.Resolve<ISettingsService>();
                // The right ear's last seen place is stored before the Locate screen opens.
                settings.LastSeenRightAtLatitude = 55.676;
                settings.LastSeenRightAtLongitude = 12.568;

                AppSession.Tap(assist.NavigateLocateDevice);
                var locate = app.WaitFor<LocateDeviceViewModel>();
                var level = locate.LevelViewModel;
                var readings = new HashSet<int>();
                // HashSet.Add returns false for a value already seen, so Until keeps polling until
                // three different left RSSI readings have arrived.
                AppSession.Until(() => readings.Add(level.RssiLevelLeft) && readings.Count == 3);
                // Every reading lies between -59 and -40.
                Assert.All(readings, rssi => Assert.InRange(rssi, -59, -40));
                // The right ear has no live signal and reads -100.
                Assert.Equal(-100, level.RssiLevelRight);

                AppSession.Tap(locate.SwitchToMapMode);
                var map = locate.MapViewModel;
                // Map mode shows only the right ear's last seen place.
                Assert.True(locate.ShowMapView && map.ShowRight && !map.ShowLeft);
                // The map centres on the coordinates stored above.
                Assert.Equal((55.676, 12.568), (map.MapCenterLatitude, map.MapCenterLongitude));
            }
        }

        [Fact]
        public void ProcessorInformationShowsEachEarsDetailsAndUsage()
        {
            using (var app = new AppSession())
            {
                AppSession.Tap(ReachDemoAssist(app, true).NavigateSpInfo);
                var info = app.WaitFor<SoundprocessorInfoViewModel>();
                foreach (var (side, card) in new[] { (Side.Left, info.SideFirst), (Side.Right, info.SideSecond) })
                {
                    // Usage is read from the processor's data log, so the card is compared with
                    // the processor rather than with fixed numbers.
                    var usage = Processor(side).DataLogging;
                    Assert.Equal("Demo", card.Model);
                    // ToUpper on the side's name gives DEMO_LEFT and DEMO_RIGHT.
                    Assert.Equal("Serial number DEMO_" + side.ToString().ToUpper(), card.SerialNumber);
                    // The fitting date is today, in the current culture's short date format ("d").
                    Assert.Equal(DateTime.Now.ToString("d"), card.FittingDate);
                    Assert.Equal("N/A (N/A)", card.HardwareAndFirmwareRevision);
                    Assert.Equal(usage.LoggedTotalUsageInHours + " h", card.TotalUsageHours);
                    // DiagramData lists the usage hours of programs 1 to 4, in program order.
                    Assert.Equal(new[] { 1, 2, 3, 4 }.Select(n => usage.LoggedUsagePerProgramInHours[n]), card.DiagramData);
                    Assert.Equal(4, card.Programs.Count);
                }

                // One panel per ear on the screen, read once the screen is built.
                ViewGroup panels = null;
                // Views are read on the UI thread through Send, and the result is captured in
                // panels for the asserts.
                Android.Host.Send(() => panels = Android.Host.TopActivity.FindViewById<ViewGroup>(Resource.Id.sp_information_scrollableView));
                Assert.Equal(2, panels.ChildCount);
                // The first panel belongs to the left ear, and the second shows the right card's
                // total usage.
                Assert.Equal("LEFT", panels.GetChildAt(0).FindViewById<TextView>(Resource.Id.textProcessorTitle).Text);
                Assert.Equal(info.SideSecond.TotalUsageHours, panels.GetChildAt(1).FindViewById<TextView>(Resource.Id.textTotalUsageValue).Text);
            }
        }

        /// <summary>
        /// Resolves the connection service at each call, so it reads the devices of the current
        /// session.
        /// </summary>
        static ISoundProcessor Processor(Side side) => Mvx.IoCProvider.Resolve<IConnectionService>().Devices[side].GetSoundprocessor();

        // A drag of the slider's handle: touch down, move to the value, let go.
        static void Drag(VerticalSliderControl slider, float value) => Android.Host.Send(() =>
        {
            slider.TouchDownCommand.Execute(null);
            // Setting CurrentValue between touch-down and touch-up stands for the drag itself.
            slider.CurrentValue = value;
            slider.TouchUpCommand.Execute(null);
        });
    }
}
