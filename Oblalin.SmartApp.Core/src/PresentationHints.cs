/*
 * Defines event argument types that carry a connection change reason or one side's sound processor
 * state. It also defines a memberless modal-closing hint and a helper that builds a navigation
 * bundle saying where a view is shown.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;

namespace Oblalin.SmartApp.Core
{
    public class ConnectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The internal constructors mean only this assembly can create these arguments.
        /// </summary>
        internal ConnectionChangedEventArgs(Services.Connection.ConnectionChangeReason reason)
        {
            Reason = reason;
        }

        public Services.Connection.ConnectionChangeReason Reason { get; }
    }

    public class SoundProcessorStateChangedEventArgs : EventArgs
    {
        internal SoundProcessorStateChangedEventArgs(Audiology.General.Side side, Services.Connection.SoundProcessorState state)
        {
            State = state;
            Side = side;
        }

        public Audiology.General.Side Side { get; }

        public Services.Connection.SoundProcessorState State { get; }
    }

    public class CloseAllModalsHint : MvxPresentationHint
    {
    }

    public class PresentationHints
    {
        public const string BundleKey = "DISPLAY_TARGET";
        public const string Modal     = "MODAL";
        public const string Main      = "MAIN";

        /// <summary>
        /// Builds a one-entry bundle that maps BundleKey to type; for example, Build(Modal) gives
        /// DISPLAY_TARGET mapped to MODAL. The type is not checked against Modal or Main.
        /// </summary>
        public static MvxBundle Build(string type)
        {
            return new MvxBundle(new Dictionary<string, string> { { BundleKey, type } });
        }
    }
}
