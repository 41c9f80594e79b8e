/*
 * Detects the installed Excel through COM automation, turns its version string into a readable
 * label or a number, and checks an Excel environment before work starts. CheckVersion starts a
 * hidden Excel, reads its path, version and bitness, then quits it and kills its process through
 * the main window handle. GuardExcelInstances blocks until no Excel process is left running or the
 * user cancels. DoTestLogic starts one hidden instance and uses it for every step in turn: trusted
 * locations, macro trust, enabling the add-in and running the test workbook. Failures are logged
 * to the optional log control or shown in a dialog, and are collected in the returned
 * ExcelTestResult.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Quavilor.Shared;
using Quavilor.Shared.Apps;
using Quavilor.Shared.Apps.Win;
using Quavilor.Shared.Apps.Win.Tools.TrustCenter;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Helpers
{
    internal static class ExcelHelper
    {
        #region EXCEL    
        
        #region dll import
        /// <summary>
        /// Gets the thread that owns a window and writes the owning process id to the out
        /// parameter; the process id is 0 when the handle matches no window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
        #endregion dll import

        #region properities
        /// <summary>
        /// Holds the most recent exception caught by CheckVersion or
        /// TryKillProcessByMainWindowHwnd; a later successful call does not clear it.
        /// </summary>
        public static System.Exception LastException { get; private set; }

        #endregion properities

        #region public
        /// <summary>
        /// Returns true with all three out values filled, or false with them set to empty or false
        /// defaults and the cause kept in LastException.
        /// </summary>
        public static bool CheckVersion(out bool Is64Bit, out string Version, out string ExcelDirPath)
        {
            var hwnd = 0;
            try
            {
                dynamic exApp = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
                // The window handle is read first so that the process can still be found and
                // killed after Quit, and from the catch block if a later step throws.
                hwnd = exApp.Hwnd;
                exApp.Visible = false;
                ExcelDirPath = exApp.Path;
                Version = exApp.Version;
                // The instance is reported as 64-bit when the marshalled size of HinstancePtr is 8
                // bytes, and as 32-bit otherwise.
                Is64Bit = Marshal.SizeOf(exApp.HinstancePtr) == 8;
                exApp.Quit();
                Marshal.ReleaseComObject(exApp);

                // Quit and releasing the COM object may leave the process running, so it is ended
                // directly by the handle taken earlier.
                TryKillProcessByMainWindowHwnd(hwnd);
            }
            catch (Exception ex)
            {
                // On failure, an Excel instance that was already created is killed, every out
                // value is set to an empty or false default, and the cause is kept in
                // LastException for the caller.
                if (hwnd != 0)
                    TryKillProcessByMainWindowHwnd(hwnd);
                LastException = ex;
                Version = string.Empty;
                ExcelDirPath = string.Empty;
                Is64Bit = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a label from the version string, so Parse(true, "15.0") returns "Excel 2013 64
        /// bits".
        /// </summary>
        public static string Parse(bool Is64Bit, string Version)
        {
            var bit = Is64Bit ? "64 bits" : "32 bits";

            string ver;
            switch (Version)
            {
                case "7.0":
                    ver = "97";
                    break;
                case "8.0":
                    ver = "98";
                    break;
                case "9.0":
                    ver = "2000";
                    break;
                case "10.0":
                    ver = "XP";
                    break;
                case "11.0":
                    ver = "2003";
                    break;
                case "12.0":
                    ver = "2007";
                    break;
                case "14.0":
                    ver = "2010";
                    break;
                case "15.0":
                    ver = "2013";
                    break;
                case "16.0":
                    ver = "2016";
                    break;
                default:
                    // An unlisted version keeps its raw text with a marker, so "17.0" on 32-bit
                    // gives "Excel 17.0 (?) 32 bits".
                    ver = Version + " (?)";
                    break;
            }

            return "Excel " + ver + " " + bit;
        }

        /// <summary>
        /// Maps the same version strings as Parse to their major number, for example "14.0" to 14;
        /// any other string, including an empty one, gives -1.
        /// </summary>
        public static int AsNumeric(string Version)
        {
            switch (Version)
            {
                case "7.0": return 7;
                case "8.0": return 8;
                case "9.0": return 9;
                case "10.0": return 10;
                case "11.0": return 11;
                case "12.0": return 12;
                case "14.0": return 14;
                case "15.0": return 15;
                case "16.0": return 16;
                default: return -1;
            }
        }
        #endregion public

        #region private
        /// <summary>
        /// Finds the process that owns the window and kills it. Returns false when no process is
        /// found or one of the four caught exception types is thrown, and stores that exception in
        /// LastException; other exception types reach the caller.
        /// </summary>
        private static bool TryKillProcessByMainWindowHwnd(int hWnd)
        {
            uint processID;
            GetWindowThreadProcessId(new IntPtr(hWnd), out processID);

            if (processID == 0)
                return false;

            try
            {
                var process = Process.GetProcessById((int)processID);
                process.Kill();
            }
            catch (ArgumentException e)
            {
                LastException = e;
                return false;
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                LastException = e;
                return false;
            }
            catch (NotSupportedException e)
            {
                LastException = e;
                return false;
            }
            catch (InvalidOperationException e)
            {
                LastException = e;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects every running process whose lower-cased name equals "excel". The caller owns
        /// the returned Process objects.
        /// </summary>
        private static System.Collections.Generic.List<Process> GetRunningInstances()
        {
            var runningInstances = new System.Collections.Generic.List<Process>();
            var proceses = Process.GetProcesses();
            foreach (var p in proceses)
            {
                // Just for excel
                if (p.ProcessName.ToLower() == "excel" && p.HasExited == false)
                    runningInstances.Add(p);
            }

            return runningInstances;
        }

        /// <summary>
        /// Loops until a scan finds no Excel process or the user cancels. Returns true only when
        /// the last scan found none, so Cancel with instances still open returns false.
        /// </summary>
        public static bool GuardExcelInstances(ILogControl log = null)
        {
            var isIdle = false;
            var repeat = true;
            do
            {
                var runningInstances = GetRunningInstances();
                if (runningInstances.Count > 0)
                {
                    if (log != null)
                        log.LogMsg($"Wykryto działające instancje Microsoft Excel ({runningInstances.Count}) - aby kontynuować, muszą zostać zakończone.");

                    // Yes kills the listed instances without saving, No lets the user close them
                    // by hand, and Cancel stops the operation; after Yes or No the loop scans
                    // again.
                    var result = Dialogs.YesNoCancelMsg("Zamykanie instancji",
                        $"Aby kontynuować, wszystkie instancje Microsoft Excel muszą zostać zamknięte." +
                        $"{System.Environment.NewLine}" +
                        $"{System.Environment.NewLine}" +
                        $"{System.Environment.NewLine}" +
                        $"Tak - program spróbuje zamknąć działające instancje, dane nie zostaną zapisane" +
                        $"{System.Environment.NewLine}" +
                        $"{System.Environment.NewLine}" +
                        $"Nie - umożliwia ręczne zamknięcie działających instancji" +
                        $"{System.Environment.NewLine}" +
                        $"{System.Environment.NewLine}" +
                        $"Anuluj - przerwanie operacji");

                    if (result == DialogResult.Yes)
                    {
                        // Each process is checked again before Kill because it may have exited
                        // since the scan. A failure on one process is reported and the loop moves
                        // on to the next.
                        runningInstances.ForEach(p =>
                        {
                            if (log != null)
                                log.LogMsg($"Kończenie procesu o indentyfikatorze [{p.Id}]");
                            try
                            {
                                if (p.HasExited == false)
                                {
                                    p.Kill();
                                    // Waits up to 500 ms for the exit; the next scan picks up any
                                    // process that is still running.
                                    p.WaitForExit(500);
                                }
                                p.Dispose();
                            }
                            catch (Exception ex)
                            {
                                if (log != null)
                                    log.LogMsg($"Nie można ukończyć procesu: {ex.Message}");
                                else
                                    Dialogs.MsgError(ex);
                            }
                        });
                    }
                    else if (result == DialogResult.No)
                    {
                        Dialogs.MsgInfo("Zakończ działające instancje Microsoft Excel i naciśnij OK.");
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        repeat = false;
                    }
                }
                else
                {
                    repeat = false;
                }
                // Evaluated on every pass, so the value from the last scan is returned when the
                // loop stops.
                isIdle = runningInstances.Count == 0;
            } while (repeat);

            return isIdle;
        }

        /// <summary>
        /// Goes through Excel's COM add-ins and connects the one whose lower-cased ProgId equals
        /// "dalberexxladdin" if it is not already connected. Errors are reported and never
        /// rethrown.
        /// </summary>
        private static void GuardDalbeRexAddin(dynamic application, ILogControl log = null)
        {
            try
            {
                foreach (var comAddIn in application.COMAddIns)
                {
                    var progId = comAddIn.ProgId.ToLower();

                    if (progId == "dalberexxladdin")
                    {
                        if (!comAddIn.Connect)
                            comAddIn.Connect = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log != null)
                    log.LogMsg($"Nie można włączyć dodatku DalbeRex: {ex.Message}");
                else
                    Dialogs.MsgError(ex);
            }
        }

        /// <summary>
        /// Parses the location string and writes the locations into Excel's settings. Returns true
        /// only when the helper reports as many upserted entries as there were parsed locations.
        /// </summary>
        private static bool TrySetTrustedLocations(dynamic app, string trustedLocatinStr, bool createDirectories, ILogControl log = null)
        {
            try
            {
                var locations = TrustedLocationsHelper.GetTrustedLocationsFromStr(trustedLocatinStr);
                var upsertedValues = TrustedLocationsHelper.SetExcelTrustedLocation(app, locations, createDirectories);
                // A count mismatch is raised as an exception so that it goes through the same
                // reporting path as helper failures.
                if (upsertedValues != locations.Length)
                    throw new System.Exception("some trusted locations were not upserted");

                return true;
            }
            catch (Exception ex)
            {
                if (log != null)
                    log.LogMsg($"Nie ustawić zaufanych lokalizacji programu Microsoft Excel: {ex.Message}");
                else
                    Dialogs.MsgError(ex);
            }
            return false;
        }

        /// <summary>
        /// Never throws. The result's Success comes from the helper, or is false on an exception,
        /// in which case Msg holds the exception text.
        /// </summary>
        private static MacroTrustResult TrySetMacroWarning(dynamic app, VbaMacrosTrustSettings trustSettings, ILogControl log = null)
        {
            try
            {
                var result = TrustCenterHelper.TrySetMacrosTrustSettings(trustSettings, app);
                return new MacroTrustResult { Success = result, Msg = $"Macro trust set to '{trustSettings.MacroWarnings.ToString()}'" };
            }
            catch (Exception ex)
            {
                if (log != null)
                    log.LogMsg($"Wyjątek ustawiania centrum zaufania makr: {ex.Message}");
                else
                    Dialogs.MsgError(ex);
                return new MacroTrustResult { Success = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Opens the workbook at fullPath and runs its TestQuavilorReference macro. It then reads
        /// cells A1 and B1 of sheet "Arkusz1" into rv's ApiVersion and DistroVersion and sets
        /// rv.Success from the outcome.
        /// </summary>
        private static void TryTestApiWithUtil(dynamic app, string fullPath, ref ExcelTestResult rv, ILogControl log = null)
        {
            dynamic wbs = null;
            dynamic wb = null;
            dynamic wss = null;
            dynamic ws1 = null;
            dynamic cella1 = null;
            dynamic cellb1 = null;

            try
            {
                wbs = app.Workbooks;
                wb = wbs.Open(fullPath);
                app.Run("TestQuavilorReference");

                wss = app.Sheets;
                ws1 = wss["Arkusz1"];

                cella1 = ws1.Range["A1"];
                cellb1 = ws1.Range["B1"];

                // Convert.ToInt32 accepts a numeric cell value such as 3.0 and gives 3; an empty
                // cell reads as null and gives 0, while text that is not a number throws and lands
                // in the catch.
                rv.ApiVersion = Convert.ToInt32(cella1.Value);
                rv.DistroVersion = Convert.ToInt32(cellb1.Value);

                rv.Msg += "api version test ok;";

                // The cells are cleared and the workbook saved so that the next test run reads
                // only values that its own macro wrote.
                cella1.Clear();
                cellb1.Clear();
                wb.Save();
                wb.Close(false);

                if (app != null)
                {
                    // COM references are released in reverse order of acquisition, from the cells
                    // back to the Workbooks collection.
                    if (cellb1 != null) { Marshal.ReleaseComObject(cellb1); }
                    if (cella1 != null) { Marshal.ReleaseComObject(cella1); }
                    if (ws1 != null) { Marshal.ReleaseComObject(ws1); }
                    if (wss != null) { Marshal.ReleaseComObject(wss); }
                    if (wb != null) { Marshal.ReleaseComObject(wb); }
                    if (wbs != null) { Marshal.ReleaseComObject(wbs); }

                    wbs = null;
                    wb = null;
                    wss = null;
                    ws1 = null;
                    cella1 = null;
                    cellb1 = null;
                }

                rv.Success = true;
            }
            catch (Exception ex)
            {
                if (log != null)
                    log.LogMsg($"Wyjątek testowania referencji: {ex.Message}");
                else
                    Dialogs.MsgError(ex);

                // The test workbook is closed unsaved, so it does not stay open in the hidden
                // Excel.
                if (wb != null) { wb.Close(false); Marshal.ReleaseComObject(wb); }

                rv.Success = false;
                rv.Msg += System.Environment.NewLine + "Exception: " + ex.Message;
            }
        }

        /// <summary>
        /// Applies optional trusted-location and macro-trust settings before the add-in step and
        /// the workbook test, so they are in place when the macro runs. A failure in an earlier
        /// step only adds text to rv.Msg; Success comes from the workbook test or from the outer
        /// catch.
        /// </summary>
        public static ExcelTestResult DoTestLogic(string fullPathTestUtil, VbaMacrosTrustSettings trustSettings, TrustedLocationsSettings trustedLocations, ILogControl log = null)
        {
            dynamic app = null;
            var rv = new ExcelTestResult() { Msg = string.Empty };

            try
            {
                // One hidden instance serves every step, and each helper receives it as app.
                app = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
                app.Visible = false;

                if (trustedLocations != null)
                {
                    var upserted = TrySetTrustedLocations(app, trustedLocations.TrustedLocationStr, trustedLocations.CreateDirectories, log);

                    if (upserted == false)
                        rv.Msg += "cannot set trusted locations";
                }

                if (trustSettings != null)
                {
                    var result = TrySetMacroWarning(app, trustSettings, log);

                    // The macro trust result is stored even on failure so the caller can read its
                    // message.
                    rv.MacroTrustResult = result;

                    if (result.Success == false)
                        rv.Msg += "cannot set macro trust setting; ";
                }

                GuardDalbeRexAddin(app, log);

                TryTestApiWithUtil(app, fullPathTestUtil, ref rv, log);

                if (app != null)
                {
                    // Excel is quit and released only when every step returned; if an exception
                    // reaches the outer catch, it records the failure in rv.
                    app.Quit();

                    Marshal.ReleaseComObject(app);
                    app = null;
                }
            }
            catch (Exception ex)
            {
                if (log != null)
                    log.LogMsg($"Wyjątek testowania referencji: {ex.Message}");
                else
                    Dialogs.MsgError(ex);


                rv.Success = false;
                rv.Msg += System.Environment.NewLine + "Exception: " + ex.Message;

            }
            // rv is returned in every case, with Msg collecting each step's notes and any
            // exception text.
            return rv;
        }
        #endregion private    
        
        #endregion EXCEL    

    }
}
