using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core
{
    public class CloseAllModalsHint : MvxPresentationHint
    {
    }

    public class PresentationHints
    {
        public const string BundleKey = "DISPLAY_TARGET";
        public const string Modal     = "MODAL";
        public const string Main      = "MAIN";

        /// <summary>
        /// Builds a bundle with the single key BundleKey, whose value should be Modal or Main.
        /// </summary>
        public static MvxBundle Build(string type)
        {
            return new MvxBundle(new Dictionary<string, string> { { BundleKey, type } });
        }
    }
}
