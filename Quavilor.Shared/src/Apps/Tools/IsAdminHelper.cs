using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Quavilor.Shared.Apps.Tools
{
    public static class IsAdminHelper
    {
        private const int WTSUserName = 5;

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "WTSQuerySessionInformationW")]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, int wtsInfoClass, out IntPtr buffer, out int bytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr memory);

        /// <summary>
        /// The process holds an administrator token.
        /// </summary>
        public static bool IsElevated
        {
            get
            {
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }

        /// <summary>
        /// The process is elevated and runs as the logged-on user's own account, not as another
        /// administrator account chosen at elevation.
        /// </summary>
        public static bool IsAdministrator()
        {
            return IsElevated && string.Equals(GetLoggedOnUserName(), Environment.UserName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The user of the session the process runs in; outside Windows the user who called sudo, or
        /// the process's own user.
        /// </summary>
        private static string GetLoggedOnUserName()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return Environment.GetEnvironmentVariable("SUDO_USER") ?? Environment.UserName;
            }
            IntPtr buffer;
            int bytesReturned;
            if (!WTSQuerySessionInformation(IntPtr.Zero, Process.GetCurrentProcess().SessionId, WTSUserName, out buffer, out bytesReturned))
            {
                return Environment.UserName;
            }
            var userName = Marshal.PtrToStringUni(buffer);
            WTSFreeMemory(buffer);
            return userName;
        }
    }
}
