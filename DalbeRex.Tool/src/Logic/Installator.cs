/*
 * Installs the distributions listed in the given tool logic's DistroGuard and logs progress to a
 * log control. For the COM DLL it checks system requirements, reads the version from a version
 * file, and leaves the DLL and type library that match the machine's bitness under their plain
 * names. For the Excel add-in it runs setup.exe, polls the installed add-ins until the add-in
 * appears, and asks the caller after each timeout whether to give up. Each handled entry gets its
 * Version overwritten; any failure ends Install with false and a message in Error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Quavilor.Shared;
using Quavilor.Shared.Apps.Win.Tools;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Logic
{
    class Installator
    {
        private readonly BaseToolLogic _bl;
        private readonly ILogControl _logControl;
        private readonly SystemRequirements _systemRequirements;

        public Installator(ILogControl logControl, BaseToolLogic bl)
        {
            _bl = bl;
            _logControl = logControl;
            _systemRequirements =  new SystemRequirements(_logControl);
        }

        /// <summary>
        /// Start does not wait for the installer: the process handle is disposed at once and the
        /// method sleeps 5 s. It then checks the installed add-ins up to 30 times, sleeping 2 s
        /// after each miss. After the 30th miss, interval is 31, so the timeout branch sets
        /// isInstalled only to leave the loop while rv stays false; counting the first wait, that
        /// is about 65 s in all.
        /// </summary>
        private bool fireClickonceProcessAndWait(string exePath, string addInName)
        {
            bool rv = false;
            _logControl.LogMsg("Instalowanie dodatku " + addInName);
            var exe = new Process { StartInfo = new ProcessStartInfo { FileName = exePath } };
            exe.Start();
            exe.Dispose();
            Thread.Sleep(5000);

            int interval = 1;
            int attempts = 30; //1-minute delay
            bool isInstalled = false;

            do
            {
                isInstalled = InstalledPrograms.GetInstalledExcelAddins().Contains(addInName);

                if (!isInstalled)
                {
                    Thread.Sleep(2000);
                    _logControl.LogMsg("Oczekiwanie na zainstalowanie dodatku " + addInName + " [" + interval + "/" + attempts + "]");
                    interval++;
                }
                else
                {
                    _logControl.LogMsg("Dodatek " + addInName + " został zainstalowany");
                    rv = true;
                }

                if (interval > attempts)
                {
                    isInstalled = true;
                    _logControl.LogMsg("Timeout oczekiwania na zainstalowanie dodatku " + addInName);
                }
            } while (!isInstalled);

            return rv;
        }

        public string Error { get; private set; }

        /// <summary>
        /// Returns true when every entry was handled, which includes an empty list.
        /// onCouldNotInstall is asked after each add-in timeout, and a true answer ends the run
        /// with false. Any exception is logged with the entry being processed and also returns
        /// false.
        /// </summary>
        public bool Install(Func<bool> onCouldNotInstall)
        {
            string currInstall = string.Empty;
            try
            {
                foreach (var dist in _bl.DistroGuard.InstalledDistros.Infos)
                {
                    // Set before the switch so the catch block can name the entry that failed.
                    currInstall = string.Format("{0} (v. {1})", dist.ApplicationEnum, dist.Version);

                    switch (dist.ApplicationEnum)
                    {
                        case ApplicationEnum.QuavilorComDll:
                            bool in64;
                            string regAsmPath, excelDirPath;
                            if (!_systemRequirements.Check(out in64, out regAsmPath, out excelDirPath))
                            {
                                Error = "Nie można sprawdzić wymagań systemowych";
                                return false;
                            }

                            // A 64-bit layout keeps its version in version64.txt; the moves below
                            // leave that file where it is.
                            string distroVersionFilename = in64 ? "version64.txt" : "version.txt";
                            string currentDistroInstallPath = PathProvider.GetDistroInstallPath(dist.ApplicationEnum);
                            string pathTolocalDistroVersion = Path.Combine(currentDistroInstallPath, distroVersionFilename);
                            if (!File.Exists(pathTolocalDistroVersion))
                            {
                                Error = "Nie można sprawdzić wersji. Plik nie istnieje: " + distroVersionFilename;
                                _logControl.LogMsg(Error);
                                return false;
                            }

                            int version = Convert.ToInt32(File.ReadAllText(pathTolocalDistroVersion).Split('.')[3]);
                            dist.Version = version;

                            string pathQuavilorDist = Path.Combine(currentDistroInstallPath, "DalbeRex.dll");
                            string pathQuavilorDistTlb = Path.Combine(currentDistroInstallPath, "DalbeRex.tlb");
                            string pathQuavilorDistVer = Path.Combine(currentDistroInstallPath, "version.txt");
                            string pathQuavilorDist64 = Path.Combine(currentDistroInstallPath, "DalbeRex64.dll");
                            string pathQuavilorDistTlb64 = Path.Combine(currentDistroInstallPath, "DalbeRex64.tlb");
                            string pathQuavilorDistVer64 = Path.Combine(currentDistroInstallPath, "version64.txt");
                            // 32-bit keeps DalbeRex.dll/.tlb and removes the 64-bit files. 64-bit
                            // removes the 32-bit files and moves the 64-bit binaries onto the
                            // plain names; a second run, whose 64-bit sources are already moved,
                            // keeps the files in place.
                            if (!in64)
                            {
                                // File.Delete does nothing for a missing file, so these deletes
                                // still pass once the 64-bit files are gone.
                                File.Delete(pathQuavilorDist64);
                                File.Delete(pathQuavilorDistTlb64);
                                File.Delete(pathQuavilorDistVer64);
                            }
                            else if (File.Exists(pathQuavilorDist64))
                            {
                                // version.txt is deleted and version64.txt is not moved, so later
                                // 64-bit runs still find the version file read above.
                                File.Delete(pathQuavilorDist);
                                File.Delete(pathQuavilorDistTlb);
                                File.Delete(pathQuavilorDistVer);
                                File.Move(pathQuavilorDist64, pathQuavilorDist);
                                File.Move(pathQuavilorDistTlb64, pathQuavilorDistTlb);
                            }
                            break;
                        case ApplicationEnum.QuavilorExcelAddIn:
                            string curditroPath = PathProvider.GetDistroInstallPath(dist.ApplicationEnum);
                            string pathToSetupExe = Path.Combine(curditroPath, @"setup.exe");
                            string addInName = EnumHelper.GetApplicationNameInProgramsAndFunctions(dist.ApplicationEnum);
                            bool isInstalled = false;
                            // Runs the whole setup again until the add-in shows up or the caller
                            // chooses to stop.
                            do
                            {
                                isInstalled = fireClickonceProcessAndWait(pathToSetupExe, addInName);
                                if (!isInstalled)
                                {
                                    if(onCouldNotInstall())
                                    {
                                        Error = "Operacja przerwana przez użytkownika";
                                        return false;
                                    }
                                }
                            } while (!isInstalled);

                            // Takes the first folder under Application Files and reads its fifth
                            // underscore-separated field. GetDirectories returns full paths, so
                            // this is the folder's field only when no underscore appears earlier
                            // in the path. A missing folder or a non-numeric field throws into the
                            // catch below.
                            int versionXlAddIn = Convert.ToInt32(Directory.GetDirectories(Path.Combine(curditroPath, "Application Files")).First().Split('_')[4]);
                            dist.Version = versionXlAddIn;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                string error = "Wystąpił Wyjątek instalowania aplikacji " + currInstall + ".";
                _logControl.LogMsg(error);
                Log.Dump(e, "");
                Error = error;
                return false;
            }
            return true;
        }
    }
}
