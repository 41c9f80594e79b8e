/*
 * Holds the identity of the running program and the helpers made for it: one RuntimeInfo, one
 * OptionsManager and one DistroStartup, all created once in the constructor.
 * QuavilorBaseLogicProvider.Create builds it, and ShowLicenseState reads the activation token
 * through that provider to show a modal summary.
 */
using System;
using System.Windows.Forms;

namespace Quavilor.Shared.Apps
{
    /// <summary>
    /// The running program's logic: which program it is, its runtime info, saved options and start
    /// parameters.
    /// </summary>
    public class QuavilorBaseLogic
    {
        public ApplicationEnum Application { get; private set; }
        public RuntimeInfo RuntimeInfo { get; private set; }
        public OptionsManager OptionsManager { get; private set; }
        public DistroStartup DistroStartup { get; private set; }

        /// <summary>
        /// QuavilorBaseLogicProvider.Create calls this, passing the revision part of the assembly
        /// version as version.
        /// </summary>
        internal QuavilorBaseLogic(ApplicationEnum application, int version)
        {
            Application = application;
            RuntimeInfo = new RuntimeInfo(application, version);
            OptionsManager = new OptionsManager();
            DistroStartup = new DistroStartup();
        }

        /// <summary>
        /// Shows the licence of the running program from its activation token, then calls onClosed.
        /// </summary>
        public void ShowLicenseState(Action onClosed)
        {
            var token = QuavilorBaseLogicProvider.ReadActivationToken(Application);
            string msg;
            if (token == null)
            {
                msg = "Brak licencji dla tego programu.";
            }
            else
            {
                // Expiry is CreateTimeUtc plus NotAfterHours, shown in local time; for example, a
                // token created at 10:00 UTC with 48 hours runs out two days later at 10:00 UTC.
                var notAfter = token.CreateTimeUtc.AddHours(token.NotAfterHours).ToLocalTime();
                msg = "Numer klienta: " + token.CustomerId.ToCustomerNumber() + Environment.NewLine +
                    "Numer licencji: " + (token.LicenseNumber ?? string.Empty).ToLicenseNumber() + Environment.NewLine +
                    "Ważna do: " + notAfter.ToString("dd-MMM-yy HH:mm") + (notAfter < DateTime.Now ? " (wygasła)" : string.Empty);
            }
            // MessageBox.Show blocks until the box is closed, so onClosed runs only after the user
            // dismisses it.
            MessageBox.Show(msg, "Stan licencji - " + EnumHelper.GetApplicationName(Application), MessageBoxButtons.OK, MessageBoxIcon.Information);
            onClosed();
        }
    }
}
