namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides and allows to change sound processor's program properties (e.g. treble, bass, name). 
    /// </summary>
    public interface ISoundProcessorProgram
    {
        // Program number starting with 1.
        int Number { get; }

        /// <summary>
        /// May match one of the ProgramName constants.
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// The treble and bass levels are stored in gain data bytes 10 and 9.
        /// </summary>
        int TrebleLevel { get; set; }
        
        int BassLevel { get; set; }

        bool IsWireless { get;}
        bool IsStreaming { get;}
        bool IsDemo { get; }
        
        /// <summary>
        /// Sets both levels together. Passing silent suppresses feedback such as a tone.
        /// </summary>
        void SetTrebleAndBassLevel(int trebleLevel, int bassLevel, bool silent);
    }
}
