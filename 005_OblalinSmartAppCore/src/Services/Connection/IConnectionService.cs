namespace Oblalin.SmartApp.Core.Services.Connection
{
    /// <summary>
    /// How the processors are connected; it decides which side value programs are stored under.
    /// </summary>
    public enum ConnectionMode
    {
        Unilateral,
        Bilateral,
        BilateralSync
    }

    /// <summary>
    /// Why the connection state last changed, by the user or otherwise.
    /// </summary>
    public enum ConnectionChangeReason
    {
        ConnectedByUser,
        AutoReconnected,
        ConnectionLost,
        DisconnectedByUser
    }
}
