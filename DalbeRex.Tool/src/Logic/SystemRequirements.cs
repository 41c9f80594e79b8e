/*
 * Runs the checks that must pass before registering or unregistering. Excel must be found, its
 * version recognised or accepted by the user, RegAsm located for Excel's bitness, and no Excel
 * instance left running. Every outcome goes through SetResult, which stores the reason in
 * ResultText, logs it and clears the log control's working flag, so a caller only has to return
 * when Check is false.
 */
using System;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Logic
{
    internal class SystemRequirements
    {
        private ILogControl _logControl;

        public SystemRequirements(ILogControl logControl)
        {
            _logControl = logControl;
        }

        public string ResultText { get; private set; }

        /// <summary>
        /// Checks run in order and stop at the first failure, and out values filled before that
        /// point keep their values. The bitness from CheckVersion decides which RegAsm is searched
        /// for.
        /// </summary>
        public bool Check(out bool is64bit, out string regAsmPath, out string excelDirPath)
        {
            is64bit = false;
            regAsmPath = string.Empty;
            log("Sprawdzanie wersji Microsoft Excel...");
            var version = string.Empty;
            if (!ExcelHelper.CheckVersion(out is64bit, out version, out excelDirPath))
                return False("W systemie nie odnaleziono Microsoft Excel: " + ExcelHelper.LastException?.ToString());
            var vs = ExcelHelper.Parse(is64bit, version);
            log("Wykryto wersję: " + vs);
            log("Lokalizacja: " + excelDirPath);
            // AsNumeric yields -1 for an unrecognised version, and any number up to 14 counts as
            // unsupported. For example, 16 passes silently, while 14 or -1 asks the user, and only
            // a Yes lets the check continue.
            int iVer = ExcelHelper.AsNumeric(version);
            if (iVer == -1)
            {
                if (Dialogs.YesNoCancelMsg("Nie rozpoznano wersji", "Nie rozpoznano wersji Microsoft Excel. Czy chcesz kontynuować?") != System.Windows.Forms.DialogResult.Yes)
                    return False("Nie rozpoznano wersji Microsoft Excel.");
            }
            else if (iVer <= 14 && Dialogs.YesNoCancelMsg("Wersja nie jest wspierana", "Wykryto niewspieraną wersję Microsoft Excel. Czy chcesz kontynuować?") != System.Windows.Forms.DialogResult.Yes)
                    return False("Wykryto niewspieraną wersję Microsoft Excel.");
            log("Sprawdzanie reg asm...");
            if (!RegAsmHelper.FindRegAsm(is64bit, out regAsmPath, _logControl))
                return False("Nie odnaleziono narzędzia regasm.exe - wadliwa instalacja NET Framework.");
            log("Szukanie działających instancji...");
            if (!ExcelHelper.GuardExcelInstances(_logControl))
                return False("Nie można kontynuować - zakończ wszystkie działające instancje Microsoft Excel.");
            return True("System spełnia wymagania");
        }

        private void log(string msg)
        {
            _logControl.LogMsg(msg);
        }

        private void log(string msg, Exception ex)
        {
            _logControl.LogMsg(msg + ": " + ex.Message);
        }

        private bool False(string reason)
        {
            return SetResult(false, reason);
        }

        private bool True(string reason)
        {
            return SetResult(true, reason);
        }
        
        /// <summary>
        /// Success and failure alike clear the log control's working flag before returning.
        /// </summary>
        private bool SetResult(bool result, string resultText)
        {
            ResultText = resultText;
            log(ResultText);
            _logControl.SetIsWorking(false);
            return result;
        }

    }
}
