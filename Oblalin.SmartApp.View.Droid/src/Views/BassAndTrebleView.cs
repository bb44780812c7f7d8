/*
 * Runs a portrait-only, untitled screen for bass and treble, with two vertical sliders, two level
 * labels, and undo and reset buttons. OnCreate looks up the views, binds each label's text to the
 * view model's label text, then attaches one shared handler to both buttons. That handler makes
 * each slider run its window-focus handler again, passing the slider's own current focus.
 * OnDestroy detaches the handler before the base teardown, and each OnResume reports the view to
 * the view model's tracking.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Oblalin.SmartApp.View.Droid.Controls;
using Android.Views;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Android.Content.PM;
using MvvmCross.Views;
using Android.Graphics.Drawables;
using Android.Graphics;
using Oblalin.SmartApp.Core.Services.Interactions;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit.BassAndTreble;
using System;
using MvvmCross.Droid.Support.V7.AppCompat;
using Android.Support.V7.App;
using Oblalin.SmartApp.View.Droid.Converters;
using MvvmCross.Binding.BindingContext;

namespace Oblalin.SmartApp.View.Droid.Views
{
    using View = global::Android.Views.View;

    [Activity(Theme = "@style/MaterialTheme", Label = "BassAndTrebleView")]
    public class BassAndTrebleView : BaseActivity
    {
        private View buttonUndo;
        private View buttonReset;

        private VerticalSliderControl sliderBass;
        private VerticalSliderControl sliderTreble;

        /// <summary>
        /// Casts the base view model on every access, so it throws an InvalidCastException if a
        /// different view model type is attached.
        /// </summary>
        public new BassAndTrebleViewModel ViewModel => (BassAndTrebleViewModel)base.ViewModel;

        protected override void OnDestroy()
        {
            RemoveButtonClickEvents();

            base.OnDestroy();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Android requires window features to be requested before content is added, so this
            // must stay ahead of SetContentView.
            RequestWindowFeature(WindowFeatures.NoTitle);

            SetContentView(Resource.Layout.activityBassAndTreble);

            RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

            buttonUndo = FindViewById<ImageButton>(Resource.Id.ButtonUndo);
            buttonReset = FindViewById<ImageButton>(Resource.Id.ButtonReset);

            sliderBass = FindViewById<VerticalSliderControl>(Resource.Id.sliderBass);
            sliderTreble = FindViewById<VerticalSliderControl>(Resource.Id.sliderTreble);

            var levelIndicatorBassLabel = FindViewById<TextView>(Resource.Id.levelIndicatorBassLabel);
            var levelIndicatorTrebleLabel = FindViewById<TextView>(Resource.Id.levelIndicatorTrebleLabel);

            // The binding set owns both label bindings, and they only take effect once Apply runs.
            var set = this.CreateBindingSet<BassAndTrebleView, BassAndTrebleViewModel>();

            set.Bind(levelIndicatorBassLabel)
               .To(vm => vm.BassLabelText);

            set.Bind(levelIndicatorTrebleLabel)
               .To(vm => vm.TrebleLabelText);

            set.Apply();

            AddButtonClickEvents();
        }

        protected override void OnResume()
        {
            base.OnResume();

            ViewModel.TrackView();
        }

        private void AddButtonClickEvents()
        {
            // Removing the handler first means that calling this again never attaches it twice,
            // and removing a handler that was never attached does nothing.
            RemoveButtonClickEvents();

            buttonUndo.Click += HandleButtonClickEvent;
            buttonReset.Click += HandleButtonClickEvent;
        }

        private void HandleButtonClickEvent(object sender, EventArgs eventArgs)
        {
            // Undo and reset both take this same path, so neither click tells the sliders which
            // button was pressed.
            sliderBass.OnWindowFocusChanged(sliderBass.HasFocus);
            sliderTreble.OnWindowFocusChanged(sliderTreble.HasFocus);
        }

        private void RemoveButtonClickEvents()
        {
            buttonUndo.Click -= HandleButtonClickEvent;
            buttonReset.Click -= HandleButtonClickEvent;
        }
    }
}
