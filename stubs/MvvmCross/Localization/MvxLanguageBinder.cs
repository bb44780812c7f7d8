// Stand-in for MvvmCross's MvxLanguageBinder: looks names up in the registered text provider under a fixed namespace and type.
namespace MvvmCross.Localization
{
    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string namespaceName;
        private readonly string typeName;

        public MvxLanguageBinder(string namespaceName, string typeName)
        {
            this.namespaceName = namespaceName;
            this.typeName = typeName;
        }

        public string GetText(string entryKey)
        {
            return Mvx.IoCProvider.Resolve<IMvxTextProvider>().GetText(namespaceName, typeName, entryKey);
        }
    }
}
