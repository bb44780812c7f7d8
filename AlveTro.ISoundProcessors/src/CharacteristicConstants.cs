/*
 * Holds the Bluetooth GATT characteristic UUIDs used with a sound processor as string constants
 * and offers them three ways: base names, descriptive aliases that point to the same strings, and
 * three static lists. The lists group UUIDs for sound-processor-level reads, per-program reads and
 * notifications. Every value is const or static, so no instance is needed to reach any of them.
 */
using System.Collections.Generic;

namespace AlveTro.ISoundProcessors
{
    public class CharacteristicConstants
    {

        public CharacteristicConstants()
        {

        }

        /// <summary>
        /// Four-hex-digit values such as 2A00 are 16-bit short forms of standard Bluetooth
        /// characteristics (device name, manufacturer, model, serial number, firmware and hardware
        /// revision); the long values are 128-bit custom UUIDs written in uppercase hex.
        /// </summary>
        public const string SOUND_PROCESSOR_SIDE = "75861404-5156-D0F2-CD91-45B41F8BB832";
        public const string DEVICE_NAME = "2A00";
        public const string CURRENT_ACTIVE_PROGRAM = "DC82F820-63AC-F82F-1E89-372FDE4151F4";
        public const string PROGRAM_NAME = "75BB97E1-7A25-BE3F-761F-347A4EAC0ECE";
        public const string PROGRAM_CATEGORY = "D6709E73-DF85-2BBF-1A32-B84F217BA6AD";
        public const string MIC_VOLUME = "32C9322D-6B17-11CF-0234-6F0DA5EAFD75";
        public const string STREAM_VOLUME = "054E99C7-FF34-1C12-59CD-E2C20D2E6743";
        public const string MANUFACTURER_NAME = "2A29";
        public const string SOUND_PROCESSOR_MODEL = "2A24";
        public const string SOUND_PROCESSOR_SERIAL_NUMBER = "2A25";
        public const string SOUND_PROCESSOR_FW_REVISION = "2A26";
        public const string SOUND_PROCESSOR_HW_REVISION = "2A27";
        public const string MELODY_PLAYER = "23E2FAF2-EE21-4A38-9A9A-9AF67E44AE09";
        public const string AVAILABLE_PROGRAMS = "6726C057-9F99-0F3A-0BA6-D331181B1525";
        public const string FITTED_PROGRAMS = "85FE7725-107B-4AFD-B418-D95050637646";
        public const string GAIN_DATA = "9062FD9D-153C-487F-ACB8-6A5FE8AABCEF";
        public const string BATTERY_LEVEL = "86E2C601-D90A-2628-19B9-BDB38D5C7CF0";
        public const string OWN_ID = "12D5340C-2973-82BC-B8DC-DB77316D345D";
        public const string OTHER_ID = "D358BB3A-F56E-59C4-76D9-B668DF6AE448";
        public const string PROGRAM_DATA_SELECTOR = "30F2AF33-8C1E-6C27-AA38-A3C842D355AD";
        public const string LAST_FITTED_ID = "B3FAD9CB-2064-4658-BA99-AFF6DCB77FF7";
        public const string DATA_LOGGING = "3E251569-9A5E-4B05-8E97-D6420AE28BE4";

        public const string LED_INDICATOR = "92EE3BF1-C224-41A9-BD00-B56904D0A081";
        public const string INTERNAL_COMPOSITE = "C3F37063-8778-4831-9272-9F344CA21056";
        public const string EAR_PIECE_CONFIGURATION = "C42D87EA-2D5A-44FB-B682-FD699BC6414A";

        /// <summary>
        /// Each alias is a const bound to a base constant, so both names yield the same string and
        /// changing the base also changes the alias. For example, DataCommandCharacteristicUuid is
        /// CURRENT_ACTIVE_PROGRAM, so finding every use of one UUID means searching for both names.
        /// </summary>
        public const string MicBaseLevelCharacteristicUuid = MIC_VOLUME;
        public const string StreamLevelCharacteristicUuid = STREAM_VOLUME;
        public const string DataCommandCharacteristicUuid = CURRENT_ACTIVE_PROGRAM;
        public const string BatteryLevelCharacteristicUuid = BATTERY_LEVEL;
        public const string MelodyCharacteristicUuid = MELODY_PLAYER;
        public const string DataLoggingCharacteristicUuid = DATA_LOGGING;
        public const string WirelessDeviceSideCharacteristicUuid = SOUND_PROCESSOR_SIDE;
        public const string WirelessDeviceOtherStringCharacteristicUuid = OTHER_ID;
        public const string DataSelCharacteristicUuid = PROGRAM_DATA_SELECTOR;
        public const string GetAvailableProgramsCharacteristicUuid = AVAILABLE_PROGRAMS;
        /// <summary>
        /// The processor's composite status record (active slot, levels, program mask, fitting id)
        /// and the ear piece configuration whose first byte tells whether control sync is disabled.
        /// </summary>
        public const string GetDataCharacteristicUuid = INTERNAL_COMPOSITE;
        public const string ControlSyncDisabledCharacteristicUuid = EAR_PIECE_CONFIGURATION;

        /// <summary>
        /// Nine UUIDs read at sound-processor level. As a static readonly List, only the reference
        /// is fixed: an Add or Remove through it changes the single shared list for every user.
        /// </summary>
        public static readonly List<string> SOUND_PROCESSOR_CHARACTERISTICS_TO_READ = new List<string>()
        {
            SOUND_PROCESSOR_SIDE,
            MIC_VOLUME,
            STREAM_VOLUME,
            MELODY_PLAYER,
            BATTERY_LEVEL,
            LAST_FITTED_ID,
            DATA_LOGGING,
            CURRENT_ACTIVE_PROGRAM,
            PROGRAM_DATA_SELECTOR
        };

        /// <summary>
        /// Per-program characteristics: gain data, program name and program category.
        /// </summary>
        public static readonly List<string> PROGRAM_CHARACTERISTICS_TO_READ = new List<string>()
        {
             GAIN_DATA,
             PROGRAM_NAME,
             PROGRAM_CATEGORY
        };

        /// <summary>
        /// UUIDs grouped for notifications: battery level, microphone and stream volume, and the
        /// current active program. This list is shared and mutable in the same way as the lists
        /// above.
        /// </summary>
        public static readonly List<string> CHARACTERISTICS_WITH_NOTIFICATIONS = new List<string>()
        {
            BATTERY_LEVEL,
            STREAM_VOLUME,
            CURRENT_ACTIVE_PROGRAM,
            MIC_VOLUME,
            STREAM_VOLUME
        };
    }
}
