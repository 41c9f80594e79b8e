/*
 * Checks whether the current Windows identity holds the built-in Administrators role. When it does
 * not, the entry assembly can be relaunched through the shell's elevation verb and the current
 * instance then exits.
 */
using System;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace DalbeRex.Tool.Helpers
{
    internal static class AdminHelper
    {
        public static void RestartAsAdmin()
        {
            var startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = System.Environment.CurrentDirectory;
            // CodeBase gives the entry assembly's location in URI form.
            startInfo.FileName = Assembly.GetEntryAssembly().CodeBase;
            // The runas verb asks the shell for elevation, and it only works because
            // UseShellExecute is true.
            startInfo.Verb = "runas";
            try
            {
                System.Diagnostics.Process.Start(startInfo);
                // The app exits only after the elevated copy has started. If Start throws, for
                // example because the elevation prompt is declined, the catch runs and this
                // instance keeps running.
                Application.Exit();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("This program must be run as an administrator! \n\n" + ex.ToString());
            }
        }

        public static bool IsRunAsAdmin()
        {
            bool isElevated;
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return isElevated;
        }
    }
}
