using System.Reflection;

namespace Quavilor.Shared.Apps.Win.LicenseSystem.Distributions.Clickonce
{
    public class ClickonceRuntimeInfo
    {
        internal Assembly Assembly { get; set; }

        /// <summary>
        /// The program runs from a ClickOnce installation.
        /// </summary>
        public bool IsApplicationInstalled { get; internal set; }

        /// <summary>
        /// The Start Menu shortcut (.appref-ms) of the installed program.
        /// </summary>
        public string ApprefPath { get; internal set; }
    }
}
