namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// A reason why connection state to the sound processor changed.
    /// </summary>
    public enum ConnectionChangeReason
    {
        /// <summary>
        /// A user explicitly chose to connect to the sound processor.
        /// </summary>
        ConnectedByUser,

        /// <summary>
        /// The app reconnected to the sound processor after connection was lost (is not fully supported).
        /// </summary>
        AutoReconnected,

        /// <summary>
        /// The app unexpectedly lost connection to the sound processor.
        /// </summary>
        ConnectionLost,

        /// <summary>
        /// A user explicitly chose to disconnect from the sound processor.
        /// </summary>
        DisconnectedByUser
    }
}
