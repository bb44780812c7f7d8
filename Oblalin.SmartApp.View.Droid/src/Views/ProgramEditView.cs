/*
 * Runs a portrait-only screen for adding or editing a program and its locations. OnCreate binds
 * EditMode, which swaps the header image, and Interaction, which shows info dialogs, to the view
 * model. It then fills a GridView with one LocationCellView per location and rebuilds the whole
 * grid whenever the location collection changes. The cancel and delete buttons only set the slide
 * transition here. On back press and on cancel the same transition is used, and OnDestroy detaches
 * the button and interaction handlers, then clears the view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Runtime;
using Android.Content;
using MvvmCross.Droid.Support.V7.AppCompat;
using Oblalin.SmartApp.Core.Services.Naviagation;
using MvvmCross.Binding.BindingContext;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit;
using MvvmCross.ViewModels;
using Oblalin.SmartApp.View.Droid.Services;
using Oblalin.SmartApp.View.Droid.Controls;
using Android.Views.InputMethods;
using Oblalin.SmartApp.Core.Services.Interactions;
using MvvmCross.Views;

namespace Oblalin.SmartApp.View.Droid.Views
{
    using View = global::Android.Views.View;

    [Activity(Theme = "@style/MaterialTheme", Label = "ProgramEditView")]
    public class ProgramEditView : BaseActivity
    {
        private View buttonCancel;
        private View buttonDeleteProgram;

        private ImageView imageViewTitle;

        /// <summary>
        /// Backing field for EditMode, which the binding to HeaderAddIconIsHidden sets.
        /// </summary>
        private bool editMode;

        private IMvxInteraction<InfoAcknowledgeInteraction> interaction;

        public new ProgramEditViewModel ViewModel => (ProgramEditViewModel)base.ViewModel;

        public bool EditMode
        {
            get
            {
                return editMode;
            }

            set
            {
                // True shows the edit-program header image, and false shows the add-program one.
                editMode = value;
                int resId = ImageHelper.GetAndroidDrawableResourceIdByName(value ? "personalise_edit_program_screen_header" : "programs_screen_add_program", ApplicationContext);
                imageViewTitle.SetImageResource(resId);
            }
        }

        public IMvxInteraction<InfoAcknowledgeInteraction> Interaction
        {
            get => interaction;

            set
            {
                // Moves the subscription from the old interaction to the new one, so a replaced
                // interaction no longer opens dialogs.
                if (interaction != null)
                {
                    interaction.Requested -= OnInteractionRequested;
                }

                interaction = value;

                interaction.Requested += OnInteractionRequested;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Must run before SetContentView, since Android rejects feature requests once content
            // has been added.
            RequestWindowFeature(WindowFeatures.NoTitle);

            SetContentView(Resource.Layout.fragmentProgramLocations);

            RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

            // Must be found before set.Apply, because applying the EditMode binding can run its
            // setter, which uses imageViewTitle.
            imageViewTitle = FindViewById<ImageView>(Resource.Id.fragmentProgramLocationsHeaderControl);

            var set = this.CreateBindingSet<ProgramEditView, ProgramEditViewModel>();

            set.Bind(this)
               .For(c => c.EditMode)
               .To(vm => vm.HeaderAddIconIsHidden);

            // OneWay means the view model pushes its interaction to the view, and nothing flows
            // back.
            set.Bind(this)
               .For(v => v.Interaction)
               .To(vm => vm.Interaction)
               .OneWay();

            set.Apply();

            buttonCancel = FindViewById(Resource.Id.header_control_cancel_area);
            buttonDeleteProgram = FindViewById(Resource.Id.fragmentProgramLocationsImageButtonDelete);

            AddButtonClickEvents();

            var programLocations = ViewModel.SelectLocationsViewModel.Locations;

            // Removing the handler before adding it keeps the grid from being rebuilt twice per
            // change if this code runs again.
            programLocations.CollectionChanged -= HandleProgramLocationItemsCollectionChanged;
            programLocations.CollectionChanged += HandleProgramLocationItemsCollectionChanged;

            // Fills the grid once now, because the collection handler only fires on later changes.
            UpdateProgramLocations(programLocations);

            // Called right after the activity starts, so it sets the animations for this
            // transition.
            AnimateSlideInOutTransition();
        }

        public override void OnBackPressed()
        {
            // The base call finishes the activity, so the transition set next applies to the
            // closing animation before the view model's close command runs.
            base.OnBackPressed();

            AnimateSlideInOutTransition();

            ViewModel.CloseCommand.Execute();
        }

        protected override void OnDestroy()
        {
            RemoveButtonClickEvents();

            if (interaction != null)
            {
                interaction.Requested -= OnInteractionRequested;
            }


            ViewModel.Clear();

            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();

            ViewModel.TrackView();
        }

        private void HandleProgramLocationItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Rebuilds the whole grid from the sender, whatever the kind of change.
            UpdateProgramLocations(sender as IEnumerable<LocationListItem>);
        }

        private void OnInteractionRequested(object sender, MvvmCross.Base.MvxValueEventArgs<InfoAcknowledgeInteraction> eventArgs)
        {
            var infoAckInteraction = eventArgs.Value;
            // A null click listener means the single button just dismisses the dialog; the dialog
            // is shown before the builder is disposed.
            using (var builder = new AlertDialog.Builder(this))
            {
                builder.SetMessage(infoAckInteraction.Text);
                builder.SetTitle(infoAckInteraction.Title);
                builder.SetPositiveButton(infoAckInteraction.AcknowledgeButtonText, (IDialogInterfaceOnClickListener)null);
                builder.Create().Show();
            }
        }

        private void AddButtonClickEvents()
        {
            RemoveButtonClickEvents();

            buttonCancel.Click += HandleButtonClickEvent;
            buttonDeleteProgram.Click += HandleButtonClickEvent;
        }

        private void HandleButtonClickEvent(object sender, EventArgs eventArgs)
        {
            // The click itself only sets the transition animation.
            AnimateSlideInOutTransition();
        }

        private void RemoveButtonClickEvents()
        {
            buttonCancel.Click -= HandleButtonClickEvent;
            buttonDeleteProgram.Click -= HandleButtonClickEvent;
        }

        private void AnimateSlideInOutTransition()
        {
            // The first resource animates the incoming activity and the second the outgoing one.
            OverridePendingTransition(Resource.Animation.abc_fade_out, Resource.Animation.slideinout_down_end);
        }

        /// <summary>
        /// Creates a new cell and binding context for each item, then replaces the grid's adapter,
        /// so cells and bindings from earlier calls are dropped.
        /// </summary>
        private void UpdateProgramLocations(IEnumerable<LocationListItem> programLocationItems)
        {
            var views = new List<View>();

            foreach (LocationListItem programLocationItem in programLocationItems)
            {
                var locationCell = new LocationCellView(BaseContext);
                var bindingContext = new MvxBindingContext(programLocationItem);
                locationCell.BindingContext = bindingContext;
                locationCell.ViewModel = programLocationItem;
                locationCell.DataContext = bindingContext;
                // BindingContext is set before this call because SetBindings creates its binding
                // set from it.
                locationCell.SetBindings();

                views.Add(locationCell);
            }

            ((GridView)this.FindViewById(Resource.Id.programLocationsGridView)).Adapter = new ViewListAdapter(views);
        }
    }
}
