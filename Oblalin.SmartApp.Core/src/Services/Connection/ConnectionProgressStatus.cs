/*
 * Lists the stages a connection attempt can report, from searching through synchronization,
 * refitting and failure.
 */
namespace Oblalin.SmartApp.Core.Services.Connection
{
    public enum ConnectionProgressStatus
    {
        /// <summary>
        /// Unknown is value zero, so an unset field reads Unknown.
        /// </summary>
        Unknown,
        Searching,
        NoDevicesFound,
        Connecting,
        Connected,
        Disconnected,
        Failed,
        SynchronizationPerformed,
        SynchronizationPerformedNoProgramChanged,
        RefittingStarted,
        RefittingFinished,
        BluetoothStateOff
    }
}
