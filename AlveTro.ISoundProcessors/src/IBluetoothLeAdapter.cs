namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides methods to retrieve app's Bluetooth adapter instance.
    /// </summary>
    public interface IBluetoothLeAdapter
    {
        /// <returns>The platform-specific Bluetooth adapter instance.</returns>
        object CreateInstance();

        /// <summary>
        /// When this returns true, callers must pair before detecting or connecting.
        /// </summary>
        bool ShouldSoundProcessorsBePairedBeforeDetectOrConnect();

        /// <summary>
        /// When this is false, pairing status reported by the platform cannot be relied on.
        /// </summary>
        bool HasInformationAboutPairedState { get; }
    }
}
