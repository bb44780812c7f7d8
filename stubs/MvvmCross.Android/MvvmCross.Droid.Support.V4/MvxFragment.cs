// Stand-in for MvvmCross's MvxFragment: a support fragment showing a view model, with a binding context over it; its bindings end with its view.
using Android.Support.V4.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Droid.Support.V4
{
    public abstract class MvxFragment : Fragment, IMvxView, IMvxBindingContextOwner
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

        public override void OnDestroyView()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroyView();
        }
    }
}
