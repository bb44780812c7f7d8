// Stand-in for MvvmCross's MvxActivity: an activity showing the view model that the presenter's request brought, with a binding context over it; its bindings end with it.
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    public abstract class MvxActivity : Activity, IMvxView, IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set => DataContext = value;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel ??= MvxAndroidViewPresenter.TakeViewModel(Intent);
            base.OnCreate(savedInstanceState);
        }

        protected override void OnDestroy()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroy();
        }
    }
}
