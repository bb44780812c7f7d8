// Stand-in for MvvmCross's MvxPresentationHint: base of the app's presentation hints.
namespace MvvmCross.ViewModels
{
    public abstract class MvxPresentationHint
    {
    }
}
