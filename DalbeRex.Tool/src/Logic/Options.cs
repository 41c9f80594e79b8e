/*
 * Process-wide switches read and set through static properties; both FTP switches start true and
 * the other two start false.
 */
using DalbeRex.Tool.Helpers;

namespace DalbeRex.Tool.Helpers
{
    static class Options
    {
        public static bool FtpPassiveMode { get; set; } = true;
        
        public static bool FtpKeepAlive { get; set; } = true;
        
        public static bool DiagnosticMode { get; set; }

        public static bool AllowDistroManualInstallation { get; set; }
    }
}
