// Stand-in for MvvmCross's IMvxAndroidViewPresenter: the Android view presenter.
using MvvmCross.Presenters;

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }
}
