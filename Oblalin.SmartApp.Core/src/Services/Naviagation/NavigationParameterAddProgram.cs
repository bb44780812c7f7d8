/*
 * Navigation argument carrying one read-only flag for whether a program is being added.
 */
namespace Oblalin.SmartApp.Core.Services.Naviagation
{
    public class NavigationParameterAddProgram
    {
        public NavigationParameterAddProgram(bool addProgram)
        {
            AddProgram = addProgram;
        }

        public bool AddProgram { get; }
    }
}
