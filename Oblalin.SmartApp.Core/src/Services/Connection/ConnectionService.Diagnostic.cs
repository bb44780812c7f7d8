/*
 * Answers per-side diagnostic questions about a sound processor by combining three sources: the
 * identifier stored in settings, the pending detection results, and the live connection device for
 * that side. Each per-side query returns false, or Disconnected, for an Unknown side or while demo
 * mode is on. The diagnostic timer handler checks both sides once the timeout armed by the
 * connection status logic expires.
 */
using System;
using System.Linq;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public partial class ConnectionService : ISupportsDiagnostic
    {
        public event EventHandler<SoundProcessorStateChangedEventArgs> SoundProcessorStateChanged;

        public event EventHandler BluetoothStateChanged;

        bool ISupportsDiagnostic.IsBluetoothEnabled()
        {
            return this.IsBluetoothEnabled;
        }

        public bool HasSoundProcessorDataInRepositoryOnSide(Audiology.General.Side side)
        {
            if (IsDemoOrSideUnknown(side))
            {
                return false;
            }

            // A side counts as having stored data when settings hold a non-empty identifier for
            // it; null and empty are treated alike.
            return !string.IsNullOrEmpty(settingsService.GetSoundProcessorIdentifier(side));
        }

        public bool IsSoundProcessorPairedOnSide(Audiology.General.Side side)
        {
            if (IsDemoOrSideUnknown(side))
            {
                return false;
            }

            // Checks run from cheapest to slowest: an available device, then a paired detection
            // result, and last the detector's own paired query using the stored identifier.
            if (Devices[side].Available)
            {
                return true;
            }

            if (detectedDevices.Any(detectInformation => detectInformation.Side == side && detectInformation.IsPaired))
            {
                return true;
            }

            var identifier = settingsService.GetSoundProcessorIdentifier(side);
            return soundProcessorDetector.IsSoundProcessorPaired(identifier);
        }

        public bool IsSoundProcessorDetectedOnSide(Audiology.General.Side side)
        {
            if (IsDemoOrSideUnknown(side))
            {
                return false;
            }

            // Detected is broader than connected: a pending detection result for the side is
            // enough even before any connection exists.
            return Devices[side].Available || detectedDevices.Any(detectInformation => detectInformation.Side == side);
        }

        public bool IsSoundProcessorConnectedOnSide(Audiology.General.Side side)
        {
            if (IsDemoOrSideUnknown(side))
            {
                return false;
            }

            return Devices[side].Available;
        }

        public bool IsSoundProcessorPresentOnSide(Audiology.General.Side side)
        {
            // Present means any earlier test passes or a processor is assigned and still
            // Connecting; that last clause does not go through IsDemoOrSideUnknown, so in demo
            // mode a side whose processor is Connecting still counts.
            return HasSoundProcessorDataInRepositoryOnSide(side)
                          || IsSoundProcessorPairedOnSide(side)
                          || IsSoundProcessorDetectedOnSide(side)
                          || IsSoundProcessorConnectedOnSide(side)
                          || (Devices[side].GetSoundprocessor() != null && Devices[side].State == SoundProcessorState.Connecting);
        }

        public bool HasInformationAboutPairedState()
        {
            return soundProcessorDetector.HasInformationAboutPairedState();
        }

        /// <summary>
        /// Runs when the diagnostic timer armed in SetConnectionStatus expires. Right and left are
        /// both checked, and the event fires at most once per timeout, when a processor is
        /// present on either side; a Connected status discards the timeout before it runs.
        /// </summary>
        void HandleDiagnosticProgressTimerElapse(object sender, EventArgs e)
        {
            var hasDetected = false;
            foreach (var side in new[] { Audiology.General.Side.Right, Audiology.General.Side.Left })
            {
                if (IsSoundProcessorPresentOnSide(side))
                {
                    hasDetected = true;
                }
            }

            if (hasDetected)
            {
                NoSoundProcessorsDetected?.Invoke(this, EventArgs.Empty);
            }
        }

        private bool IsDemoOrSideUnknown(Audiology.General.Side side)
        {
            return side == Audiology.General.Side.Unknown || settingsService.DemoMode;
        }

        public SoundProcessorState GetCurrentSoundProcessorState(Audiology.General.Side side)
        {
            if (IsDemoOrSideUnknown(side))
            {
                return SoundProcessorState.Disconnected;
            }

            // A device with no processor assigned reports Disconnected whatever its State holds.
            if (Devices[side].GetSoundprocessor() == null)
            {
                return SoundProcessorState.Disconnected;
            }

            return Devices[side].State;
        }
    }
}
