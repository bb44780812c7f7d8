/*
 * Screen names sent to tracking, as string constants for first-run pages, the main screens,
 * settings and the pages of the assist section. Several values differ from their constant names,
 * so a name seen in reports has to be matched by its value.
 */
namespace Oblalin.SmartApp.Core.Services.Tracking
{
    public class TrackScreens
    {
        public const string FirstTimePrivacy = "First time privacy";
        public const string FirstTimeCustomerService = "First time Customer Service";
        public const string FirstTimeCallanoFamily = "First time Community Club";
        public const string SelectionConnectionMode = "Select Connect Demo";
        public const string GuidedConnect = "Guided Connect";
        public const string MainPrograms = "Main - Program Selection";
        public const string MainVolume = "Main - Volume";
        public const string MainAssist = "Main - Assist";
        public const string ProgramEdit = "Program - Add or Edit";
        public const string LocationEdit = "Location - Add or Edit";
        public const string BassAndTreble = "Bass and treble";
        public const string Settings = "Settings";
        public const string About = "About";
        public const string Regulatory = "Regulatory";
        public const string Privacy = "Privacy";
        public const string Support = "Support";
        /// <summary>
        /// AssistTutorial is reported as "Get started".
        /// </summary>
        public const string AssistTutorial = "Get started";
        public const string AssistTroubleshooting = "Troubleshooting";
        public const string AssistNotifications = "Notifications";
        public const string CustomerService = "Customer Service";
        public const string AssistDailyCheck = "Daily check";
        public const string AssistLocateDevice = "Locate device";
        public const string AssistManageLocations = "Manage locations";
        public const string AssistAudibleSignals = "Audible signals";
        public const string AssistVisualIndications = "Visual indications";
        public const string AssistSystemInfo = "System info";
        /// <summary>
        /// Has the same value as Support, so these two screens cannot be told apart by the reported
        /// name.
        /// </summary>
        public const string AssistSupport = "Support";
        public const string CallanoFamily = "Community Club";
    }
}
