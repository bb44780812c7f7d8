/*
 * Portrait activity that shows sound processor details for each side the view model provides.
 * OnCreate builds one binding set and binds the firmware revision text. A ProcessorInfoViewHolder
 * then inflates a section for each present side into the scrollable container and adds its
 * bindings to the same set before the set is applied. Going back runs the close command and a
 * slide-back transition, and every resume reports the view for tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Audiology.General;
using Oblalin.SmartApp.Core;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Transitions;
using MvvmCross.Binding.BindingContext;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
    [Activity(Label = "Sound Processor Info", Theme = "@style/MaterialTheme", Name = "oblalin.smartapp.view.droid.views.assist.SoundprocessorInfoView")]
	public class SoundprocessorInfoView : BaseActivity
    {
        public new SoundprocessorInfoViewModel ViewModel
        {
            get { return (SoundprocessorInfoViewModel)base.ViewModel; }
        }

        protected override void OnCreate(Bundle bundle)
		{
            base.OnCreate(bundle);
			// Window features must be requested before SetContentView adds content.
			RequestWindowFeature(WindowFeatures.NoTitle);
			SetContentView(Resource.Layout.SoundProcessorInfoView);
			RequestedOrientation = ScreenOrientation.Portrait;
			FindViewById<ImageView>(Resource.Id.sp_close_button).SetImageResource(Resource.Drawable.close);
			FindViewById<ImageButton>(Resource.Id.button_back).Click += (sender, e) => OnBackPressed();
			MvxFluentBindingDescriptionSet<SoundprocessorInfoView, SoundprocessorInfoViewModel> set = this.CreateBindingSet<SoundprocessorInfoView, SoundprocessorInfoViewModel>();
			ViewGroup parent = FindViewById<ViewGroup>(Resource.Id.sp_information_scrollableView);
		    TextView firmwareRevisionTextView = FindViewById<TextView>(Resource.Id.build_version_text_view);
		    set.Bind(firmwareRevisionTextView).To((SoundprocessorInfoViewModel vm) => vm.HardwareFirmwareRevision);
		    ProcessorInfoViewHolder processorInfoViewHolder = new ProcessorInfoViewHolder(ApplicationContext, set);
			// SideFirst is shown as the right side and SideSecond as the left side.
			if (ViewModel.SideFirst != null)
			{
				processorInfoViewHolder.InflateInfo(Side.Right, parent, false);
			}
			if (ViewModel.SideSecond != null)
			{
				processorInfoViewHolder.InflateInfo(Side.Left, parent, true);
			}
			// Applied last so that the bindings added by both InflateInfo calls take effect.
			set.Apply();
		}

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            ViewModel.CloseCommand.Execute(null);
            TransitionHelper.OverrideBackTransition(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }
    }
}
