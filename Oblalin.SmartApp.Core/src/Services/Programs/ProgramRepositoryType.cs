/*
 * Choices passed to SwitchToRepository; Standard is zero and the default.
 */
namespace Oblalin.SmartApp.Core.Services.Programs
{
    public enum ProgramRepositoryType
    {
        Standard,
        Demo,
        PhoneStreaming,
    }
}
