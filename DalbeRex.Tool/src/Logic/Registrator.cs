/*
 * Registers and unregisters the DalbeRex COM library for Excel, running each job on a worker task
 * and reporting every step through an ILogControl. Registration first checks system requirements,
 * then extracts a test workbook, a DLL zip matching Excel's bitness, and a certificate. It
 * registers in either per-user or GPO factory mode and verifies the result by running the workbook
 * through ExcelHelper. If a non-admin attempt fails that test, the user is asked whether to retry
 * with admin registration. Unregistration runs RegAsm in reverse and then deletes the DLL and the
 * TLB.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Quavilor.Shared;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Logic
{
    internal class Registrator
    {
        private readonly ILogControl _logControl;
        private readonly BaseToolLogic _bl;
        private readonly SystemRequirements _systemRequirements;
        /// <summary>
        /// Set at the start of register and unregister and cleared in their finally blocks; it
        /// mirrors the flag pushed to the log control.
        /// </summary>
        private bool _isWorking;

        /// <summary>
        /// Resource names for ResourceExtractor. The xlsm and the certificate are written under the
        /// tool's install path, while the zips unpack into the COM library's folder.
        /// </summary>
        private readonly string _xlsmName = "QuavilorTestUtil.xlsm";
        private readonly string _dllAxInteropWmp = "AxInterop.WMPLib.dll";
        private readonly string _dllInteropWmp = "Interop.WMPLib.dll";
        /// <summary>
        /// Each run uses only one of the two zips, chosen by the Excel bitness that
        /// SystemRequirements.Check reports.
        /// </summary>
        private readonly string _zipDllsX64 = "dllX64.zip";
        private readonly string _zipDllsX86 = "dllX86.zip";
        private readonly string _cert = "#comodo_exported.cer";

        public Registrator(ILogControl logControl, BaseToolLogic bl)
        {
            _logControl = logControl;
            _systemRequirements = new SystemRequirements(_logControl);
            _bl = bl;
        }

        public async Task<bool> RegisterAsync(bool withAdmin)
        {
            bool result = false;
            var cts = new CancellationTokenSource();
            // StartNew runs the synchronous register on a thread-pool task. result is assigned
            // inside the lambda and is read only after the await has completed.
            await Task.Factory.StartNew(() => result = register(cts.Token, withAdmin));
            return result;
        }

        public async Task<bool> UnregisterAsync()
        {
            bool result = false;
            var cts = new CancellationTokenSource();
            await Task.Factory.StartNew(() => result = unregister(cts.Token));
            return result;
        }

        /// <summary>
        /// Returns true only when the test workbook reports success and an API version above zero.
        /// Early returns inside the try still pass through finally, which clears the working flag.
        /// </summary>
        private bool register(CancellationToken ct, bool withAdmin)
        {
            // forcedAdmin only labels the error message in the catch. It becomes true once the
            // non-admin test has failed.
            bool forcedAdmin = withAdmin;
            bool result = false;
            try
            {
                _isWorking = true;
                _logControl.ClearLog();
                _logControl.SetIsWorking(_isWorking);
                log("[Rejestrowanie]");
                bool is64bit;
                string regAsmPath;
                string excelDirPath;
                // When Check fails, it has already logged its reason and cleared the working flag.
                if (!_systemRequirements.Check(out is64bit, out regAsmPath, out excelDirPath))
                    return false;
                log("Ścieżka RegAsm: " + regAsmPath);
                log("Wyodrębnianie zasobów...");
                // Order matters here. The workbook must exist before TestExcelLogic opens it, and
                // the WMP interop DLLs listed below come out of the zip unpacked next.
                if (!extractResource(_xlsmName))
                {
                    _logControl.SetIsWorking(false);
                    return false;
                }
                var unzipPath = getresourceUnzipPath();
                var zipResource = is64bit ? _zipDllsX64 : _zipDllsX86;
                if (!extractAndUnzipResource(zipResource, unzipPath))
                {
                    _logControl.SetIsWorking(false);
                    return false;
                }
                if (!extractResource(_cert))
                {
                    _logControl.SetIsWorking(false);
                    return false;
                }
                // The certificate path and the unpacked WMP interop DLLs are passed only to admin
                // registration; the non-admin path uses just RegAsm and the DLL.
                var certPath = getResourceFullpath(_cert);
                string dllPath = getDllFullPath();
                string tlbPath = getTlbFullPath();

                List<string> listDllPathesToXcopy = new List<string>
                {
                    Path.Combine(unzipPath, _dllAxInteropWmp),
                    Path.Combine(unzipPath, _dllInteropWmp)
                };
                var msg = string.Empty;
                ExcelTestResult etr = null;
                // With withAdmin, admin registration runs once. Otherwise per-user registration is
                // tried first, and on a failed test the user is asked whether to go on. A Yes
                // reruns registration and the test in admin mode; No or Cancel leaves the failed
                // result in etr, so result ends false.
                if (withAdmin)
                {
                    msg = RegisterWithAdmin(regAsmPath, dllPath, tlbPath, excelDirPath, listDllPathesToXcopy, certPath);
                    etr = TestExcelLogic();
                }
                else
                {
                    msg = RegisterNoAdmin(regAsmPath, dllPath);
                    etr = TestExcelLogic();
                    if (!etr.Success)
                    {
                        log("Na tym systemie są wymagane uprawnienia Administratora");
                        forcedAdmin = true;
                        if (Dialogs.YesNoCancelMsg("Wymagane dodatkowe uprawnienia", "Na tym systemie są wymagane uprawnienia Administratora. Możliwe, że trzeba będzie podać hasło. Czy kontynuować instalację?") == System.Windows.Forms.DialogResult.Yes)
                        {
                            msg = RegisterWithAdmin(regAsmPath, dllPath, tlbPath, excelDirPath, listDllPathesToXcopy, certPath);
                            etr = TestExcelLogic();
                        }
                    }
                }
                // An ApiVersion of 0 clears the factory mode set earlier through RegistryHelper.
                // For example, version 3 with Success gives true, while version 0 gives false even
                // if Success is true.
                var ver = etr.ApiVersion;
                if (ver == 0)
                    RegistryHelper.ClearMode();
                result = ver > 0 && etr.Success;
                if (result)
                {
                    // A failed macro trust setting does not fail registration; only the closing
                    // log line differs.
                    var mtr = etr.MacroTrustResult;
                    if (mtr != null && !mtr.Success)
                        log("*** Operacja zakończona powodzeniem, ale nie można ustawić centrum zaufania");
                    else
                        log("*** Operacja zakończona powodzeniem!");
                    shortPause();
                }
            }
            catch (Exception ex)
            {
                // Every exception in the try is reported as blocked registry access, labelled by
                // whether admin mode had been reached.
                string sAdmin = forcedAdmin ? "[admin]" : "[no admin]";
                string msg = "Dostęp do rejestru w trybie " + sAdmin + " jest zablokowany przez administratora systemu. Aby kontynuować, administrator musi zezwolić na zmiany w rejestrze.";
                log(msg, ex);
                Dialogs.MsgError("Blokada dostępu do rejestru", msg, ex);
                shortPause();
                return false;
            }
            finally
            {
                _isWorking = false;
                _logControl.SetIsWorking(_isWorking);
            }
            return result;
        }

        /// <summary>
        /// Reads the macro trust settings and trusted locations from the base logic. It then runs
        /// the extracted workbook through ExcelHelper with those settings to read the API and
        /// distribution versions, logs what it found, and returns the raw result for register to
        /// judge.
        /// </summary>
        private ExcelTestResult TestExcelLogic()
        {
            var vbaMacrosTrustSettings = _bl.GetVbaMacrosTrustSettings();
            var trustedLocationsSettings = _bl.GetExcelTrustedLocations();
            // The log line names only the checks that apply. With both settings present it reads
            // "Sprawdzanie numeru wersji API, centrum zaufania makr, zaufane lokalizacje...".
            string msg = "Sprawdzanie numeru wersji API";
            if (vbaMacrosTrustSettings != null)
                msg += ", centrum zaufania makr";
            if (trustedLocationsSettings != null)
                msg += ", zaufane lokalizacje";
            msg += "...";
            log(msg);
            var etr = ExcelHelper.DoTestLogic(getResourceFullpath(_xlsmName), vbaMacrosTrustSettings, trustedLocationsSettings, null);
            if (!etr.Success)
            {
                log("Nie można sprawdzić numeru wersji API i/lub numeru dystrybucji:");
                log(etr.Msg);
                log("*** NIE UKOŃCZONO - zestawy nie zostały zarejestrowane poprawnie.");
            }
            else
            {
                // A success with a version below 1 is only logged here; register still rejects any
                // ApiVersion that is not above 0.
                if (etr.ApiVersion < 1)
                    log("Nierozpoznano numeru wersji API.");
                if (etr.DistroVersion < 1)
                    log("Nierozpoznano numeru dystrybucji.");
                if (etr.WasMacroTrustSet)
                {
                    var mtr = etr.MacroTrustResult;
                    if (!mtr.Success)
                    {
                        log("Nie można ustawić opcji centrum zaufania makr:");
                        log(mtr.Msg);
                    }
                    else
                    {
                        // MacroWarnings is logged as its numeric value, and 0 is shown when no
                        // trust settings were supplied.
                        int v = vbaMacrosTrustSettings == null ? 0 : Convert.ToInt32(vbaMacrosTrustSettings.MacroWarnings);
                        log($"Centrum zaufania  : makra ok ({v})");
                    }
                }
                if (etr.ApiVersion >= 1 && etr.DistroVersion >= 1)
                {
                    log($"Numer wersji API  : {etr.ApiVersion}");
                    log($"Numer dystrybucji : {etr.DistroVersion}");
                }
            }
            shortPause();
            return etr;
        }

        /// <summary>
        /// Needs DalbeRex.dll present. It unregisters first, then deletes the DLL and then the TLB.
        /// It stops at the first failed delete, so a missing TLB fails after the DLL is already
        /// gone.
        /// </summary>
        private bool unregister(CancellationToken ct)
        {
            try
            {
                _isWorking = true;
                _logControl.ClearLog();
                _logControl.SetIsWorking(_isWorking);
                log("[Wyrejestrowanie]");
                bool is64bit;
                string regAsmPath;
                string excelDirPath;
                // The requirements check runs before anything is removed, so a missing Excel or
                // RegAsm, or an Excel instance still running, leaves every file in place.
                if (!_systemRequirements.Check(out is64bit, out regAsmPath, out excelDirPath))
                    return false;
                log("Ścieżka RegAsm: " + regAsmPath);
                string dllPath = getDllFullPath();
                string tlbPath = getTlbFullPath();
                if (!File.Exists(dllPath))
                {
                    log("Nie odnaleziono zestawu.");
                    _logControl.SetIsWorking(false);
                    return false;
                }
                //wyrejestruj
                log("Wyrejestrowanie zestawu:");
                // Only bare file names are passed here, unlike the full paths used during
                // registration.
                List<string> copiedDlls = new List<string>
                {
                    _dllAxInteropWmp,
                    _dllInteropWmp
                };
                // No result of this call is inspected, so deletion follows whatever it did.
                RegAsmHelper.UnregisterAssemblies(regAsmPath, dllPath, excelDirPath, copiedDlls, _logControl);
                shortPause();
                //usuń pliki
                log("Usuwanie zasobów:");
                if (!removeResource(dllPath))
                {
                    log("nie można usunąć zestawu " + dllPath);
                    _logControl.SetIsWorking(false);
                    return false;
                }
                log("Usunięto zestaw " + dllPath);
                if (!removeResource(tlbPath))
                {
                    log("nie można usunąć zbioru " + tlbPath);
                    _logControl.SetIsWorking(false);
                    return false;
                }
                log("Usunięto zbiór " + tlbPath);
                shortPause();
                log("*** Operacja zakończona powodzeniem!");
            }
            catch (Exception ex)
            {
                // Unlike register, unexpected errors here show the exception's own message.
                Dialogs.MsgError(ex);
                shortPause();
                return false;
            }
            finally
            {
                _isWorking = false;
                _logControl.SetIsWorking(_isWorking);
            }
            return true;
        }

        /// <summary>
        /// The DLL and TLB paths both sit in the COM library's distro folder, which is also where
        /// the DLL zip unpacks.
        /// </summary>
        private string getDllFullPath()
        {
            return Path.Combine(PathProvider.GetDistroInstallPath(ApplicationEnum.QuavilorComDll), "DalbeRex.dll");
        }
        private string getTlbFullPath()
        {
            return Path.Combine(PathProvider.GetDistroInstallPath(ApplicationEnum.QuavilorComDll), "DalbeRex.tlb");
        }
        private string getResourceFullpath(string resourceName)
        {
            // Extracted resources go under the tool's install path, not the COM library's one.
            return Path.Combine(PathProvider.GetDistroInstallPath(ApplicationEnum.QuavilorTool), resourceName);
        }

        /// <summary>
        /// Path.Combine with one argument returns it unchanged. The archive unpacks next to
        /// DalbeRex.dll.
        /// </summary>
        private string getresourceUnzipPath()
        {
            return Path.Combine(PathProvider.GetDistroInstallPath(ApplicationEnum.QuavilorComDll));
        }

        private void log(string msg)
        {
            _logControl.LogMsg(msg);
        }
        private void log(string msg, Exception ex)
        {
            // Only the exception's Message is logged, not its stack trace.
            _logControl.LogMsg(msg + ": " + ex.Message);
        }

        private void shortPause()
        {
            // Blocks the worker task for one second between steps; the UI thread is not held,
            // because this runs inside the StartNew task.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Writes the named resource through ResourceExtractor to the tool's install folder. On
        /// failure it logs the extractor's last exception.
        /// </summary>
        private bool extractResource(string resourceName)
        {
            var filePath = getResourceFullpath(resourceName);
            var result = ResourceExtractor.ExtractResource(resourceName, filePath);
            if (!result)
            {
                log("Nie można wyodrębnić zasobu", ResourceExtractor.LastException);
                return result;
            }
            log("Wyodrębiono zasób: " + filePath);
            return result;
        }

        private bool extractAndUnzipResource(string resourceName, string unzipPath)
        {
            var result = ResourceExtractor.ExtractResourceAndUnZip(resourceName, unzipPath);
            if (!result)
            {
                log("Nie można wyodrębnić zasobów", ResourceExtractor.LastException);
                return result;
            }
            log("Wyodrębiono zasoby do: " + unzipPath);
            return result;
        }

        /// <summary>
        /// A file that is already missing counts as a failure, not as removed. After Delete, the
        /// existence check confirms the file is gone.
        /// </summary>
        private bool removeResource(string fullPath)
        {
            if (!File.Exists(fullPath))
                return false;
            File.Delete(fullPath);
            return !File.Exists(fullPath);
        }

        /// <summary>
        /// Sets GPO factory mode in the registry, then registers through RegAsmHelper with the DLL,
        /// TLB, Excel folder, WMP interop DLL list and certificate.
        /// </summary>
        private string RegisterWithAdmin(string regAsmPath, string dllPath, string tlbPath, string excelDirPath, List<string> listDllPathesToXcopy, string certPath)
        {
            log("Admin - rejestrowanie zestawów:");
            RegistryHelper.SetFactoryMode(FactoryMode.GPO);
            var msg = RegAsmHelper.RegisterAssemblies(regAsmPath, dllPath, tlbPath, excelDirPath, listDllPathesToXcopy, certPath, _logControl);
            shortPause();
            return msg;
        }

        /// <summary>
        /// The per-user counterpart: it sets User factory mode and gives RegAsmHelper only the
        /// RegAsm path and the DLL, with no TLB, certificate or DLL list.
        /// </summary>
        private string RegisterNoAdmin(string regAsmPath, string dllPath)
        {
            log("No admin - sprawdzanie zestawów:");
            RegistryHelper.SetFactoryMode(FactoryMode.User);
            var msg = RegAsmHelper.RegisterWithoutAdminRights(regAsmPath, dllPath, _logControl);
            shortPause();
            return msg;
        }
    }
}
