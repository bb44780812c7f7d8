// Stand-in for MvvmCross's MvxFragmentActivity: a support fragment activity showing the view model that the presenter's request brought, with a binding context over it; its bindings end with it.
using Android.OS;
using Android.Support.V4.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Droid.Support.V4
{
    public abstract class MvxFragmentActivity : FragmentActivity, IMvxView, IMvxBindingContextOwner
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
