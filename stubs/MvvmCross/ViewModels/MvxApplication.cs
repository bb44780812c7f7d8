// Stand-in for MvvmCross's MvxApplication: the app's Initialize, which registers the app start.
namespace MvvmCross.ViewModels
{
    public class MvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
        }
    }
}
