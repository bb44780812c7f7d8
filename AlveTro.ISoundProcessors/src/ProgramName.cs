/*
 * String constants for program names. Because they are const, their values are compiled into every
 * caller, so changing one requires rebuilding those callers.
 */
namespace AlveTro.ISoundProcessors
{
    public class ProgramName
    {
        public const string EVERYDAY = "Everyday";
        public const string MUSIC = "Music";
        public const string NOISE = "Noise";
        public const string OUTDOOR = "Outdoor";
        public const string TV_STREAMING = "Tv streamer";
        public const string SP_SAME_EAR = "Same ear";
        public const string SP_OTHER_EAR = "Other ear";
        public const string SP_CLIP_ON = "Clip-on";
    }
}
