/*
 * Holds the app's settings: demo mode, analytics and sharing consent, and review flags. It also
 * keeps last-seen coordinates, serial numbers and fitting IDs for each side, the start count and
 * build information. The rest covers the repository version, notification and push settings, the
 * content setting and the connection mode.
 */
using System;

using Audiology.General;

using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.Core.Services.Settings
{
	public interface ISettingsService
	{
		bool DemoMode { get; set; }
		bool DemoModeIsBilateral { get; set; }

		bool GoogleAnalyticsAreEnabled { get; set; }

		bool UserHasSelectedShareInformation { get; set; }
		/// <summary>
		/// Each consent or review flag is paired with a version string property of its own.
		/// </summary>
		string UserHasSelectedShareInformationForAppVersion { get; set; }

		bool UserReviewedCustomerService { get; set; }
		string UserReviewedCustomerServiceForAppVersion { get; set; }

		bool UserReviewedCallanoFamily { get; set; }
		string UserReviewedCallanoFamilyForAppVersion { get; set; }

		/// <summary>
		/// Coordinates are kept as separate doubles for each side rather than as a single location
		/// object.
		/// </summary>
		double LastSeenLeftAtLongitude { get; set; }
		double LastSeenLeftAtLatitude { get; set; }
		double LastSeenLeftAccuracy { get; set; }
		double LastSeenRightAtLongitude { get; set; }
		double LastSeenRightAtLatitude { get; set; }
		double LastSeenRightAccuracy { get; set; }

		/// <summary>
		/// Serial numbers and fitting IDs are reachable both through these properties and through
		/// the Side-keyed methods further down.
		/// </summary>
		string SerialLeftSide { get; set; }
		string FittingIdLeftSide { get; set; }
		string SerialRightSide { get; set; }
		string FittingIdRightSide { get; set; }

		int ApplicationStartCount { get; set; }
		string ApplicationVersion { get; }
		string ApplicationBuildNumber { get; }
		/// <summary>
		/// The build date is nullable, so callers must handle a missing value.
		/// </summary>
		DateTime? ApplicationBuildDate { get; }
		string ApplicationArticleNumber { get; }
		string ApplicationUDINumber { get; }

		string RepositoryVersion { get; set; }

		bool NotificationsAreEnabled { get; set; }

		string GetSoundProcessorIdentifier(Side side);
        void SetSoundProcessorIdentifier(Side side, string identifier);
		ContentSetting GetContentSetting();
		/// <summary>
		/// The content setting is written from a model string but read back as a ContentSetting
		/// value.
		/// </summary>
		void SetContentSetting(string fromModel);

		string PushDeviceToken { get; set; }

		string ConnectionMode { get; set; }

        string GetSerialSerialNumber(Side side);
        void SetSerialNumber(Side side, string serialNumber);
        string GetFittingId(Side side);
        void SetFittingId(Side side, string fittingId);
        void ClearAllInformation(Side side);
    }
}
