/*
 * Inflates the AssistPage layout through MvvmCross binding, so its views bind to the
 * AssistViewModel exposed by the typed ViewModel property. Once the view exists, each
 * ClickableRowControl that sits directly in the clickable-controls layout gets a click handler
 * that sets a fade transition on the host activity. For right-to-left languages the info button's
 * text is right-aligned.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Controls;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using System;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Oblalin.SmartApp.View.Droid.Views
{
    [Activity(Name = "oblalin.smartapp.view.droid.views.AssistFragment", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Locale | global::Android.Content.PM.ConfigChanges.LayoutDirection)]
    public class AssistFragment : MvxFragment
    {
        public new AssistViewModel ViewModel { get { return (AssistViewModel)base.ViewModel; } }

        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded because the fragment returns the view produced by
            // BindingInflate instead.
            base.OnCreateView(inflater, container, savedInstanceState);
            // Passing null as the parent leaves the inflated view unattached, so the fragment host
            // adds it to the container itself.
            return this.BindingInflate(Resource.Layout.AssistPage, null);
        }

        public override void OnViewCreated(global::Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var layout = (LinearLayout)view.FindViewById(Resource.Id.AssistClickableControlsLayout);
            // Only direct children are scanned, and those that are not ClickableRowControl are
            // skipped, so rows nested deeper in the layout get no handler.
            for (int childIndex = 0; childIndex < layout.ChildCount; childIndex++)
            {
                var phoneControl = layout.GetChildAt(childIndex) as ClickableRowControl;
                if (phoneControl != null)
                {
                    phoneControl.Click += AssistButtonClick;
                }
            }
            // When the language is not right-to-left, the gravity defined in the layout stays in
            // place.
            if (ViewModel.IsRightToLeftLanguage)
            {
                this.View.FindViewById<ClickableRowControl>(Resource.Id.AssistInfoButton).TextGravityFlags = GravityFlags.Right | GravityFlags.CenterVertical;
            }
        }

        private void AssistButtonClick(object sender, EventArgs e)
        {
            // This only sets the fade-in and fade-out animations for the activity's next
            // transition and does not navigate by itself.
            Activity.OverridePendingTransition(Resource.Animation.dialog_fade_in, Resource.Animation.dialog_fade_out);
        }

    }
}
