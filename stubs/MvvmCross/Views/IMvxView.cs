// Stand-in for MvvmCross's IMvxView: a view that shows a view model.
using MvvmCross.Base;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public interface IMvxView : IMvxDataConsumer
    {
        IMvxViewModel ViewModel { get; set; }
    }
}
