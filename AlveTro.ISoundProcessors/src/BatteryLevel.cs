namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Sound processor battery level.
    /// </summary>
    public enum BatteryLevel
    {
        Low,
        Mid,
        High
    }
}
