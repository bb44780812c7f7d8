// Stand-in for MvvmCross's IMvxViewModel<TParameter>: a view model that is handed a navigation parameter.
namespace MvvmCross.ViewModels
{
    public interface IMvxViewModel<TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }
}
