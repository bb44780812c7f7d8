/*
 * Navigation argument holding a program id for editing together with a read-only AddProgram flag.
 */
namespace Oblalin.SmartApp.Core.Services.Naviagation
{
    public class NavigationParameterProgramEdit
    {
        public NavigationParameterProgramEdit(string programId, bool addProgram)
        {
            ProgramId = programId;
            AddProgram = addProgram;
        }

        public string ProgramId { get; }

        public bool AddProgram { get; }
    }
}
