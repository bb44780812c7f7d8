/*
 * Holds constants shared across the core: localization folder and namespace names, string keys for
 * user settings, analytics dimension indices, and two lookups. Program names map to icon indices,
 * and melodies map to how long to wait for them to play. Visual indications are timed by first
 * mapping them to a melody, so an indication and its melody always wait the same time.
 */
using AlveTro.ISoundProcessors;

namespace Oblalin.SmartApp.Core
{
    public class Constants
    {
        /// <summary>
        /// Used together with LocalizationRootFolder, which is a relative path written with forward
        /// slashes.
        /// </summary>
        public const string LocalizationGeneralNamespace = "General";
        public const string LocalizationRootFolder = "Content/UI";

        /// <summary>
        /// The 1600, 2400 and 3200 cases below are written out rather than computed from this
        /// value, so changing it alone breaks the 800-step pattern for program melodies.
        /// </summary>
        private const int DEFAULT_PLAY_MELODY_TIMEOUT_IN_MILLISECOND = 800;

        /// <summary>
        /// Each value is a stored key, and a value need not match its field name:
        /// KeyUserHasSelectedShareInformationForApplicationVersion stores under a shorter
        /// "ForAppVersion" key. Renaming a value would stop settings saved under the old key from
        /// being found.
        /// </summary>
        public class UserSettings
        {
            public const string KeyDemoMode                                                     = "DemoMode";
            public const string KeyDemoModeIsBilateral                                          = "DemoModeIsBilateral";
            public const string KeyGoogleAnalyticsAreEnabled                                    = "GoogleAnalytics";
            public const string KeySerialLeftSide                                               = "SerialLeftSide";
            public const string KeyFittingIdLeftSide                                            = "FittingIdLeftSide";
            public const string KeySerialRightSide                                              = "SerialRightSide";
            public const string KeyFittingIdRightSide                                           = "FittingIdRightSide";
            public const string KeyApplicationStartCount                                        = "ApplicationStartCount";
            public const string KeyLastSeenLeftAtLongitude                                      = "LastSeenLeftAtLongitude";
            public const string KeyLastSeenLeftAtLatitude                                       = "LastSeenLeftAtLatitude";
            public const string KeyLastSeenLeftAccuracy                                         = "LastSeenLeftAccuracy";
            public const string KeyLastSeenRightAtLongitude                                     = "LastSeenRightAtLongitude";
            public const string KeyLastSeenRightAtLatitude                                      = "LastSeenRightAtLatitude";
            public const string KeyLastSeenRightAccuracy                                        = "LastSeenRightAccuracy";
            public const string KeyRepositoryVersion                                            = "RepositoryVersion";
            public const string KeyNotificationsAreEnabled                                      = "NotificationsAreEnabled";
            public const string KeyLeftSoundProcessorIdentifier                                 = "LeftSoundProcessorIdentifier";
            public const string KeyRightSoundProcessorIdentifier                                = "RightSoundProcessorIdentifier";
            public const string KeyUserReviewedCustomerServiceForApplicationVersion             = "UserReviewedCustomerServiceForApplicationVersion";
            public const string KeyUserReviewedCallanoFamilyForApplicationVersion              = "UserReviewedCallanoFamilyForApplicationVersion";
            public const string KeyUserHasSelectedShareInformationForApplicationVersion         = "UserHasSelectedShareInformationForAppVersion";
            public const string KeyCurrentDeviceContentType                                     = "CurrentDeviceContentType";
            public const string KeyPushDeviceToken                                              = "PushDeviceToken";
            public const string KeyConnectionMode                                               = "ConnectionMode";

        }

        /// <summary>
        /// The dimension indices in use are 1, 2 and 4; none of these constants uses 3.
        /// </summary>
        public class GoogleAnalytics
        {
            public const string TRACKER_ID = "YOUR_TRACKER_ID";
            public const int DIMENSION_INDEX_MODEL = 1;
            public const int DIMENSION_INDEX_SIDE = 2;
            public const int DIMENSION_INDEX_CALLANO_ID = 4;
        }

        /// <summary>
        /// The match is exact and case-sensitive, because a switch on a string compares ordinally.
        /// Indices 5 and 6 are never returned.
        /// </summary>
        public static int GetIconIndexForProgramName(string programName)
        {
            switch (programName)
            {
                case "Everyday": return 1;
                case "Noise": return 2;
                case "Music": return 3;
                case "Outdoor": return 4;
                case "Clip-on": return 7;
                case "Other ear": return 8;
                case "Same ear": return 9;
            }

            // Any unmatched name, null included, gets 1, the same index as "Everyday"; for
            // example, "everyday" in lower case also falls through to 1.
            return 1;
        }

        /// <summary>
        /// Returns how long to wait, in milliseconds, for a melody to finish. Program N selected
        /// plays N tones, in steps of 800: 800, 1600, 2400, 3200. The low-battery warning waits
        /// 8000. Any melody not listed gets 800.
        /// </summary>
        internal static int GetDelayTimeForMelody(Melody melody) {
            switch (melody) {
                case Melody.Program2Selected:
                    return 1600;
                case Melody.Program3Selected:
                    return 2400;
                case Melody.Program4Selected:
                    return 3200;
                case Melody.LowBatteryWarning:
                    return 8000;
                default:
                    // For example, Program1Selected, VolumeChange and SoundProcessorOn all land
                    // here and wait 800.
                    return DEFAULT_PLAY_MELODY_TIMEOUT_IN_MILLISECOND;
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any indication that the melody mapping lacks. For
        /// example, Program5Selected maps to Program4Selected and waits 3200, while VolumeChange
        /// maps to VolumeChange and waits the default 800.
        /// </summary>
        internal static int GetDelayTimeForVisualIndication(VisualIndication visualIndication)
        {
            return GetDelayTimeForMelody(visualIndication.GetMelodyPatternForVisualIndication());
        }
    }
}
