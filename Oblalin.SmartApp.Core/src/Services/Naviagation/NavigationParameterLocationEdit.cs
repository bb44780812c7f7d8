/*
 * Navigation argument holding the string ids of a location to edit and of a program.
 */
namespace Oblalin.SmartApp.Core.Services.Naviagation
{
    public class NavigationParameterLocationEdit
    {
        public NavigationParameterLocationEdit(string locationId, string programId)
        {
            LocationId = locationId;
            ProgramId = programId;
        }

        public string LocationId { get; }
        public string ProgramId { get; }
    }
}
