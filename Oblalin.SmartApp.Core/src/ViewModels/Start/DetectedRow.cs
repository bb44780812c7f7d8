/*
 * Represents one list row that pairs up to two detected sound processors, one per side, each held
 * in a wrapper of detection data and an unpaired peripheral. Replacing either side raises change
 * notifications for every property, because the name, images, presence flags and missing flags are
 * all computed from the two wrappers on each read. The row name is taken from the right side first
 * and then the left. Each side's image is its model icon when present, a missing icon when the
 * opposite side reports an OtherId, and otherwise empty.
 */
using AlveTro.ISoundProcessors;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    public class DetectedRow : ViewModelBase
    {

        private bool isSelected;
        private DetectedItemWrapper rightDetectedItemWrapper;
        private DetectedItemWrapper leftDetectedItemWrapper;

        /// <summary>
        /// Either wrapper may be null to show a one-sided row; each assignment raises a full
        /// notification.
        /// </summary>
        public DetectedRow(DetectedItemWrapper rightItem, DetectedItemWrapper leftItem)
        {
            RightDetectedItemWrapper = rightItem;
            LeftDetectedItemWrapper = leftItem;
            IsSelected = false;
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public string BackgroundLayout
        {
            get
            {
                return "@drawable/rounded_corners_bg";
            }

        }

        /// <summary>
        /// Right side wins when both are present, and the result is empty when neither is; for
        /// example "Demo Hearing Aids" becomes "Demo".
        /// </summary>
        public string PatientName
        {
            get
            {
                if (RightDetectedItemWrapper != null)
                {
                    return ClipHearingAidsText(RightDetectedItemWrapper.DetectInformation.DeviceName);
                }

                if (LeftDetectedItemWrapper != null)
                {
                    return ClipHearingAidsText(LeftDetectedItemWrapper.DetectInformation.DeviceName);
                }

                return "";
            }
        }

        public DetectedItemWrapper RightDetectedItemWrapper
        {
            get
            {
                return rightDetectedItemWrapper;
            }
            set
            {
                rightDetectedItemWrapper = value;
                // A full refresh is needed because PatientName, HasRightSp, RightImage and
                // LeftItemIsMissing all derive from this field.
                this.RaiseAllPropertiesChanged();
            }
        }

        public DetectedItemWrapper LeftDetectedItemWrapper
        {
            get
            {
                return leftDetectedItemWrapper;
            }
            set
            {
                leftDetectedItemWrapper = value;
                this.RaiseAllPropertiesChanged();
            }
        }

        public bool HasLeftSp
        {
            get
            {
                return leftDetectedItemWrapper != null;
            }
        }

        public bool HasRightSp
        {
            get
            {
                return rightDetectedItemWrapper != null;
            }
        }

        /// <summary>
        /// The model icon takes precedence, so the missing icon appears only when no right wrapper
        /// exists and the left one names a partner.
        /// </summary>
        public string RightImage
        {
            get
            {
                if (HasRightSp) return GetIconFromSoundProcessorModel(rightDetectedItemWrapper.DetectInformation.SoundProcessorModel);
                if (RightItemIsMissing) return GetItemMissingIconResourcePath();

                return string.Empty;
            }
        }

        public string LeftImage
        {
            get
            {
                if (HasLeftSp) return GetIconFromSoundProcessorModel(leftDetectedItemWrapper.DetectInformation.SoundProcessorModel);
                if (LeftItemIsMissing) return GetItemMissingIconResourcePath();

                return string.Empty;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so any other model string yields an empty path.
        /// </summary>
        private static string GetIconFromSoundProcessorModel(string soundProcessorModel)
        {
            switch (soundProcessorModel)
            {
                case "Oblalin 5":
                    return "pairing_screen_oblalin_5_sp_icon@2x.png";
                case "Oblalin 5 Power":
                    return "pairing_screen_oblalin_5_power_sp_icon@2x.png";
                case "Oblalin 5 SuperPower":
                    return "pairing_screen_superpower_sp_icon@2x.png";
                default:
                    return "";
            }
        }

        /// <summary>
        /// This reads only the left side's OtherId and does not check the right wrapper; RightImage
        /// consults it only after HasRightSp is false.
        /// </summary>
        public bool RightItemIsMissing
        {
            get { return (LeftDetectedItemWrapper != null && !string.IsNullOrEmpty(LeftDetectedItemWrapper.DetectInformation.OtherId)); }
        }

        public bool LeftItemIsMissing
        {
            get { return (RightDetectedItemWrapper != null && !string.IsNullOrEmpty(RightDetectedItemWrapper.DetectInformation.OtherId)); }
        }

        private string ClipHearingAidsText(string deviceName)
        {
            // "Hearing Aids" is removed before "Hearing Aid" because the reverse order would leave
            // a stray "s" behind.
            return deviceName.Replace("Hearing Aids", "").Replace("Hearing Aid", "").Trim();
        }

        private static string GetItemMissingIconResourcePath()
        {
            return "pairing_screen_missing_sp_icon@2x.png";
        }

        /// <summary>
        /// Bundles one side's detection data with its peripheral; both are fixed at construction.
        /// </summary>
        public class DetectedItemWrapper
        {
            public DetectedItemWrapper(IDetectInformation detectInformation, IUnpairedPeripheral unpairedPeripheral)
            {
                DetectInformation = detectInformation;
                UnpairedPeripheral = unpairedPeripheral;
            }

            public IDetectInformation DetectInformation { get; }

            public IUnpairedPeripheral UnpairedPeripheral { get; }
        }
    }
}
