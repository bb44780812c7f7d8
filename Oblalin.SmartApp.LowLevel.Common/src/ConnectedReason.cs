/*
 * Tells whether a connection was started by the user or restored automatically.
 */
namespace Oblalin.SmartApp.LowLevel.Common
{
    public enum ConnectedReason { ConnectedByUser, AutoReconnected }
}
