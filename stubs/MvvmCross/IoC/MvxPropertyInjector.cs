// Stand-in for MvvmCross's MvxPropertyInjector: only constructed by LinkerPleaseInclude, nothing is injected.
namespace MvvmCross.IoC
{
    public class MvxPropertyInjector
    {
    }
}
