/*
 * An Android fragment that shows the programs of a left and a right sound processor as two grids,
 * each built from a view model collection. OnViewCreated finds both grids, subscribes to both
 * collections, builds the grids from their current contents, and only then applies the bindings,
 * because the bound setters use the grid and button fields. Each collection change rebuilds that
 * side's adapter and then recomputes heights and visibility. Bound flags drive the personalize
 * button image, which grids are shown and how dimmed they are. Interaction requests open an alert
 * dialog. OnDestroyView removes the handlers.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Interactions;
using Oblalin.SmartApp.Core.ViewModels.Programs.Selection;
using Oblalin.SmartApp.View.Droid.Services;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Android.Content;

namespace Oblalin.SmartApp.View.Droid.Views
{
    /// <summary>
    /// Registers the type under this Android name and lists locale and layout-direction changes as
    /// configuration changes it handles itself.
    /// </summary>
    [Activity(Name = "oblalin.smartapp.view.droid.views.ProgramSelectionFragment", ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.LayoutDirection)]
    public class ProgramSelectionFragment : MvxFragment
    {
        /// <summary>
        /// Captured in OnViewCreated; used to create item views and the alert dialog builder.
        /// </summary>
        private Context viewContext;
        private ImageButton personalizeButton;
        private bool editMode;
        /// <summary>
        /// These two flags are read by UpdateConstraintsAndProgramCollectionVisibility to choose
        /// which grids are visible.
        /// </summary>
        private bool showLeftSoundProcessorPrograms;
        private bool showRightSoundProcessorPrograms;
        private IMvxInteraction<InfoAcknowledgeInteraction> interaction;
        private GridView gridViewProgramSelectionLeft;
        private GridView gridViewProgramSelectionRight;
        private bool rightProgramCollectionEnabled;
        private bool leftProgramCollectionEnabled;

        public bool ToggleEditMode
        {
            get
            {
                return editMode;
            }

            // True selects the edit drawable and false the add drawable. This needs
            // personalizeButton, which OnViewCreated assigns before the bindings are applied.
            set
            {
                editMode = value;
                var drawableName = editMode ? "program_selection_edit_button" : "program_selection_add_button";
                int drawableId = ImageHelper.GetAndroidDrawableResourceIdByName(drawableName, Activity);
                personalizeButton.SetImageResource(drawableId);
            }
        }

        public IMvxInteraction<InfoAcknowledgeInteraction> Interaction
        {
            get
            {
                return interaction;
            }

            // The old interaction is unsubscribed before the new one is stored, so replacing the
            // source leaves only one handler attached.
            set
            {
                if (interaction != null)
                {
                    interaction.Requested -= OnInteractionRequested;
                }

                interaction = value;
                interaction.Requested += OnInteractionRequested;
            }
        }

        public bool ShowLeftSoundProcessorPrograms
        {
            get
            {
                return showLeftSoundProcessorPrograms;
            }

            // Each change re-measures both grids and updates visibility at once.
            set
            {
                showLeftSoundProcessorPrograms = value;
                UpdateConstraintsAndProgramCollectionVisibility();
            }
        }

        public bool ShowRightSoundProcessorPrograms
        {
            get
            {
                return showRightSoundProcessorPrograms;
            }

            set
            {
                showRightSoundProcessorPrograms = value;
                UpdateConstraintsAndProgramCollectionVisibility();
            }
        }

        public bool RightProgramCollectionEnabled
        {
            get
            {
                return rightProgramCollectionEnabled;
            }

            // The enabled flag is pushed into the grid right away, which dims it and updates every
            // item view.
            set
            {
                rightProgramCollectionEnabled = value;
                SetGridViewEnabled(gridViewProgramSelectionRight, rightProgramCollectionEnabled);
            }
        }

        public bool LeftProgramCollectionEnabled
        {
            get
            {
                return leftProgramCollectionEnabled;
            }

            set
            {
                leftProgramCollectionEnabled = value;
                SetGridViewEnabled(gridViewProgramSelectionLeft, leftProgramCollectionEnabled);
            }
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflates through MvvmCross so that bindings declared in the layout are attached.
            return this.BindingInflate(Resource.Layout.fragment_program_selection, null);
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            viewContext = view.Context;

            // Setup proper grid display in case ViewModel's ProgramWrapItem collection is already populated
            // when this view is created (e.g. after device rotation).
            gridViewProgramSelectionLeft = (GridView)View.FindViewById(Resource.Id.gridview_program_selection_left);
            gridViewProgramSelectionRight = (GridView)View.FindViewById(Resource.Id.gridview_program_selection_right);
            var observableCollectionLeft = ((ProgramSelectionViewModel)ViewModel).ProgramsLeft;
            // Removing before adding keeps at most one handler on a collection if this runs again
            // for the same view model.
            observableCollectionLeft.CollectionChanged -= HandleProgramWrapItemCollectionChangedOnLeftSide;
            observableCollectionLeft.CollectionChanged += HandleProgramWrapItemCollectionChangedOnLeftSide;

            var observableCollectionRight = ((ProgramSelectionViewModel)ViewModel).ProgramsRight;
            observableCollectionRight.CollectionChanged -= HandleProgramWrapItemCollectionChangedOnRightSide;
            observableCollectionRight.CollectionChanged += HandleProgramWrapItemCollectionChangedOnRightSide;

            // Builds both grids from what the collections already hold, since no change event will
            // fire for those items.
            UpdateProgramSelectionGridView(Side.Left, observableCollectionLeft);
            UpdateProgramSelectionGridView(Side.Right, observableCollectionRight);

            personalizeButton = (ImageButton)view.FindViewById(Resource.Id.program_selection_personalize_button);
            personalizeButton.SetCornerRadius(Resources.GetDimensionPixelSize(Resource.Dimension.program_personalize_button_corner_radius));
            // Bindings come last because their setters touch personalizeButton and both grid
            // fields, which must already be assigned.
            var set = this.CreateBindingSet<ProgramSelectionFragment, ProgramSelectionViewModel>();
            set.Bind(this).For(t => t.ToggleEditMode).To(vm => vm.PersonaliseEditMode);
            set.Bind(this).For(v => v.Interaction).To(vm => vm.Interaction).OneWay();
            set.Bind(this).For(t => t.ShowLeftSoundProcessorPrograms).To(vm => vm.ShowLeftSoundProcessorPrograms);
            set.Bind(this).For(t => t.ShowRightSoundProcessorPrograms).To(vm => vm.ShowRightSoundProcessorPrograms); // Must be after ShowLeftSoundProcessorPrograms binding set.
            set.Bind(this).For(t => t.RightProgramCollectionEnabled).To(vm => vm.RightProgramCollectionEnabled);
            set.Bind(this).For(t => t.LeftProgramCollectionEnabled).To(vm => vm.LeftProgramCollectionEnabled);
            set.Apply();
        }

        public override void OnDestroyView()
        {
            // Detaching stops the view model collections and interaction from calling into a
            // destroyed view.
            base.OnDestroyView();
            ((ProgramSelectionViewModel)ViewModel).ProgramsLeft.CollectionChanged -= HandleProgramWrapItemCollectionChangedOnLeftSide;
            ((ProgramSelectionViewModel)ViewModel).ProgramsRight.CollectionChanged -= HandleProgramWrapItemCollectionChangedOnRightSide;
            if (interaction != null)
            {
                interaction.Requested -= OnInteractionRequested;
            }
        }

        private void HandleProgramWrapItemCollectionChangedOnLeftSide(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // The sender is the collection itself, so the whole side is rebuilt whatever kind of
            // change occurred.
            UpdateProgramSelectionGridView(Side.Left, (IEnumerable<ProgramWrapItem>)sender);
        }

        private void HandleProgramWrapItemCollectionChangedOnRightSide(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            UpdateProgramSelectionGridView(Side.Right, (IEnumerable<ProgramWrapItem>)sender);
        }

        private void UpdateProgramSelectionGridView(Side side, IEnumerable<ProgramWrapItem> programWrapItems)
        {
            // The grid is looked up again through View on every call instead of using the stored
            // fields.
            var gridView = side == Side.Left ? (GridView)View.FindViewById(Resource.Id.gridview_program_selection_left) : (GridView)View.FindViewById(Resource.Id.gridview_program_selection_right);

            // Dispose pre-existing items and adapter of the program selection grid view.
            if (gridView.Adapter != null)
            {
                // Every old item is disposed first, then the adapter, before a new adapter
                // replaces it.
                for (int i = 0; i < gridView.Adapter.Count; ++i)
                {
                    gridView.Adapter.GetItem(i).Dispose();
                }

                gridView.Adapter.Dispose(); // Release any native resources held by the adapter
            }

            // Update program selection grid views
            var views = new List<Android.Views.View>();
            // Each program gets its own view and binding context, used as both BindingContext and
            // DataContext, before SetBindings wires it up.
            foreach (var programWrapItem in programWrapItems)
            {
                var view = new ProgramWrapItemView(viewContext);
                var bindingContext = new MvxBindingContext(programWrapItem);
                view.BindingContext = bindingContext;
                view.ViewModel = programWrapItem;
                view.DataContext = bindingContext;
                view.SetBindings();
                views.Add(view);
            }

            // A new item count changes the grid's content height, so the layout is recomputed
            // after the adapter is swapped.
            gridView.Adapter = new ViewListAdapter(views);

            UpdateConstraintsAndProgramCollectionVisibility();
        }

        private void OnInteractionRequested(object sender, MvxValueEventArgs<InfoAcknowledgeInteraction> eventArgs)
        {
            var dialogContent = eventArgs.Value;
            // The builder is disposed once the dialog has been created and shown.
            using (var builder = new AlertDialog.Builder(viewContext))
            {
                builder.SetMessage(dialogContent.Text);
                builder.SetTitle(dialogContent.Title);
                // A null listener means the button only dismisses the dialog.
                builder.SetPositiveButton(dialogContent.AcknowledgeButtonText, (IDialogInterfaceOnClickListener)null);
                builder.Create().Show();
            }
        }

        private void UpdateConstraintsAndProgramCollectionVisibility()
        {
            // Measuring with an AtMost bound of int.MaxValue lets each grid report the full height
            // of its content, which is then written into its layout params.
            int heightMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(int.MaxValue, MeasureSpecMode.AtMost);
            var widthMeasureSpec = int.MaxValue;
            gridViewProgramSelectionLeft.Measure(widthMeasureSpec, heightMeasureSpec);
            gridViewProgramSelectionRight.Measure(widthMeasureSpec, heightMeasureSpec);

            var measuredHeightLeftGrid = gridViewProgramSelectionLeft.MeasuredHeight;
            var measuredHeightRightGrid = gridViewProgramSelectionRight.MeasuredHeight;

            var paramLeft = (ViewGroup.MarginLayoutParams)gridViewProgramSelectionLeft.LayoutParameters;

            var paramRight = (ViewGroup.MarginLayoutParams)gridViewProgramSelectionRight.LayoutParameters;
            // The right grid always gets its measured height. The left grid gets its height only
            // in the first branch below.
            paramRight.Height = measuredHeightRightGrid;

            // The condition reduces to: left shown, or neither side shown. Neither shown gives
            // left visible and right gone. Left only gives left visible and right gone. Both gives
            // both visible. Right only falls to the else branch.
            if (       (!showLeftSoundProcessorPrograms && !showRightSoundProcessorPrograms)
                    ||  showLeftSoundProcessorPrograms
                    || (showLeftSoundProcessorPrograms && showRightSoundProcessorPrograms))
            {
                paramLeft.Height = measuredHeightLeftGrid;
                gridViewProgramSelectionLeft.Visibility = ViewStates.Visible;
                gridViewProgramSelectionRight.Visibility = showRightSoundProcessorPrograms ? ViewStates.Visible : ViewStates.Gone;
            }
            else if (showRightSoundProcessorPrograms)
            {
                // Right only: the left grid is collapsed and keeps its previous height setting.
                gridViewProgramSelectionLeft.Visibility = ViewStates.Gone;
                gridViewProgramSelectionRight.Visibility = ViewStates.Visible;
            }

            // Asks for a new layout pass so the changed heights and visibilities take effect.
            this.View.RequestLayout();
        }

        private static void SetGridViewEnabled(GridView gridView, bool enabled)
        {
            // A disabled grid is drawn at half opacity.
            gridView.Alpha = enabled ? 1f : 0.5f;
            gridView.Enabled = enabled;

            // Each item view is enabled or disabled on its own as well. The cast relies on
            // UpdateProgramSelectionGridView filling the adapter with ProgramWrapItemView
            // instances.
            if (gridView.Adapter != null)
            {
                for (int i = 0; i < gridView.Adapter.Count; ++i)
                {
                    var item = (ProgramWrapItemView) gridView.Adapter.GetItem(i);
                    item.Enabled = enabled;
                }
            }
        }
    }
}
