/*
 * Three connection states; Connecting is zero, so an unset value reads Connecting.
 */
namespace Oblalin.SmartApp.Core.Services.Connection
{
    public enum SoundProcessorState
    {
        Connecting,
        Connected,
        Disconnected,
    }
}
