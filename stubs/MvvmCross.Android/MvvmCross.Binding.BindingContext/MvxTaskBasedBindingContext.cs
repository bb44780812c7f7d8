// Stand-in for MvvmCross's MvxTaskBasedBindingContext: only named by LinkerPleaseInclude; works as MvxBindingContext.
namespace MvvmCross.Binding.BindingContext
{
    public class MvxTaskBasedBindingContext : MvxBindingContext
    {
    }
}
