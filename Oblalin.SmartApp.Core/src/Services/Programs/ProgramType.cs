/*
 * Kinds of program; Unknown is zero, so an unset value reads Unknown.
 */
namespace Oblalin.SmartApp.Core.Services.Programs
{
    public enum ProgramType
    {
        Unknown,
        Original,
        Plus,
        Streaming,
        PlusStreaming,
        LiveListen
    }
}
