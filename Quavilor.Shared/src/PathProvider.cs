/*
 * Builds file system paths for update packages, logs, preinstall packages, activation tokens and
 * runtime logs. Three fixed subfolders, Updates, Logs and Preinstall, sit under RootPath, and
 * per-application files inside them are named by the application's numeric value, so each app gets
 * its own zip, install folder, .lic file and log. Paths are only combined here, never created or
 * checked for existence.
 */
namespace Quavilor.Shared
{
    /// <summary>
    /// Every path sits under the common application data folder in "Nortezo Group\Quavilor" and is
    /// rebuilt on each read.
    /// </summary>
    public static class PathProvider
    {
        public static string RootPath
        {
            get
            {
                return System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                    "Nortezo Group", "Quavilor");
            }
        }

        public static string UpdatesPath
        {
            get
            {
                return System.IO.Path.Combine(RootPath, "Updates");
            }
        }

        public static string LogPath
        {
            get
            {
                return System.IO.Path.Combine(RootPath, "Logs");
            }
        }

        public static string PreinstallPath
        {
            get
            {
                return System.IO.Path.Combine(RootPath, "Preinstall");
            }
        }

        public static string IndicatiorQuietValidation
        {
            get
            {
                // The marker file lives inside Updates, so it shares that folder with the
                // downloaded zips.
                return System.IO.Path.Combine(UpdatesPath, "iqv.txt");
            }
        }

        /// <summary>
        /// Files are named by the numeric app value, so QuavilorExcelAddIn gives "1.zip". Convert.ToByte
        /// throws for values above 255.
        /// </summary>
        public static string GetDistroPreinstallZipPath(ApplicationEnum applicationEnum)
        {
            return System.IO.Path.Combine(PreinstallPath, System.Convert.ToByte(applicationEnum) + ".zip");
        }

        public static string GetDistroDownloadZipPath(ApplicationEnum applicationEnum)
        {
            // For QuavilorExcelAddIn this is Updates\1.zip, next to the Updates\1 folder that
            // GetDistroInstallPath returns.
            return System.IO.Path.Combine(UpdatesPath, System.Convert.ToByte(applicationEnum) + ".zip");
        }

        public static string GetDistroInstallPath(ApplicationEnum applicationEnum)
        {
            // No extension is added, so the folder name is the bare number, e.g. AdminApp gives
            // Updates\4.
            return System.IO.Path.Combine(UpdatesPath, System.Convert.ToByte(applicationEnum).ToString());
        }

        public static string GetActTokenPath(ApplicationEnum applicationEnum)
        {
            // Token files sit directly in RootPath, not in a subfolder, e.g. AdminApp gives 4.lic.
            return System.IO.Path.Combine(RootPath, System.Convert.ToByte(applicationEnum) + ".lic");
        }

        public static string GetRuntimeLogPath(ApplicationEnum applicationEnum)
        {
            // Runtime logs go to the Logs folder, e.g. QuavilorTool gives 2.txt.
            return System.IO.Path.Combine(LogPath, System.Convert.ToByte(applicationEnum) + ".txt");
        }

    }
}
