/*
 * Shared string and numeric constants: manufacturer and model names, scan and wait timings,
 * program and slot limits, and byte offsets into gain and data-logging records. All members except
 * the model array are const.
 */
namespace AlveTro.ISoundProcessors
{
    public class Constants
    {
        public const string UNKNOWN = "Unknown";
        public const string CALLANO = "Callano";
        public const string GN_RESOUND = "ReSound";
        public const string JOE_SOUNDPROCESSOR_MODEL = "Oblalin 5";
        public const string THOR_SOUNDPROCESSOR_MODEL = "Oblalin 5 SuperPower";
        public const string AVERELL_SOUNDPROCESSOR_MODEL = "Oblalin 5 Power";
        public const string LINX_SOUNDPROCESSOR_MODEL = "LiNX 961";
        public const string LINX2_1_SOUNDPROCESSOR_MODEL = "LS962-DRW";
        public const string LINX2_SOUNDPROCESSOR_MODEL = "LS961-DRW";
        public const string DEMO_SOUNDPROCESSOR_MODEL = "Demo";

        /// <summary>
        /// This is an instance field rather than a const or static, so reading it needs a Constants
        /// object. It holds four model names and leaves out AVERELL, LINX2_1 and DEMO.
        /// </summary>
        public string[] SUPPORTED_SOUND_PROCESSOR_MODELS = {JOE_SOUNDPROCESSOR_MODEL, THOR_SOUNDPROCESSOR_MODEL, LINX_SOUNDPROCESSOR_MODEL, LINX2_SOUNDPROCESSOR_MODEL };

        /// <summary>
        /// 20 * 60 * 1000 = 1,200,000, which is twenty minutes if read as milliseconds.
        /// </summary>
        public const int BLE_SCANNING_TIME = 20 * 60 * 1000;
        public const int PERIPHERAL_EVENTS_WAITING_TIME = 7000;
        public const int SLEEP_TIME_BETWEEN_READING_DETECT_INFO = 100;
        public const int NUMBER_OF_RETRIES_WHEN_DISCOVERING_SERVICES_AND_CHARACTERISTICS = 1;
        public const int RSSI_LEVEL_READING_TIME = 1300;
        public const int MAXIMUM_NUMBER_OF_SOUND_PROCESSOR_PROGRAMS = 11;
        public const int NUMBER_OF_GAIN_DATA_BYTES = 12;
        /// <summary>
        /// With NUMBER_OF_GAIN_DATA_BYTES = 12, indices run from 0 to 11, so bass, treble and
        /// cutoff selector at 9, 10 and 11 are the last three bytes.
        /// </summary>
        public const int GAIN_DATA_BASS_LEVEL_OFFSET = 9;
        public const int GAIN_DATA_TREBLE_LEVEL_OFFSET = 10;
        public const int GAIN_DATA_CUTOFF_FREQUENCY_SELECTOR_OFFSET = 11;
        public const int GAIN_DATA_CUTOFF_FREQUENCY_INDEX = 4;
        public const int VOLUME_AND_STREAM_LEVEL_WHEN_SP_MUTED = 0;
        /// <summary>
        /// 0xab is 171.
        /// </summary>
        public const int DEFAULT_VOLUME_AND_STREAM_WHEN_SP_UNMUTED = 0xab;
        public const int GAIN_RESOLUTION_COEFFICIENT = 4;
        public const int LIVE_LISTEN_SLOT_NUMBER = 9;
        public const int PHONE_CLIP_SLOT_NUMBER = 10;
        public const int DATA_LOGG_STRUCT_LENGTH = 10;
        public const int CONTROL_SYNC_BYTE_INDEX = 0;
        public const int CONTROL_SYNC_DISABLED = 1;
    }
}
