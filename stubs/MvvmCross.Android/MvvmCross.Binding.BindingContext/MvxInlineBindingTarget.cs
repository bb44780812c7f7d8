// Stand-in for MvvmCross's MvxInlineBindingTarget<TViewModel>: only the type of an unused PagingView property.
namespace MvvmCross.Binding.BindingContext
{
    public class MvxInlineBindingTarget<TViewModel>
    {
    }
}
