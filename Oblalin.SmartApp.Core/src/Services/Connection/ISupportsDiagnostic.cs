/*
 * Exposes per-side checks for diagnosing a sound processor link: stored repository data, pairing,
 * detection, connection and presence. It also covers whether Bluetooth is on and raises events
 * when Bluetooth or the processor state changes.
 */
using System;

using Audiology.General;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public interface ISupportsDiagnostic
    {
        event EventHandler<SoundProcessorStateChangedEventArgs> SoundProcessorStateChanged;
        event EventHandler BluetoothStateChanged;
        bool IsBluetoothEnabled();
        bool HasSoundProcessorDataInRepositoryOnSide(Side side);
        bool IsSoundProcessorPairedOnSide(Side side);
        bool IsSoundProcessorDetectedOnSide(Side side);
        bool IsSoundProcessorConnectedOnSide(Side side);
        bool IsSoundProcessorPresentOnSide(Side side);
        SoundProcessorState GetCurrentSoundProcessorState(Side side);
        bool HasInformationAboutPairedState();
    }
}
