/*
 * Drives a Windows Forms database manager window for one fixed SQL Server version. It reacts to
 * the view's action requests by installing or uninstalling the engine, creating a database,
 * testing connections and opening system consoles. The view raises RequestAction and the presenter
 * sends it to a handler. That handler checks preconditions with dialogs, then starts a background
 * task that runs setup executables or scripts through fireProcess and streams their lines into the
 * view's console text. Operations share the _isWorking flag and the most recent _currentCts, which
 * quitting and returning to the main tab consult, while DbManagerLogic supplies paths, ini
 * content, firewall scripts and SQL calls.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Globalization;

using DalbeRex.Tool.Views.DatabaseManager.Logic;
using DalbeRex.Tool.Helpers;

namespace DalbeRex.Tool.Views.DatabaseManager
{
    /// <summary>
    /// Keeps no state besides the view, the busy flag, the last cancellation source and two values
    /// fixed at construction, so every handler reads user input straight from the view when it
    /// runs.
    /// </summary>
    class PresenterDatabaseManager
    {
        /// <summary>
        /// Set while a long operation runs: onQuit refuses to close and onGotoMain asks before
        /// cancelling while it is true. Background tasks clear it themselves when they finish or
        /// stop at a user prompt. It is also cleared before chaining into another handler, so that
        /// handler does not see the earlier operation as still running.
        /// </summary>
        private bool _isWorking;
        private IViewDatabaseManager _view;
        /// <summary>
        /// Replaced by each new background operation, so onGotoMain cancels only the most recent
        /// one. The token goes to Task.Factory.StartNew and, for downloads, also to the FTP helper.
        /// onGotoMain reaches it only when _isWorking is true.
        /// </summary>
        private CancellationTokenSource _currentCts;

        /// <summary>
        /// Read once from the application settings key SqlSaPassword; it feeds the default
        /// connection builder, the /SAPWD setup argument, the master connection test and TryDrop.
        /// </summary>
        private readonly string _saPwd = System.Configuration.ConfigurationManager.AppSettings["SqlSaPassword"];
        /// <summary>
        /// Every path, ini, firewall and installed-state query below is keyed by this one version,
        /// so changing it retargets all operations of the window.
        /// </summary>
        private readonly SqlServerVersions _dbVersion = SqlServerVersions.Version2017;

        /// <summary>
        /// Seeds the view with defaults derived from _dbVersion and the SA password, then
        /// subscribes to its two events and shows the main tab. The main tab's status line is
        /// filled later, when ViewLoaded fires.
        /// </summary>
        public PresenterDatabaseManager(IViewDatabaseManager view)
        {
            _view = view;

            _view.IniOptions = DbManagerLogic.GetDefaultSqlServerIniOptions(_dbVersion);
            _view.LicenseTerms = DbManagerLogic.GetLicenseTerms(_dbVersion);
            _view.ConnStrBuilder = getDefaultCsb();

            _view.RequestAction += _view_RequestAction;
            _view.ViewLoaded += _view_ViewLoaded;
            _view.SetVisibleTab(DbManagerTab.MainTab);
        }

        private void _view_ViewLoaded(object sender, EventArgs e)
        {
            onGotoMain();   // this will init Main Tab (get status, set title tab, etc.)
        }

        /// <summary>
        /// Maps each view action to one handler. Install and CreateDb start their interactive flows
        /// with false. FireDbCreation runs creation directly with the connection builder, database
        /// name and script path as the user edited them in the view. Actions without a case are
        /// ignored.
        /// </summary>
        private void _view_RequestAction(object sender, RequestDbManagerActionEventArgs e)
        {
            switch (e.Action)
            {
                case DbManagerAction.Quit:
                    onQuit();
                    break;
                case DbManagerAction.Install:
                    onInstallDb(false);
                    break;
                case DbManagerAction.CreateDb:
                    onCreateDb(false);
                    break;
                case DbManagerAction.FireDbCreation:
                    createDatabase(_view.ConnStrBuilder, _view.ScriptDbName, _view.ScriptDbPath);
                    break;
                case DbManagerAction.Uninstall:
                    onUnistall(_view.ScriptDbName);
                    break;
                case DbManagerAction.GotoMain:
                    onGotoMain();
                    break;
                case DbManagerAction.TestConnection:
                    testConnection();
                    break;
                case DbManagerAction.InvokeSQLServerManager:
                    invokeSQLServerManager();
                    break;
                case DbManagerAction.InvokeServices:
                    invokeServices();
                    break;
                case DbManagerAction.InvokeFirewall:
                    invokeFirewall();
                    break;
                case DbManagerAction.ShowAccessInfo:
                    showAccessInfo("Dane dostępowe");
                    break;
                case DbManagerAction.BrowseDbScript:
                    browseDbScript();
                    break;
                default:
                    return;
            }
        }

        // =================================================================================

        private SqlConnectionStringBuilder getDefaultCsb()
        {
            return DbManagerLogic.GetDefaultCsb(_saPwd);
        }

        /// <summary>
        /// Closing is refused while _isWorking is set, and the user is told to wait for the current
        /// activity to end.
        /// </summary>
        private void onQuit()
        {
            if (_isWorking)
            {
                Dialogs.MsgInfo("Poczekaj na zakończenie bieżącej czynności");
                return;
            }

            _view.CloseWindow();
        }

        /// <summary>
        /// Returns to the main tab and refreshes its status line. While an operation runs the user
        /// must answer Yes; cancelling only signals the current token and leaves _isWorking for the
        /// task itself to clear. If the installed-state check throws, the error is shown and the
        /// status line says the check failed rather than keeping old text.
        /// </summary>
        private void onGotoMain()
        {
            if (_isWorking == true)
            {
                if (Dialogs.YesNoCancelMsg("Przerywanie", "Czy chcesz przerwać bieżącą operację i powrócić do menu?") != DialogResult.Yes)
                {
                    return;
                }
                _currentCts.Cancel();
            }

            _view.SetVisibleTab(DbManagerTab.MainTab);
            try
            {
                string installedText = DbManagerLogic.IsSqlServerInstalled(_dbVersion) ? "(zainstalowany)" : "(nie zainstalowany)";
                _view.SetTabInfoMain($"Manager instancji silnika bazy danych {installedText}");
            }
            catch (Exception e)
            {
                Dialogs.MsgError(e);
                _view.SetTabInfoMain("Manager instancji silnika bazy danych (błąd sprawdzania stanu)");
            }
        }

        /// <summary>
        /// Checks only for the extracted setup executable of _dbVersion; install and uninstall both
        /// use it to decide whether to download first.
        /// </summary>
        private bool localSetupExeExists()
        {
            return File.Exists(DbManagerLogic.GetSqlLocalSetupExePath(_dbVersion));
        }

        /// <summary>
        /// Downloads the zipped setup over FTP and extracts it to the local setup folder on a
        /// background task, showing progress on the download tab. methodOnFinish runs on that task
        /// and only after a successful download. On failure the helper's error text replaces the
        /// caption and nothing is chained.
        /// </summary>
        private void downloadSqlSetup(Action methodOnFinish)
        {
            _isWorking = true;

            string captDownload = "Dystrybucja silnika bazy danych jest pobierana." + Environment.NewLine +
                                  "Instalacja rozpocznie się po pobraniu plików.";

            _view.SetTabInfoDownload(true, 0, captDownload, "Rozpoczynanie pobierania...");
            _view.SetVisibleTab(DbManagerTab.DownloadTab);

            FtpHelper ftp = new FtpHelper();
            // Each progress event shows its text plus the position as a percentage, e.g. Position
            // 42 with text "Extracting" shows "Extracting (42%)" under the fixed caption.
            ftp.ProgressChanged += (s, a) =>
            {
                string message = a.ActionText + $" ({a.Position}%)";
                _view.SetTabInfoDownload(true, a.Position, captDownload, message);
            };

            _currentCts = new CancellationTokenSource();
            Task.Factory.StartNew(() =>
                {
                    bool result = ftp.DownloadZipAndExtractToPath(_currentCts.Token,
                        DbManagerLogic.GetSqlFtpSetupZipPath(_dbVersion),
                        DbManagerLogic.GetSqlLocalSetupExtractPath(_dbVersion), Options.FtpPassiveMode, Options.FtpKeepAlive);
                    // Cleared before either branch, so a failed download leaves the window free to
                    // quit or retry. The chained handler also starts as if idle.
                    _isWorking = false;

                    if (!result)
                    {
                        _view.SetTabInfoDownload(false, 0, ftp.Errors, "Błąd pobierania");
                    }
                    else
                    {
                        _view.SetTabInfoDownload(true, 100, captDownload, "Pobieranie ukończone");
                        methodOnFinish();
                    }
                }
                , _currentCts.Token);
        }

        /// <summary>
        /// Runs an executable with redirected output and error streams and no window, decoding both
        /// with the current culture's OEM code page, which Windows console programs write in. Each
        /// non-empty output line goes to methodOnData as it arrives. Error lines are gathered in
        /// the background and passed to methodOnError only after output ends, so they appear after
        /// all output lines. The returned string joins all non-empty lines of both streams with no
        /// separator.
        /// </summary>
        private string fireProcess(
            string exeFullpath, 
            string args, 
            Action<string> methodOnError, 
            Action<string> methodOnData,
            out int exitCode)
        {
            string output = String.Empty;
            Encoding enc = System.Text.Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage);

            Process proc = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = exeFullpath,
                    Arguments = args,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    Verb = "runas",
                    StandardOutputEncoding = enc,
                    StandardErrorEncoding = enc
                }
            };
            proc.Start();
            // The error stream is read alongside the output, so a full error pipe cannot stop
            // the process while its output is read.
            Task<string> errorText = proc.StandardError.ReadToEndAsync();

            // EndOfStream blocks until another line arrives or the process closes its output, so
            // this loop lasts for the whole life of the process.
            while (!proc.StandardOutput.EndOfStream)
            {
                string line = proc.StandardOutput.ReadLine();
                // Blank lines are neither reported nor added to the returned text.
                if (String.IsNullOrEmpty(line))
                {
                    continue;
                }
                methodOnData(line);
                output += line;
            }

            // Result waits for the background read to reach the end of the error stream, which
            // happens once the process closes it.
            StringReader error = new StringReader(errorText.Result);
            while (error.Peek() != -1)
            {
                string line = error.ReadLine();
                if (String.IsNullOrEmpty(line))
                {
                    continue;
                }
                methodOnError(line);
                output += line;
            }
            
            // Both streams are already at their end here, so this wait only covers the time until
            // the process actually exits; ExitCode is read before Dispose.
            proc.WaitForExit();
            exitCode = proc.ExitCode;
            proc.Dispose();

            return output;
        }

        /// <summary>
        /// Routes fireProcess lines into the install console, one per line, prefixed "Error: " for
        /// the error stream and "Msg: " for output.
        /// </summary>
        private string fireProcessInstall(string exeFullpath, string args, out int exitCode)
        {
            return this.fireProcess(exeFullpath, args, 
                (s) => { _view.InstallConsoleText += "Error: " + s + Environment.NewLine; }, 
                (s) => { _view.InstallConsoleText += "Msg: " + s + Environment.NewLine; }, 
                out exitCode);
        }

        /// <summary>
        /// Decides whether the automated setup should run. It returns true when manual installation
        /// is disabled in Options or the user answers No. Cancel returns to main. Yes returns to
        /// main, opens the folder of the setup executable in the shell and names the file to start.
        /// Both Cancel and Yes return false, so the caller stops before starting any background
        /// work.
        /// </summary>
        private bool guardManualSetupMode()
        {
            if (!Options.AllowDistroManualInstallation)
            {
                return true;    // manual installation mode disabled
            }
            
            DialogResult dr = Dialogs.YesNoCancelMsg("Ręczna instalacja", "Czy chcesz wykonac procedurę ręcznie?");

            if (dr == DialogResult.Cancel)
            {
                this.onGotoMain();
                return false;
            }

            if (dr == DialogResult.Yes)
            {
                this.onGotoMain();

                string setupExePath = DbManagerLogic.GetSqlLocalSetupExePath(_dbVersion);
                Process.Start(Path.GetDirectoryName(setupExePath));
                Dialogs.MsgInfo($"Uruchom ręcznie plik {Path.GetFileName(setupExePath)}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks preconditions on the calling thread, then runs the full installation on a
        /// background task. The task runs setup with a generated ini, removes and re-adds firewall
        /// rules, enables TCP/IP and tests the master connection. It ends with automatic database
        /// creation through onCreateDb(true). skipFirstCheck is true only when re-entered after a
        /// download, so a setup file that is still missing is reported instead of downloaded again.
        /// </summary>
        private void onInstallDb(bool skipFirstCheck = false)
        {
            _isWorking = false;

            _view.InstallConsoleText = "Przekierowanie konsoli:" + Environment.NewLine;

            if (DbManagerLogic.IsSqlServerInstalled(_dbVersion))
            {
                _view.SetTabInfoUninstall("Nie odnaleziono silnika bazy danych");
                if (Dialogs.YesNoCancelMsg("Brak plików", "Silnik bazy danych jest już zainstalowany." + Environment.NewLine +
                                                                "Czy mimo wszystko chcesz kontynuować?") != DialogResult.Yes)
                {
                    onGotoMain();
                    return;
                }
            }

            // Until the view reports the license as accepted, the pre-install tab is shown and the
            // method ends; the Install action must be requested again to go on.
            if (!_view.LicenseTermsAccepted)
            {
                _view.SetVisibleTab(DbManagerTab.PreInstallTab);
                return;
            }

            // The four required ini fields are checked in this order and the first empty one stops
            // the install with a prompt. This same options object later feeds both the ini and the
            // firewall enable script.
            SqlServerIniOptions iniOptions = _view.IniOptions;
            if (String.IsNullOrEmpty(iniOptions.DomainUserName))
            {
                Dialogs.MsgInfo("Podaj nazwę użytkownika w domenie (format: domain\\logon, np.: nazwa komputera\\nazwa konta administratora)");
                return;
            }

            if (String.IsNullOrEmpty(iniOptions.NetworkServiceName))
            {
                Dialogs.MsgInfo("Podaj zlokalizowaną nazwę usługi sieciowej (np.: ZARZĄDZANIE NT\\USŁUGA SIECIOWA)");
                return;
            }

            if (String.IsNullOrEmpty(iniOptions.InstallationPath))
            {
                Dialogs.MsgInfo($"Ścieżka instalacji jest pusta: [{iniOptions.InstallationPath}]");
                return;
            }

            if (String.IsNullOrEmpty(iniOptions.InstallationPathWow64))
            {
                Dialogs.MsgInfo($"Ścieżka instalacji (Wow64) jest pusta: [{iniOptions.InstallationPathWow64}]");
                return;
            }

            string msgSetupExeNotExists = String.Empty;

            // On the first pass a missing setup starts the download, which re-enters this method
            // with skipFirstCheck true after success.
            if (!skipFirstCheck)
            {
                if (!localSetupExeExists())
                {
                    downloadSqlSetup(() => onInstallDb(skipFirstCheck: true));
                    return;
                }
            }

            // On the first pass this always passes, since a missing file already returned above;
            // it can only fail when re-entered after a download, and then the download tab shows
            // the extract folder in its failed state.
            if (!localSetupExeExists())
            {
                msgSetupExeNotExists = "Nie można odnaleźć pliku: " + Environment.NewLine + DbManagerLogic.GetSqlLocalSetupExtractPath(_dbVersion) +
                                       Environment.NewLine + Environment.NewLine + "Skontaktuj się z Dostawcą Oprogramowania";
                _view.SetTabInfoDownload(false, 100, msgSetupExeNotExists, "Rozpocznij ponownie");
                return;
            }

            if (!guardManualSetupMode())
            {
                return;
            }

            // Set only after every dialog-based check, so stopping at any of them leaves the
            // window idle.
            _isWorking = true;

            _currentCts = new CancellationTokenSource();
            Task.Factory.StartNew(() =>
            {
                _view.SetVisibleTab(DbManagerTab.InstallTab);
                // install instance
                _view.SetTabInfoInstall("Uruchamianie prcesu instalatora silnika bazy danych...");

                // The generated ini goes to a temp file and setup receives its path, while the SA
                // password goes on the command line as /SAPWD.
                string iniOptionsContent = DbManagerLogic.GenerateInstallIni(_dbVersion, iniOptions);

                DbManagerLogic.DumpIniToTempFile(_dbVersion, iniOptionsContent);
                string iniFilePath = DbManagerLogic.GetIniTempFilePath(_dbVersion);

                // Result has the form /SAPWD=<password> /ConfigurationFile="<ini path>", with the
                // path quoted so a path containing spaces stays one argument.
                string args = "/SAPWD=" + _saPwd + " /ConfigurationFile=\"" + iniFilePath + "\"";
                int exitCode = 0;

                _view.SetTabInfoInstall("Oczekiwanie na zakończenie procesu instalacji silnika bazy danych...");
                Thread.Sleep(500);  // wait for system smth

                fireProcessInstall(DbManagerLogic.GetSqlLocalSetupExePath(_dbVersion), args, out exitCode);

                // The ini file is removed whatever the exit code, so the temp file does not
                // outlive the setup run.
                if (File.Exists(iniFilePath))
                {
                    File.Delete(iniFilePath);
                }

                ////---------------------------------------------------

                if (exitCode != 0)
                {
                    // Any non-zero exit code asks whether to go on with the firewall, registry and
                    // connection steps; No or Cancel clears _isWorking and ends the task.
                    string addMsgPart = "Proces zwrócił kod: " + exitCode;
                    // For this one exit code an extra framed notice is added to the message.
                    if (exitCode == -2067919934)
                    {
                        addMsgPart += Environment.NewLine + "---------------------------" +
                                      Environment.NewLine + "Wymagany restart komputera." +
                                      Environment.NewLine + "---------------------------";
                    }

                    if (Dialogs.YesNoCancelMsg("Niepowodzenie procesu instalatora",
                        "Zainstalowanie silnika bazy danych nie powiodło się." + Environment.NewLine + addMsgPart + Environment.NewLine +
                        Environment.NewLine + "Czy chcesz kontynuować procedurę instalowania?") != DialogResult.Yes)
                    {
                        _isWorking = false;
                        return;
                    }
                }

                ////---------------------------------------------------

                // remove existing firewall rules
                string firewallScriptContent = DbManagerLogic.GenerateFirewallDisableScript(_dbVersion);

                // Existing rules are removed before the enable script adds rules from the current
                // ini options. Both scripts use the path from GetFirewallScriptPath, and each is
                // run and deleted before the next is written.
                DbManagerLogic.DumpFirewallScriptFile(_dbVersion, firewallScriptContent);
                string firewallScriptPath = DbManagerLogic.GetFirewallScriptPath(_dbVersion);

                // The firewall scripts' exit codes only overwrite exitCode; they do not stop the
                // install.
                fireProcessInstall(firewallScriptPath, String.Empty, out exitCode);
                if (File.Exists(firewallScriptPath))
                {
                    File.Delete(firewallScriptPath);
                }

                ////---------------------------------------------------

                // open firewall ports
                _view.SetTabInfoInstall("Dodawanie reguł zapory...");

                firewallScriptContent = DbManagerLogic.GenerateFirewallEnableScript(_dbVersion, iniOptions);

                DbManagerLogic.DumpFirewallScriptFile(_dbVersion, firewallScriptContent);
                firewallScriptPath = DbManagerLogic.GetFirewallScriptPath(_dbVersion);

                fireProcessInstall(firewallScriptPath, String.Empty, out exitCode);
                if (File.Exists(firewallScriptPath))
                {
                    File.Delete(firewallScriptPath);
                }

                ////---------------------------------------------------

                // change regdir
                _view.SetTabInfoInstall("Dodawanie zmiań w rejestrze...");
                // A failed registry change or connection test only informs the user; the install
                // still goes on to database creation.
                if (!DbManagerLogic.TrySetEnableInstanceTcpIp(_dbVersion))
                {
                    Dialogs.MsgInfo("Zmiana ustawień w rejestrze nie powiodła się. Należy ręcznie zezwolić instancji na łączenie za pomocą protokołu TCP/IP.");
                }

                ////---------------------------------------------------

                // test db connection
                _view.SetTabInfoInstall("Test połączenia...");
                if (!DbManagerLogic.TryConnnectMaster(_saPwd))
                {
                    Dialogs.MsgInfo("Połączenie nie powiodło się.");
                }

                ////---------------------------------------------------

                _isWorking = false;
                // _isWorking was cleared just before this call; createDatabase sets it again when
                // it starts its own task, using the default SA builder and the script already
                // chosen in the view.
                onCreateDb(true);
            }
            , _currentCts.Token);
        }

        /// <summary>
        /// Mirrors Options.DiagnosticMode and is passed as the second argument of every
        /// SetTabInfoCreateDb call.
        /// </summary>
        private bool showDbNameInParams
        {
            get
            {
                return Options.DiagnosticMode;
            }
        }

        /// <summary>
        /// Creates a database from a SQL script. Validation and the exists check run on the calling
        /// thread. Script execution, a connection check on the new catalog and writing of access
        /// info run on a background task. On success csb.InitialCatalog is set to databaseName, so
        /// the builder passed in now names the new database, and its DataSource is what
        /// WriteAccessInfo records.
        /// </summary>
        private void createDatabase(
            SqlConnectionStringBuilder csb,
            string databaseName,
            string scriptPath)
        {
            if (!File.Exists(scriptPath))
            {
                Dialogs.MsgInfo("Skrypt tworzący bazę danych nie istnieje: " + scriptPath);
                return;
            }

            if (String.IsNullOrEmpty(databaseName))
            {
                Dialogs.MsgInfo("Nie podano nazwy bazy danych do utworzenia. Wystaczy wczytać skrypt - nazwa zostanie ustawiona automatycznie");
                return;
            }

            _isWorking = false;

            _view.SetTabInfoCreateDb(false, showDbNameInParams, "Sprawdzanie czy baza istnieje...");
            bool isDbExist = DbManagerLogic.CheckDatabaseExists(csb.ConnectionString, databaseName);

            if (isDbExist)
            {
                _view.SetTabInfoCreateDb(false, showDbNameInParams, "Baza danych już istnieje!");
            }

            // Declining to overwrite an existing database reopens the creation tab in its form
            // state rather than returning to main.
            if (isDbExist)
            {
                if (Dialogs.YesNoCancelMsg("Baza danych już istnieje!", "Uwaga, baza danych już istnieje! Zaleca się wykonanie kopii zapasowej." +
                                                                        Environment.NewLine + "Czy chcesz nadpisać bazę danych?") != DialogResult.Yes)
                {
                    onCreateDb(false);
                    return;
                }
            }

            _isWorking = true;

            _currentCts = new CancellationTokenSource();
            Task.Factory.StartNew(() =>
                {
                    _view.SetTabInfoCreateDb(false, showDbNameInParams, "Tworzenie bazy danych...");
                    _view.CreateDbConsoleText = string.Empty;
                    // Each output item from the script run is appended to the console followed by
                    // a line break.
                    bool result = DbManagerLogic.TryCreate(csb.ConnectionString, scriptPath, (output) =>
                    {
                        _view.CreateDbConsoleText += output + Environment.NewLine;
                    });

                    if (!result)
                    {
                        Dialogs.MsgInfo("Nie można utworzyć bazy danych. Skontaktuj się z Dostawcą Oprogramowania");
                    }
                    else
                    {
                        // Connecting with InitialCatalog set to the new name checks that the
                        // created database can actually be opened.
                        csb.InitialCatalog = databaseName;
                        bool resultConnect = DbManagerLogic.TryConnnect(csb.ConnectionString);
                        if (!resultConnect)
                        {
                            Dialogs.MsgInfo("Utworzono bazę danych, ale nie można nawiązać połączenia.");
                        }
                        else
                        {
                            _view.CreateDbConsoleText += "Połączono!";

                            // success:
                            DbManagerLogic.WriteAccessInfo(csb.DataSource);

                            // Success ends by showing the stored access info on the tester tab
                            // under a success caption.
                            showAccessInfo("Baza danych została utworzona!");
                            _isWorking = false;
                        }
                    }

                    _isWorking = false;
                }
            , _currentCts.Token);
        }

        /// <summary>
        /// With auto false it only shows the creation form and waits for FireDbCreation. With auto
        /// true, as at the end of installation, it creates right away with the default SA builder
        /// and the script name and path already in the view. createDatabase rejects that with a
        /// message if the script file is missing or the name is empty.
        /// </summary>
        private void onCreateDb(bool auto)
        {
            _view.CreateDbConsoleText = string.Empty;
            _view.SetVisibleTab(DbManagerTab.CreateDbTab);

            if (!auto)
            {
                _view.SetTabInfoCreateDb(true, showDbNameInParams, "Podaj parametry dostępowe");
                return;
            }

            createDatabase(getDefaultCsb(), _view.ScriptDbName, _view.ScriptDbPath);
        }

        /// <summary>
        /// Same routing as fireProcessInstall, but into the uninstall console.
        /// </summary>
        private string fireProcessUninstall(string exeFullpath, string args, out int exitCode)
        {
            return this.fireProcess(exeFullpath, args, 
                (s) => { _view.UninstallConsoleText += "Error: " + s + Environment.NewLine; },
                (s) => { _view.UninstallConsoleText += "Msg: " + s + Environment.NewLine; },
                out exitCode);
        }

        /// <summary>
        /// Uninstalls the instance in stages. It checks installed state and setup files,
        /// downloading the setup and re-entering with the same databaseName if the user agrees.
        /// Then it asks for confirmation and the manual-mode decision. A background task then drops
        /// the database, runs setup with an uninstall ini and removes firewall rules. Each re-entry
        /// after a download repeats every check and dialog from the start.
        /// </summary>
        private void onUnistall(string databaseName)
        {
            _isWorking = false;

            _view.SetVisibleTab(DbManagerTab.UninstallTab);
            _view.UninstallConsoleText = "Przekierowanie konsoli:" + Environment.NewLine;

            ////---------------------------------------------------

            if (!DbManagerLogic.IsSqlServerInstalled(_dbVersion))
            {
                _view.SetTabInfoUninstall("Nie odnaleziono silnika bazy danych");
                if (Dialogs.YesNoCancelMsg("Brak plików", "Silnik bazy danych nie jest zainstalowany." + Environment.NewLine +
                                                                "Czy mimo wszystko chcesz kontynuować?") != DialogResult.Yes)
                {
                    onGotoMain();
                    return;
                }
            }

            ////---------------------------------------------------

            if (!localSetupExeExists())
            {
                _view.SetTabInfoUninstall("Nie odnaleziono dystrybucji instalatora");
                if (Dialogs.YesNoCancelMsg("Brak plików", "Nie odnaleziono dystrybucji instalatora - nie można odinstalować instancji." + Environment.NewLine +
                                                                "Pobranie dystrybucji umożliwi rozwiązanie problemu. Czy chcesz pobrać?") != DialogResult.Yes)
                {
                    onGotoMain();
                    return;
                }

                downloadSqlSetup(() => onUnistall(databaseName));
                return;
            }

            ////---------------------------------------------------

            _view.SetTabInfoUninstall("Oczekiwanie na decyzję operatora");
            if (Dialogs.YesNoCancelMsg("Odinstalowanie", "Instancja zostanie odinstalowana:" + Environment.NewLine +
                                                            " * wszystkie bazy danych przypisane do tej instancji zostaną usunięte" + Environment.NewLine +
                                                            " * tej operacji nie można cofnąć" + Environment.NewLine +
                                                            Environment.NewLine +
                                                            "Zaleca się wykonanie kopii zapasowej." + Environment.NewLine +
                                                            Environment.NewLine +
                                                            "Czy chcesz kontynuować odinstalowanie?") != DialogResult.Yes)
            {
                onGotoMain();
                return;
            }

            ////---------------------------------------------------

            if (!guardManualSetupMode())
            {
                return;
            }

            // Set only after the last dialog, so any refusal above leaves the window idle.
            _isWorking = true;

            _currentCts = new CancellationTokenSource();
            Task.Factory.StartNew(() =>
            {
                _view.SetTabInfoUninstall("Usuwanie bazy danych...");
                _view.UninstallConsoleText = "Usuwanie bazy danych..." + Environment.NewLine;
                // The database is dropped through an SA connection before the engine is removed;
                // if the drop fails the user chooses whether to continue.
                if (!DbManagerLogic.TryDrop(_saPwd, databaseName))
                {
                    _view.UninstallConsoleText += "Nie można usunąć bazy danych" + Environment.NewLine;
                    if (Dialogs.YesNoCancelMsg("Odinstalowanie", "Usunięcie bazy danych nie powiodło się. Czy chcesz kontynuować?") != DialogResult.Yes)
                    {
                        _isWorking = false;
                        return;
                    }
                }

                ////---------------------------------------------------

                _view.UninstallConsoleText += "Usunięto bazę dancyh" + Environment.NewLine +
                                            "Oczekiwanie na odinstalowanie silnika bazy danych..." + Environment.NewLine;
                _view.SetTabInfoUninstall("Uruchamianie procesu odinstalowania silnika bazy danych...");

                string iniOptionsContent = DbManagerLogic.GenerateUninstallIni(_dbVersion);
                DbManagerLogic.DumpIniToTempFile(_dbVersion, iniOptionsContent);
                string iniFilePath = DbManagerLogic.GetIniTempFilePath(_dbVersion);

                // Unlike install, only the ini path is passed; no /SAPWD argument.
                string args = "/ConfigurationFile=\"" + iniFilePath + "\"";
                int exitCode = 0;

                _view.SetTabInfoUninstall("Oczekiwanie na zakończenie procesu odinstalowania silnika bazy danych...");
                fireProcessUninstall(DbManagerLogic.GetSqlLocalSetupExePath(_dbVersion), args, out exitCode);

                if (File.Exists(iniFilePath))
                {
                    File.Delete(iniFilePath);
                }

                // As after install, a non-zero exit code lets the user continue to firewall
                // cleanup or stop; stopping clears _isWorking.
                if (exitCode != 0)
                {
                    if (Dialogs.YesNoCancelMsg("Niepowodzenie procesu instalatora",
                        "Odinstalowanie silnika bazy danych nie powiodło się." + Environment.NewLine + "Proces zwrócił kod: " + exitCode +
                        Environment.NewLine + Environment.NewLine + "Czy chcesz kontynuować procedurę odinstalowania?") != DialogResult.Yes)
                    {
                        _isWorking = false;
                        return;
                    }
                }

                _view.SetTabInfoUninstall("Usuwanie reguł zapory...");
                string firewallScriptContent = DbManagerLogic.GenerateFirewallDisableScript(_dbVersion);
                
                DbManagerLogic.DumpFirewallScriptFile(_dbVersion, firewallScriptContent);
                string firewallScriptPath = DbManagerLogic.GetFirewallScriptPath(_dbVersion);

                fireProcessUninstall(firewallScriptPath, string.Empty, out exitCode);
                if (File.Exists(firewallScriptPath))
                {
                    File.Delete(firewallScriptPath);
                }

                _view.SetTabInfoUninstall("Instancja została odinstalowana");
                Dialogs.MsgInfo("Instancja została odinstalowana");
                // Cleared before onGotoMain, so returning to main does not ask whether to
                // interrupt the operation that just finished.
                _isWorking = false;
                onGotoMain();
            }
            , _currentCts.Token);
        }

        /// <summary>
        /// Tests two levels on a background task. First it reaches the server through the master
        /// connection with the SA password. Only if that works does it try a fixed catalog through
        /// the default builder. The 250 ms pauses put a short delay between console lines, and
        /// _isWorking is cleared on both outcomes.
        /// </summary>
        private void testConnection()
        {
            if (!DbManagerLogic.IsSqlServerInstalled(_dbVersion))
            {
                if (Dialogs.YesNoCancelMsg("Test połączenia", "Silnik bazy danych nie jest zainstalowany. Czy mimo wszystko chcesz wykonać próbę połączenia?") != DialogResult.Yes)
                {
                    return;
                }
            }

            _view.SetVisibleTab(DbManagerTab.TesterTab);
            _isWorking = true;

            _currentCts = new CancellationTokenSource();
            Task.Factory.StartNew(() =>
                {
                    _view.SetTabInfoTester("Testowanie połączenia...");

                    _view.TesterConsoleText = "Testowanie połączenia z silnikiem bazy danych..." + Environment.NewLine;
                    Thread.Sleep(250);

                    // test serwer connection
                    if (!DbManagerLogic.TryConnnectMaster(_saPwd))
                    {
                        _view.TesterConsoleText += "Brak połączenia z silnikiem bazy danych!" + Environment.NewLine;
                        _view.SetTabInfoTester("Brak połączenia");
                    }
                    else
                    {
                        _view.TesterConsoleText += "Połączono!" + Environment.NewLine +
                                                "Testowanie połączenia z bazą danych..." + Environment.NewLine;
                        Thread.Sleep(250);


                        // test db connection
                        SqlConnectionStringBuilder csb = getDefaultCsb();
                        csb.InitialCatalog = "XPRINTI_PRO";

                        if (!DbManagerLogic.TryConnnect(csb.ConnectionString))
                        {
                            _view.TesterConsoleText += "Brak połączenia z bazą danych!" + Environment.NewLine;
                            _view.SetTabInfoTester("Brak połączenia");
                        }
                        else
                        {
                            _view.TesterConsoleText += "Połączono!";
                            _view.SetTabInfoTester("Połączono");
                        }
                    }
                        
                    _isWorking = false;
                }
                , _currentCts.Token);
        }

        /// <summary>
        /// Starts a program or console snap-in through the shell with the runas verb, which asks
        /// for elevation. Any start failure, such as a declined elevation prompt, is shown as an
        /// error instead of propagating.
        /// </summary>
        private void tryFireProcess(string processName)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo()
            {
                FileName = processName,
                Verb = "runas",
            };

            try
            {
                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Dialogs.MsgError(e);
            }
        }

        /// <summary>
        /// Opens the configuration manager snap-in for _dbVersion, asking first when the engine is
        /// not installed.
        /// </summary>
        private void invokeSQLServerManager()
        {
            if (!DbManagerLogic.IsSqlServerInstalled(_dbVersion))
            {
                if (Dialogs.YesNoCancelMsg("SQL Server Configuration Manager", "Silnik bazy danych nie jest zainstalowany. Czy mimo wszystko chcesz spróbować otworzyć panel konfiguracyjny?") != DialogResult.Yes)
                {
                    return;
                }
            }
            tryFireProcess(DbManagerLogic.GetSQLServerManagerMsc(_dbVersion));
        }

        private void invokeServices()
        {
            tryFireProcess("services.msc");
        }
        
        private void invokeFirewall()
        {
            tryFireProcess("wf.msc");
        }

        /// <summary>
        /// Shows on the tester tab, under the given caption, the access info that createDatabase
        /// stored through WriteAccessInfo, or a not-installed notice instead.
        /// </summary>
        private void showAccessInfo(string caption)
        {
            _view.SetVisibleTab(DbManagerTab.TesterTab);
            _view.SetTabInfoTester(caption);

            if (!DbManagerLogic.IsSqlServerInstalled(_dbVersion))
            {
                _view.TesterConsoleText = "Silnik bazy danych nie jest zainstalowany!";
                return;
            }

            string fileInfo = DbManagerLogic.ReadAccessInfo();
            _view.TesterConsoleText = "Dane dostępowe dla aplikacji X-printi:" + Environment.NewLine +
                                      Environment.NewLine + fileInfo;
        }

        /// <summary>
        /// Lets the user pick a script and takes the database name from the first line containing
        /// "CREATE DATABASE " with its trailing space, matched case-sensitively. Example: "CREATE
        /// DATABASE [Orders]" gives "Orders" after trimming and removing brackets. Path and name
        /// are set together only when a name is found; otherwise both are cleared and the user is
        /// told. A cancelled dialog leaves the view unchanged.
        /// </summary>
        private void browseDbScript()
        {
            string fileName = String.Empty;

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Skrypt tworzący bazę danych";
                openFileDialog.InitialDirectory = @"C:\nortezo\QuavilorInstaller";
                openFileDialog.Filter = "Wszystkie pliki (*.*)|*.*|Skrypt sql server (*.sql)|*.sql";
                // FilterIndex is 1-based, so 2 preselects the *.sql filter.
                openFileDialog.FilterIndex = 2;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = openFileDialog.FileName;
                }
            }

            // find creating section
            string dbName = string.Empty;
            if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                string[] lines = File.ReadAllLines(fileName);
                foreach (string line in lines)
                {
                    string pattern = @"CREATE DATABASE ";
                    int pos = line.IndexOf(pattern);
                    if (pos != -1)
                    {
                        dbName = line.Substring(pos + pattern.Length).TrimStart().TrimEnd().Replace("[", String.Empty).Replace("]", String.Empty);
                        break;
                    }
                }

                if (!String.IsNullOrEmpty(dbName))
                {
                    _view.ScriptDbPath = fileName;
                    _view.ScriptDbName = dbName;
                }
                else
                {
                    _view.ScriptDbName = String.Empty;
                    _view.ScriptDbPath = String.Empty;
                    Dialogs.MsgInfo("Skrypt nie zawiera instrukcji utworzenia bazy danych CREATE DATABASE ");
                }
            }
        }
    }
}
