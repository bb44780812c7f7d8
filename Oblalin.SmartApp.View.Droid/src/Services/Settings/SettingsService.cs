/*
 * Android implementation of the app's settings. Each value is kept in the default
 * SharedPreferences under a key from Core.Constants.UserSettings, and every setter commits at
 * once. While the stored start count is 0, the constructor turns on demo mode, resets the device
 * and location values, records the repository version and turns notifications on. Demo mode
 * changes many properties: the serial, fitting id and sound processor getters return fixed demo
 * values, and their setters store nothing while it is on. The version and build number are read
 * from the package manager rather than stored, and the push token lives only in memory.
 */
using Android.Content;
using Android.Preferences;

using Audiology.General;

using Oblalin.SmartApp.Core.Services.Settings;

namespace Oblalin.SmartApp.View.Droid.Services.Settings
{
    public class SettingsService
        : SettingsServiceBase
    {
        #region Attributes

        private readonly Context applicationContext;

        private readonly ISharedPreferences sharedPreferences;

        #endregion

        #region Constructor

        public SettingsService(Context applicationContext)
        {
            this.applicationContext = applicationContext;
            sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(applicationContext);
            // This runs on every construction while the stored count is still 0, because this
            // class never changes the count itself.
            if (ApplicationStartCount == 0)
            {
                // Force new DEMO mode
                DemoMode = true;
                SerialLeftSide = string.Empty;
                FittingIdLeftSide = string.Empty;
                SerialRightSide = string.Empty;
                FittingIdRightSide = string.Empty;

                LastSeenLeftAtLatitude = 0;
                LastSeenLeftAtLongitude = 0;
                LastSeenLeftAccuracy = 0;
                LastSeenRightAtLatitude = 0;
                LastSeenRightAtLongitude = 0;
                LastSeenRightAccuracy = 0;

                // The version name and build code are joined by a dot. For example, version 2.1
                // with build 45 gives "2.1.45".
                RepositoryVersion = $"{ApplicationVersion}.{ApplicationBuildNumber}";

                NotificationsAreEnabled = true;
            }
        }

        #endregion

        #region DemoMode

        public override bool DemoMode
        {
            // A key that was never stored reads as false.
            get { return sharedPreferences.GetBoolean(Core.Constants.UserSettings.KeyDemoMode, false); }
            // Commit writes to storage synchronously before the setter returns.
            set { sharedPreferences.Edit().PutBoolean(Core.Constants.UserSettings.KeyDemoMode, value).Commit(); }
        }

        public override bool DemoModeIsBilateral
        {
            get { return sharedPreferences.GetBoolean(Core.Constants.UserSettings.KeyDemoModeIsBilateral, false); }
            set { sharedPreferences.Edit().PutBoolean(Core.Constants.UserSettings.KeyDemoModeIsBilateral, value).Commit(); }
        }

        #endregion

        #region GoogleAnalytics

        public override bool GoogleAnalyticsAreEnabled
        {
            get { return sharedPreferences.GetBoolean(Core.Constants.UserSettings.KeyGoogleAnalyticsAreEnabled, false); }
            set { sharedPreferences.Edit().PutBoolean(Core.Constants.UserSettings.KeyGoogleAnalyticsAreEnabled, value).Commit(); }
        }

        #endregion

        #region UserReviewedCustomerService

        /// <summary>
        /// True only when the stored version equals the current ApplicationVersion. For example, a
        /// flag stored under "2.0" reads false once the app reports "2.1", so the review is asked
        /// for again per version.
        /// </summary>
        public override bool UserReviewedCustomerService
        {
            get
            {
                if (UserReviewedCustomerServiceForAppVersion == null) return false;
                return UserReviewedCustomerServiceForAppVersion.Equals(ApplicationVersion);
            }
            set
            {
                // True stores the current version. False stores null, which SharedPreferences
                // treats as removing the key, so the getter then sees null.
                if (value)
                {
                    UserReviewedCustomerServiceForAppVersion = ApplicationVersion;
                }
                else
                {
                    UserReviewedCustomerServiceForAppVersion = null;
                }
            }
        }

        public override string UserReviewedCustomerServiceForAppVersion
        {
            get { return sharedPreferences.GetString(Core.Constants.UserSettings.KeyUserReviewedCustomerServiceForApplicationVersion, null); }
            set
            {
                sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeyUserReviewedCustomerServiceForApplicationVersion, value).Commit();
            }
        }

