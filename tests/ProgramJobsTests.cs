/*
 * End-to-end tests that run the app in demo mode and check how programs and places behave. Each
 * test opens an AppSession in a using block and reaches the program selection page through
 * ReachDemoProgramPage. It then taps commands and waits with AppSession.Until on three things: the
 * view models, the left demo sound processor, and the JSON files that the demo repositories write
 * under app.DataPath. ReachDemoProgramPage also hooks PagingViewModel so that the programChanges
 * field counts each time the main screen is unblocked. CloseEdit depends on that counter, so it
 * works only after ReachDemoProgramPage has run on the same test instance.
 */
using System.IO;
using System.Linq;
using Android.Content;
using Android.Gms.Location;
using AlveTro.ISoundProcessors;
using Audiology.General;
using MvvmCross;
using Newtonsoft.Json.Linq;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Locations.Edit;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit.BassAndTreble;
using Oblalin.SmartApp.Core.ViewModels.Programs.Selection;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.View.Droid;
using Xunit;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Oblalin.SmartApp.Tests
{
    public class ProgramJobsTests
    {
        // Times the main screen was unblocked after a program change had blocked it.
        int programChanges;
        [Fact]
        public void ActivatingAProgramOfTheLeftListSwitchesTheLeftDemoProcessor()
        {
            using (var app = new AppSession())
            {
                var programs = ReachDemoProgramPage(app);
                var left = LeftProcessor();
                // The left list mirrors the left processor's programs by name and in the same
                // order, while the right list stays empty in this session.
                Assert.Equal(left.Programs.Select(p => p.Name), programs.ProgramsLeft.Select(p => p.Item.Name));
                Assert.Empty(programs.ProgramsRight);

                // Index 2 is the third item, and program numbers start at 1, so the wait below
                // expects Number 3.
                AppSession.Tap(programs.ProgramsLeft[2].HandleTapCommand);

                // Until keeps polling because the processor switch and the selection change land
                // asynchronously; the first item must also lose its selection.
                AppSession.Until(() => left.ActiveProgram.Number == 3 && programs.ProgramsLeft[2].IsSelected && !programs.ProgramsLeft[0].IsSelected);
            }
        }

        [Fact]
        public void APersonalProgramIsCreatedRenamedAndDeletedInTheDemoRepository()
        {
            using (var app = new AppSession())
            {
                var programs = ReachDemoProgramPage(app);
                // A long tap on a factory program opens the edit screen as a new program, so
                // saving it creates a personal program derived from that factory program.
                var edit = OpenEdit(app, programs.ProgramsLeft[0]);
                Assert.True(edit.IsNewProgram);
                // Closing with an empty name is refused: a warning dialog appears and the edit
                // screen stays on top after it is acknowledged.
                AppSession.Tap(edit.CloseCommand);
                var warning = Assert.IsType<Android.App.AlertDialog>(Android.Host.ShownDialog);
                Assert.Equal((edit.WarningEmptyProgramNameTitle, edit.WarningEmptyProgramNameText), (warning.Title, warning.Message));
                warning.Tap(edit.WarningEmptyProgramNameAcknowledgeButtonText);
                Assert.Same(edit, app.Screen);
                edit.ProgramName = "Quiet room";
                CloseEdit(app, edit);
                // The saved program shows up selected in the left list, and its stored ParentId
                // points at the factory program it was made from.
                var personal = AppSession.Until(() => programs.ProgramsLeft.FirstOrDefault(p => p.Item.Name == "Quiet room" && p.IsSelected));
                Assert.Contains(StoredPrograms(app), p => (string)p["Name"] == "Quiet room" && (string)p["ParentId"] == programs.ProgramsLeft[0].Item.Id);

                edit = OpenEdit(app, personal);
                Assert.False(edit.IsNewProgram);
                edit.ProgramName = "Calm room";
                CloseEdit(app, edit);
                // Renaming an existing program updates the same list item in place instead of
                // adding a new one.
                Assert.Equal("Calm room", personal.Item.Name);
                Assert.Contains(StoredPrograms(app), p => (string)p["Name"] == "Calm room");

                edit = OpenEdit(app, personal);
                AppSession.Tap(edit.DeleteProgramCommand);
                app.WaitFor<PagingViewModel>();
                // After the delete, the list is back to four programs and the selection falls back
                // to the first one.
                AppSession.Until(() => programs.ProgramsLeft.Count == 4 && programs.ProgramsLeft[0].IsSelected);
                Assert.DoesNotContain(StoredPrograms(app), p => (string)p["Name"] == "Calm room");
            }
        }

        [Fact]
        public void BassAndTrebleArePreviewedOnTheProcessorAndSavedOnTheProgram()
        {
            using (var app = new AppSession())
            {
                var programs = ReachDemoProgramPage(app);
                var edit = OpenEdit(app, programs.ProgramsLeft[0]);
                edit.ProgramName = "Warm";
                AppSession.Tap(edit.BassAndTrebleViewModel.AdjustCommand);
                var levels = app.WaitFor<BassAndTrebleViewModel>();
                // Both levels are set on the UI thread; nothing reaches the processor until the
                // apply commands run.
                Android.Host.Send(() => { levels.BassLevel = 3.4f; levels.TrebleLevel = -2f; });
                AppSession.Tap(levels.BassLevelApply);
                AppSession.Tap(levels.TrebleLevelApply);
                var left = LeftProcessor();
                // The processor holds whole levels, so the bass value 3.4 arrives as 3 while the
                // treble value -2 passes through unchanged.
                AppSession.Until(() => left.ActiveProgram.BassLevel == 3 && left.ActiveProgram.TrebleLevel == -2);

                // Saving the levels returns to the program's edit screen, which must be closed too
                // before the program is stored.
                AppSession.Tap(levels.SaveCommand);
                CloseEdit(app, app.WaitFor<ProgramEditViewModel>());
                Assert.Contains(StoredPrograms(app), p => (string)p["Name"] == "Warm" && (int)p["BassLevel"] == 3 && (int)p["TrebleLevel"] == -2);
            }
        }

        [Fact]
        public void PlacesAreAddedEditedUnassignedAndDeletedForAProgram()
        {
            using (var app = new AppSession())
            {
                var programs = ReachDemoProgramPage(app);
                var edit = OpenEdit(app, programs.ProgramsLeft[0]);
                edit.ProgramName = "Work";
                AddPlace(app, edit, "Home");
                AddPlace(app, edit, "Office");
                var locations = edit.SelectLocationsViewModel.Locations;
                Assert.Equal(new[] { "Home", "Office" }, locations.Select(l => l.Name));

                AppSession.Tap(locations[0].EditCommand);
                var place = app.WaitFor<LocationEditViewModel>();
                Assert.Equal("Home", place.LocationName);
                place.LocationName = "Home office";
                AppSession.Tap(place.CloseCommand);
                app.WaitFor<ProgramEditViewModel>();
                // Toggling Office unassigns it from this program; after saving, it is stored with
                // an empty ProgramId rather than being deleted.
                AppSession.Tap(locations.Single(l => l.Name == "Office").ToggleSelectionCommand);
                CloseEdit(app, edit);

                var programId = edit.SelectLocationsViewModel.CurrentProgram.Id;
                Assert.Contains(StoredLocations(app), l => (string)l["Name"] == "Home office" && (string)l["ProgramId"] == programId);
                Assert.Contains(StoredLocations(app), l => (string)l["Name"] == "Office" && (string)l["ProgramId"] == "");

                // Reopening the program lists only the places still assigned to it, so just the
                // renamed Home office remains.
                edit = OpenEdit(app, AppSession.Until(() => programs.ProgramsLeft.FirstOrDefault(p => p.Item.Id == programId && p.IsSelected)));
                Assert.Equal("Home office", edit.SelectLocationsViewModel.Locations.Single().Name);
                // The delete removes the place from the list at once, but the file reflects the
                // change only after the edit is closed.
                AppSession.Tap(edit.SelectLocationsViewModel.Locations.Single().DeleteCommand);
                Assert.Empty(edit.SelectLocationsViewModel.Locations);
                CloseEdit(app, edit);
                Assert.Equal(new[] { "Office" }, StoredLocations(app).Select(l => (string)l["Name"]));
            }
        }

        [Fact]
        public void EnteringAPlaceOffersItsProgramAndSwitchesToIt()
        {
            using (var app = new AppSession())
            {
                var programs = ReachDemoProgramPage(app);
                var paging = app.WaitFor<PagingViewModel>();
                // A place tied to the third left program is inserted straight into the repository,
                // so the geofence event below can find it by id.
                var gym = new Location("Gym", 47.3, 11.4, 50) { ProgramId = programs.ProgramsLeft[2].Item.Id };
                Mvx.IoCProvider.Resolve<ILocationRepository>().Insert(gym);

                // The geofence service is started with the transition and geofence list extras
                // that a real enter event would carry, naming only the gym's id.
                Android.Host.StartService(new Intent(Android.App.Application.Context, typeof(GeofenceTransitionsIntentService))
                    .PutExtra("com.google.android.location.intent.extra.transition", Geofence.GeofenceTransitionEnter)
                    .PutExtra("com.google.android.location.intent.extra.geofence_list", new[] { gym.Id }));

                // The lambda yields null until the arrival dialog titled with the place name is
                // shown, so the wait ends with that dialog.
                var prompt = AppSession.Until(() => Android.Host.ShownDialog is AlertDialog dialog && dialog.Title == "You have arrived at Gym." ? dialog : null);
                Assert.Equal(paging.LocationChangedDescriptionText, prompt.Message);
                // Switching on a place is left out of demo mode by design (there are no geofences
                // there); from here the run plays a normal one, with the demo processor still on.
                Mvx.IoCProvider.Resolve<ISettingsService>().DemoMode = false;
                prompt.Tap(paging.LocationChangedYesText);

                AppSession.Until(() => LeftProcessor().ActiveProgram.Number == 3 && programs.ProgramsLeft[2].IsSelected);
            }
        }

        /// <summary>
        /// Resolved again on each call, so it always reads the current left device from the
        /// connection service.
        /// </summary>
        static ISoundProcessor LeftProcessor() => Mvx.IoCProvider.Resolve<IConnectionService>().Devices[Side.Left].GetSoundprocessor();

        /// <summary>
        /// The file is parsed fresh on each call, so assertions see what the demo program
        /// repository last wrote to disk.
        /// </summary>
        static JArray StoredPrograms(AppSession app) => JArray.Parse(File.ReadAllText(Path.Combine(app.DataPath, "programDemoRepository.json")));

        static JArray StoredLocations(AppSession app) => JArray.Parse(File.ReadAllText(Path.Combine(app.DataPath, "locationDemoRepository.json")));

        // A long tap on a selected program opens its edit screen.
        static ProgramEditViewModel OpenEdit(AppSession app, ProgramWrapItem program)
        {
            AppSession.Tap(program.HandleLongTapCommand);
            return app.WaitFor<ProgramEditViewModel>();
        }

        // Saving switches to the program; the main screen is blocked until the switch is done.
        void CloseEdit(AppSession app, ProgramEditViewModel edit)
        {
            // The counter is read before the tap, so the wait below can only end when a new
            // unblock happens after this save.
            var before = programChanges;
            AppSession.Tap(edit.CloseCommand);
            app.WaitFor<PagingViewModel>();
            AppSession.Until(() => programChanges > before);
        }

        static void AddPlace(AppSession app, ProgramEditViewModel edit, string name)
        {
            AppSession.Tap(edit.SelectLocationsViewModel.AddLocationCommand);
            var place = app.WaitFor<LocationEditViewModel>();
            place.LocationName = name;
            AppSession.Tap(place.CloseCommand);
            app.WaitFor<ProgramEditViewModel>();
        }

        ProgramSelectionViewModel ReachDemoProgramPage(AppSession app)
        {
            // The handler is attached before the page is read, so unblocks caused by any later
            // program switch are counted.
            var paging = app.ReachDemoMainScreen(false);
            var blocked = false;
            paging.PropertyChanged += (sender, e) =>
            {
                // Only a change from blocked to unblocked counts; the first notification finds
                // blocked false and counts nothing.
                if (e.PropertyName == nameof(PagingViewModel.BlockMainGui) && blocked && !paging.BlockMainGui)
                    programChanges++;
                blocked = paging.BlockMainGui;
            };
            var programs = app.Page<ProgramSelectionViewModel>();
            // A selected left program marks the page as loaded; this wait passes 30 as its limit.
            AppSession.Until(() => programs.ProgramsLeft.Any(p => p.IsSelected), 30);
            return programs;
        }
    }
}
