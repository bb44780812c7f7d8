// Stand-in for MvvmCross's MvxViewModel<TParameter>: a view model that must take its navigation parameter.
namespace MvvmCross.ViewModels
{
    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
