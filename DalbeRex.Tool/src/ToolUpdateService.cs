/*
 * Supplies the ClickOnce update service base with Windows Forms restart and quit actions.
 */
using System;
using System.Windows.Forms;
using Quavilor.Shared.Apps.Win.LicenseSystem.Distributions.Clickonce;

namespace DalbeRex.Tool
{
    internal class ToolUpdateService : ClickonceUpdateService
    {
        public static ToolUpdateService Create(ClickonceRuntimeInfo clickonceInfo)
        {
            // The restart action starts the installed shortcut when the app is installed, or calls
            // Application.Restart otherwise, then calls Application.Exit; quit only exits.
            return new ToolUpdateService(
                restartMethod: () =>
                {
                    // Prefer restarting the installed app via Start Menu shortcut (.appref-ms).
                    if (!clickonceInfo.IsApplicationInstalled)
                        Application.Restart();
                    else
                        System.Diagnostics.Process.Start(clickonceInfo.ApprefPath);
                    Application.Exit();
                },
                quitMethod: Application.Exit);
        }

        /// <summary>
        /// Private, so instances come only from Create, which captures the runtime info in the
        /// restart closure.
        /// </summary>
        private ToolUpdateService(Action restartMethod, Action quitMethod)
            : base(restartMethod, quitMethod)
        {
        }
    }
}