        #endregion

        #region UserReviewedCallanoFamily

        /// <summary>
        /// Same per-version pattern as UserReviewedCustomerService, with its own key.
        /// </summary>
        public override bool UserReviewedCallanoFamily
        {
            get
            {
                if (UserReviewedCallanoFamilyForAppVersion == null) return false;
                return UserReviewedCallanoFamilyForAppVersion.Equals(ApplicationVersion);
            }
            set
            {
                if (value)
                {
                    UserReviewedCallanoFamilyForAppVersion = ApplicationVersion;
                }
                else
                {
                    UserReviewedCallanoFamilyForAppVersion = null;
                }
            }
        }

        public override string UserReviewedCallanoFamilyForAppVersion
        {
            get { return sharedPreferences.GetString(Core.Constants.UserSettings.KeyUserReviewedCallanoFamilyForApplicationVersion, null); }
            set
            {
                sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeyUserReviewedCallanoFamilyForApplicationVersion, value).Commit();
            }
        }

        #endregion

        #region ShareInformation

        /// <summary>
        /// Same per-version pattern again. Any change of the version name resets the choice to
        /// false.
        /// </summary>
        public override bool UserHasSelectedShareInformation
        {
            get
            {
                if (UserHasSelectedShareInformationForAppVersion == null) return false;
                return UserHasSelectedShareInformationForAppVersion.Equals(ApplicationVersion);
            }
            set
            {
                if (value)
                {
                    UserHasSelectedShareInformationForAppVersion = ApplicationVersion;
                }
                else
                {
                    UserHasSelectedShareInformationForAppVersion = null;
                }
            }
        }

        public override string UserHasSelectedShareInformationForAppVersion
        {
            get
            {
                return sharedPreferences.GetString(Core.Constants.UserSettings.KeyUserHasSelectedShareInformationForApplicationVersion, null);
            }
            set
            {
                sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeyUserHasSelectedShareInformationForApplicationVersion, value).Commit();
            }
        }

        #endregion        

        #region Serial and FittingId

        /// <summary>
        /// In demo mode the getter returns "DEMO_LEFT" and the setter ignores writes. The stored
        /// real serial is kept and returns once demo mode is off.
        /// </summary>
        public override string SerialLeftSide
        {
            get
            {
                if (DemoMode) return "DEMO_LEFT";
                return sharedPreferences.GetString(Core.Constants.UserSettings.KeySerialLeftSide, null);
            }
            set
            {
                if (!DemoMode) { sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeySerialLeftSide, value).Commit(); }
            }
        }

        /// <summary>
        /// The demo fitting id is "1". Outside demo mode, null means nothing has been stored yet.
        /// </summary>
        public override string FittingIdLeftSide
        {
            get
            {
                if (DemoMode) return "1";
                return sharedPreferences.GetString(Core.Constants.UserSettings.KeyFittingIdLeftSide, null);
            }
            set
            {
                if (!DemoMode) { sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeyFittingIdLeftSide, value).Commit(); }
            }
        }

        /// <summary>
        /// A bilateral demo reports "DEMO_RIGHT", and a one-sided demo reports an empty string.
        /// Outside demo mode, null means never stored.
        /// </summary>
        public override string SerialRightSide
        {
            get
            {
                if (DemoMode)
                {
                    if (DemoModeIsBilateral == false) return string.Empty;
                    return "DEMO_RIGHT";
                }
                return sharedPreferences.GetString(Core.Constants.UserSettings.KeySerialRightSide, null);
            }
            set
            {
                if (!DemoMode) { sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeySerialRightSide, value).Commit(); }
            }
        }

        /// <summary>
        /// Mirrors SerialRightSide: "2" for a bilateral demo, empty for a one-sided demo.
        /// </summary>
        public override string FittingIdRightSide
        {
            get
            {
                if (DemoMode)
                {
                    if (DemoModeIsBilateral == false) return string.Empty;
                    return "2";
                }
                return sharedPreferences.GetString(Core.Constants.UserSettings.KeyFittingIdRightSide, null);
            }
            set
            {
                if (!DemoMode) { sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeyFittingIdRightSide, value).Commit(); }
            }
        }
        #endregion

        #region Location tracking

        /// <summary>
        /// It defaults to 0 when absent, which is the first-start test in the constructor.
        /// </summary>
        public override int ApplicationStartCount
        {
            get { return sharedPreferences.GetInt(Core.Constants.UserSettings.KeyApplicationStartCount, 0); }
            set { sharedPreferences.Edit().PutInt(Core.Constants.UserSettings.KeyApplicationStartCount, value).Commit(); }
        }

        /// <summary>
        /// SharedPreferences has no double type, so each coordinate is stored as the 64-bit pattern
        /// of the double inside a long. This round-trips exactly, and a missing key gives 0.0.
        /// </summary>
        public override double LastSeenLeftAtLongitude
        {
            get { return System.BitConverter.Int64BitsToDouble(sharedPreferences.GetLong(Core.Constants.UserSettings.KeyLastSeenLeftAtLongitude, 0L)); }
            set
            { sharedPreferences.Edit().PutLong(Core.Constants.UserSettings.KeyLastSeenLeftAtLongitude, System.BitConverter.DoubleToInt64Bits(value)).Commit(); }
        }

        public override double LastSeenLeftAtLatitude
        {
            get { return System.BitConverter.Int64BitsToDouble(sharedPreferences.GetLong(Core.Constants.UserSettings.KeyLastSeenLeftAtLatitude, 0L)); }
            set
            { sharedPreferences.Edit().PutLong(Core.Constants.UserSettings.KeyLastSeenLeftAtLatitude, System.BitConverter.DoubleToInt64Bits(value)).Commit(); }
        }

        public override double LastSeenLeftAccuracy
        {
            get { return System.BitConverter.Int64BitsToDouble(sharedPreferences.GetLong(Core.Constants.UserSettings.KeyLastSeenLeftAccuracy, 0L)); }
            set
            { sharedPreferences.Edit().PutLong(Core.Constants.UserSettings.KeyLastSeenLeftAccuracy, System.BitConverter.DoubleToInt64Bits(value)).Commit(); }
        }

        public override double LastSeenRightAtLongitude
        {
            get { return System.BitConverter.Int64BitsToDouble(sharedPreferences.GetLong(Core.Constants.UserSettings.KeyLastSeenRightAtLongitude, 0L)); }
            set
            { sharedPreferences.Edit().PutLong(Core.Constants.UserSettings.KeyLastSeenRightAtLongitude, System.BitConverter.DoubleToInt64Bits(value)).Commit(); }
        }

        public override double LastSeenRightAtLatitude
        {
            get { return System.BitConverter.Int64BitsToDouble(sharedPreferences.GetLong(Core.Constants.UserSettings.KeyLastSeenRightAtLatitude, 0L)); }
            set
            { sharedPreferences.Edit().PutLong(Core.Constants.UserSettings.KeyLastSeenRightAtLatitude, System.BitConverter.DoubleToInt64Bits(value)).Commit(); }
        }

        public override double LastSeenRightAccuracy
        {
            get { return System.BitConverter.Int64BitsToDouble(sharedPreferences.GetLong(Core.Constants.UserSettings.KeyLastSeenRightAccuracy, 0L)); }
            set
            { sharedPreferences.Edit().PutLong(Core.Constants.UserSettings.KeyLastSeenRightAccuracy, System.BitConverter.DoubleToInt64Bits(value)).Commit(); }
        }
        #endregion

        #region Repository Version

        /// <summary>
        /// Written in the "version.build" form on first start.
        /// </summary>
        public override string RepositoryVersion
        {
            get { return sharedPreferences.GetString(Core.Constants.UserSettings.KeyRepositoryVersion, null); }
            set { sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeyRepositoryVersion, value).Commit(); }
        }

        #endregion

        #region Application Version and Build

        /// <summary>
        /// VersionCode returned as a string and read fresh on every access.
        /// </summary>
        public override string ApplicationBuildNumber
        {
            get { return $"{applicationContext.PackageManager.GetPackageInfo(applicationContext.PackageName, 0).VersionCode}"; }
        }

        /// <summary>
        /// Parsed from the manifest meta-data entry with the current culture. A missing entry
        /// throws rather than yielding null.
        /// </summary>
        public override System.DateTime? ApplicationBuildDate
        {
            get
            {
                return System.DateTime.Parse((string)applicationContext.PackageManager
                    .GetApplicationInfo(applicationContext.PackageName, Android.Content.PM.PackageInfoFlags.MetaData).MetaData.Get("bahasmart.build.date"));
            }
        }

        /// <summary>
        /// When the package has no version name, "Unknown" is returned. The per-version flags above
        /// compare against this value.
        /// </summary>
        public override string ApplicationVersion => $"{applicationContext.PackageManager.GetPackageInfo(applicationContext.PackageName, 0).VersionName ?? "Unknown"}";

        public override string ApplicationArticleNumber => "P736025";

        public override string ApplicationUDINumber => "09321502034180";
        #endregion

        #region Notifications

        /// <summary>
        /// The default is false, but the first-start block sets it to true.
        /// </summary>
        public override bool NotificationsAreEnabled
        {
            get { return sharedPreferences.GetBoolean(Core.Constants.UserSettings.KeyNotificationsAreEnabled, false); }
            set { sharedPreferences.Edit().PutBoolean(Core.Constants.UserSettings.KeyNotificationsAreEnabled, value).Commit(); }
        }
        #endregion

        #region SoundProcessor

        /// <summary>
        /// Demo mode gives an empty string. A side that was never stored gives null, and Unknown or
        /// any other side gives an empty string.
        /// </summary>
        public override string GetSoundProcessorIdentifier(Side side)
        {
            if (DemoMode) return string.Empty;

            switch (side)
            {
                case Side.Right:
                    return sharedPreferences.GetString(Core.Constants.UserSettings.KeyRightSoundProcessorIdentifier, null);
                case Side.Left:
                    return sharedPreferences.GetString(Core.Constants.UserSettings.KeyLeftSoundProcessorIdentifier, null);
                default:
                    return string.Empty;
            }
        }

        public override void SetSoundProcessorIdentifier(Side side, string identifier)
        {
            // Unknown is never stored. Any side other than Right is written under the left
            // key.
            if (!DemoMode && side != Side.Unknown)
            {
                string keyString = side == Side.Right ? Core.Constants.UserSettings.KeyRightSoundProcessorIdentifier : Core.Constants.UserSettings.KeyLeftSoundProcessorIdentifier;
                sharedPreferences.Edit().PutString(keyString, identifier).Commit();
            }
        }

        #endregion

        #region DeviceContent

        /// <summary>
        /// Casts the stored int back to the enum. Values written by SetContentSetting round-trip
        /// exactly.
        /// </summary>
        public override Core.Services.Connection.ContentSetting GetContentSetting()
        {
            return (Core.Services.Connection.ContentSetting)CurrentContentSetting;
        }

        /// <summary>
        /// For example, "Oblalin 5 Power" stores Averell as its int value.
        /// </summary>
        public override void SetContentSetting(string fromModel)
        {
            var deviceType = Core.Services.Connection.ContentSetting.Default;
            // Only these two exact model strings are recognised. Any other model, including a
            // different case, stores Default.
            switch (fromModel)
            {
                case "Oblalin 5 SuperPower":
                    deviceType = Core.Services.Connection.ContentSetting.Thor;
                    break;
                case "Oblalin 5 Power":
                    deviceType = Core.Services.Connection.ContentSetting.Averell;
                    break;
            }

            CurrentContentSetting = (int)deviceType;
        }

        #endregion

        #region Push

        /// <summary>
        /// Not persisted. It holds a value only for the life of this instance.
        /// </summary>
        public override string PushDeviceToken { get; set; }

        #endregion

        #region ConnectionMode

        public override string ConnectionMode
        {
            get { return sharedPreferences.GetString(Core.Constants.UserSettings.KeyConnectionMode, null); }
            set { sharedPreferences.Edit().PutString(Core.Constants.UserSettings.KeyConnectionMode, value).Commit(); }
        }

        #endregion

        #region Privat Storage

        /// <summary>
        /// The content setting is kept as an int, because SharedPreferences has no enum type. A key
        /// that was never written reads as 0.
        /// </summary>
        private int CurrentContentSetting
        {
            get { return sharedPreferences.GetInt(Core.Constants.UserSettings.KeyCurrentDeviceContentType, 0); }
            set { sharedPreferences.Edit().PutInt(Core.Constants.UserSettings.KeyCurrentDeviceContentType, value).Commit(); }
        }

        #endregion
    }
}
