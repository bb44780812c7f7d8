/*
 * OnCreateView inflates the Volume layout with MvvmCross binding inflation. OnViewCreated then
 * binds four vertical sliders, microphone and streaming for each ear, to their slider models on
 * VolumeViewModel. BindSlider adds seven bindings per slider to one shared set, and none of them
 * takes effect until set.Apply runs after all four sliders are added.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Oblalin.SmartApp.Core.ViewModels.Volume;
using Oblalin.SmartApp.View.Droid.Controls;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Oblalin.SmartApp.View.Droid.Views
{
    [Activity(Name = "oblalin.smartapp.view.droid.views.VolumeFragment", ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.LayoutDirection)]
    public class VolumeFragment : MvxFragment
    {
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // With a null parent the layout is inflated without being attached; the fragment
            // system adds the returned view to its container.
            return this.BindingInflate(Resource.Layout.Volume, null);
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // One slider per ear and channel, each bound to its own slider model.
            var set = this.CreateBindingSet<VolumeFragment, VolumeViewModel>();
            // Each model name is a property path on VolumeViewModel, and BindSlider appends the
            // suffixes, giving paths such as SliderLeftMicrophoneModel.VolumeMin.
            BindSlider(set, view, Resource.Id.SliderLeft, "SliderLeftMicrophoneModel");
            BindSlider(set, view, Resource.Id.SliderRight, "SliderRightMicrophoneModel");
            BindSlider(set, view, Resource.Id.StreamSliderLeft, "SliderLeftStreamingModel");
            BindSlider(set, view, Resource.Id.StreamSliderRight, "SliderRightStreamingModel");
            set.Apply();
        }

        private static void BindSlider(MvxFluentBindingDescriptionSet<VolumeFragment, VolumeViewModel> set, Android.Views.View view, int sliderId, string model)
        {
            var slider = view.FindViewById<VerticalSliderControl>(sliderId);
            // The range comes first, because setting the value places the handle within it.
            set.Bind(slider).For(v => v.MinValue).To(model + ".VolumeMin");
            set.Bind(slider).For(v => v.MaxValue).To(model + ".VolumeMax");
            set.Bind(slider).For(v => v.CurrentValue).To(model + ".VolumeUserCurrent");
            set.Bind(slider).For(v => v.DisplayValue).To(model + ".VolumeDisplay");
            set.Bind(slider).For(v => v.TouchDownCommand).To(model + ".VolumeChangeBegin");
            set.Bind(slider).For(v => v.TouchUpCommand).To(model + ".VolumeChangeApply");
            set.Bind(slider).For(v => v.Disabled).To(model + ".IsDisabled");
        }
    }
}
