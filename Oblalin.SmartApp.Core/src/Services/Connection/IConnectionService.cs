/*
 * Declares the connection enums and the connection service contract. ConnectionMode says whether
 * one or two processors are connected and whether two processors share one program set.
 * ConnectionChangeReason tells user connects and disconnects apart from automatic reconnects and
 * lost connections. IConnectionService exposes the devices keyed by Side, the current mode, status
 * and Bluetooth state. It offers commands to change programs, play melodies, show visual patterns,
 * connect or stop connecting, toggle demo mode, manage pairing and handle location changes. Its
 * events signal that no processors were detected, that repository synchronization started or
 * ended, and that the mode changed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Audiology.General;

using AlveTro.ISoundProcessors;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public enum ConnectionMode
    {
        Unilateral,
        Bilateral,
        BilateralSync
    }

    public enum ConnectionChangeReason
    {
        ConnectedByUser,
        AutoReconnected,
        ConnectionLost,
        DisconnectedByUser
    }

    public interface IConnectionService
    {
        event EventHandler NoSoundProcessorsDetected;

        event EventHandler RepositorySynchronizationStarted;
        event EventHandler RepositorySynchronizationEnded;

        event EventHandler ConnectionModeChanged;

        /// <summary>
        /// ConnectionServiceHelper.IsAnySoundProcessorInLiveListenMode reads this dictionary with
        /// both Side.Left and Side.Right. Its indexer throws if either key is absent, so both
        /// entries are expected to be present.
        /// </summary>
        Dictionary<Side, IConnectionDevice> Devices { get; }
        ConnectionMode ConnectionMode { get; }
        ConnectionProgressStatus CurrentConnectionStatus { get; }
        bool LiveListenModeIsOn { get; }
        bool SoundProcessorsShouldBePairedBeforeDetect { get; }
        bool IsBluetoothEnabled { get; }
        void ChangeProgram(string programId);
        void PlayMelody(Melody melody);
        void IndicatePattern(VisualIndication visualIndication);
        Task ConnectAsync(IDetectInformation leftDetectInformation, IDetectInformation rightDetectInformation);

        void Connect();

        void StopConnect();
        void SetDemoMode(bool enabled);
        bool HasPairedSoundProcessors();
        void UnPairAllSoundProcessors();
        bool IsAnySoundProcessorConnected();
        bool IsAnySoundProcessorInLiveListenMode();
        void NotifyIfBluetoothOff();
        void NotifyIfSearching();
        void HandleLocationChangeAsync(string locationChangedId);
    }
}
