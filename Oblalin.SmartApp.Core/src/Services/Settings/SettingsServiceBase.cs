/*
 * Declares the app's settings as abstract properties for a derived class to store, and adds
 * per-side helpers that route a Side value to the matching left or right property. For any side
 * other than Left or Right, the getters return an empty string and the setters do nothing.
 * ClearAllInformation uses these setters together with the abstract SetSoundProcessorIdentifier to
 * reset what is kept for one side.
 */
using System;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.Core.Services.Settings
{
    public abstract class SettingsServiceBase : ISettingsService
    {
        public abstract bool DemoMode { get; set; }
        public abstract bool DemoModeIsBilateral { get; set; }
        public abstract bool GoogleAnalyticsAreEnabled { get; set; }
        public abstract bool UserHasSelectedShareInformation { get; set; }
        public abstract string UserHasSelectedShareInformationForAppVersion { get; set; }
        public abstract bool UserReviewedCustomerService { get; set; }
        public abstract string UserReviewedCustomerServiceForAppVersion { get; set; }
        public abstract bool UserReviewedCallanoFamily { get; set; }
        public abstract string UserReviewedCallanoFamilyForAppVersion { get; set; }
        /// <summary>
        /// Last-seen longitude, latitude and accuracy for each side; ClearAllInformation sets them
        /// to 0.
        /// </summary>
        public abstract double LastSeenLeftAtLongitude { get; set; }
        public abstract double LastSeenLeftAtLatitude { get; set; }
        public abstract double LastSeenLeftAccuracy { get; set; }
        public abstract double LastSeenRightAtLongitude { get; set; }
        public abstract double LastSeenRightAtLatitude { get; set; }
        public abstract double LastSeenRightAccuracy { get; set; }
        public abstract string SerialLeftSide { get; set; }
        public abstract string FittingIdLeftSide { get; set; }
        public abstract string SerialRightSide { get; set; }
        public abstract string FittingIdRightSide { get; set; }
        public abstract int ApplicationStartCount { get; set; }
        /// <summary>
        /// Read-only here: the derived class supplies these build values and this class never
        /// writes them.
        /// </summary>
        public abstract string ApplicationVersion { get; }
        public abstract string ApplicationBuildNumber { get; }
        public abstract DateTime? ApplicationBuildDate { get; }
        public abstract string ApplicationArticleNumber { get; }
        public abstract string ApplicationUDINumber { get; }
        public abstract string RepositoryVersion { get; set; }
        public abstract bool NotificationsAreEnabled { get; set; }
        public abstract string PushDeviceToken { get; set; }
        public abstract string ConnectionMode { get; set; }
        /// <summary>
        /// The content setting and the sound processor identifiers are handled entirely by the
        /// derived class.
        /// </summary>
        public abstract ContentSetting GetContentSetting();
        public abstract void SetContentSetting(string fromModel);
        public abstract string GetSoundProcessorIdentifier(Side side);
        public abstract void SetSoundProcessorIdentifier(Side side, string identifier);

        /// <summary>
        /// Right and Left map to their fitting id properties; any other value gives string.Empty.
        /// </summary>
        public string GetFittingId(Side side)
        {
            switch (side)
            {
                case Side.Right:
                    return FittingIdRightSide;
                case Side.Left:
                    return FittingIdLeftSide;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Writes the fitting id only for Right or Left; any other side is ignored.
        /// </summary>
        public void SetFittingId(Side side, string fittingId)
        {
            if (side == Side.Right)
            {
                FittingIdRightSide = fittingId;
            }
            else if (side == Side.Left)
            {
                FittingIdLeftSide = fittingId;
            }
        }

        /// <summary>
        /// Same routing as GetFittingId, applied to the serial number properties.
        /// </summary>
        public string GetSerialSerialNumber(Side side)
        {
            switch (side)
            {
                case Side.Right:
                    return SerialRightSide;
                case Side.Left:
                    return SerialLeftSide;
                default:
                    return string.Empty;
            }
        }

        public void SetSerialNumber(Side side, string serialNumber)
        {
            if (side == Side.Right)
            {
                SerialRightSide = serialNumber;
            }
            else if (side == Side.Left)
            {
                SerialLeftSide = serialNumber;
            }
        }

        /// <summary>
        /// Zeroes the location of the given side, then sets its serial number, fitting id and sound
        /// processor identifier to empty strings. For a side other than Left or Right, the
        /// location, serial number and fitting id stay as they were, while
        /// SetSoundProcessorIdentifier still receives that side.
        /// </summary>
        public void ClearAllInformation(Side side)
        {
            if (side == Side.Right)
            {
                LastSeenRightAtLatitude = 0;
                LastSeenRightAtLongitude = 0;
                LastSeenRightAccuracy = 0;
            }
            else if (side == Side.Left)
            {
                LastSeenLeftAtLatitude = 0;
                LastSeenLeftAtLongitude = 0;
                LastSeenLeftAccuracy = 0;
            }

            SetSerialNumber(side, string.Empty);
            SetFittingId(side, string.Empty);
            SetSoundProcessorIdentifier(side, string.Empty);
        }
    }
}
