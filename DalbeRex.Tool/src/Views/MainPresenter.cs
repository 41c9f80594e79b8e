/*
 * Drives the main window of the installer tool. It subscribes to the view's request events,
 * decides at construction whether to go straight into installation, and runs installation and
 * registry reset on background tasks. Installation goes through elevation and requirement checks,
 * reachability checks, validation and download, install, registration, and writing version and
 * setup data, and any failed step throws to a single catch at the end. The IsWorking flag is
 * shared by these flows: it hides the control box and blocks closing, and each flow's finally
 * block clears it and returns to the main menu. A successful PIN check is remembered for the
 * presenter's lifetime and gates both the options view and the database manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Logic;
using Quavilor.Shared.Apps;
using Quavilor.Shared.Apps.LicenseSystem.Logic;
using Quavilor.Shared.Apps.Tools;

namespace DalbeRex.Tool.Views
{
    internal class MainPresenter
    {
        #region Fields

        private IViewMain _view;
        /// <summary>
        /// Created in the constructor; it holds the startup parameters and the installation guard
        /// used by every flow below.
        /// </summary>
        private MainLogic _bl;
        /// <summary>
        /// Backing field for IsWorking; it is changed only through the property, so the control box
        /// always follows it.
        /// </summary>
        private bool _isWorking;
        /// <summary>
        /// Set after the first successful PIN check and never reset, so later requests skip the
        /// prompt.
        /// </summary>
        private bool pinValidated;

        #endregion

        #region Ctors

        public MainPresenter(IViewMain view)
        {
            this._view = view;

            // All request handlers are attached before the startup logic below, which may enter
            // installation at once by calling the install handler directly.
            this._view.RequestLicenseState += this._view_RequestLicenseState;
            this._view.RequestInstall += this._view_RequestInstall;
            this._view.RequestOptions += this._view_RequestOptions;
            this._view.RequestMain += this._view_RequestMain;
            this._view.RequestResetRegistry += this._view_RequestResetRegistry;
            this._view.RequestDbManager += this._view_RequestDbManager;
            this._view.RequestQuit += this._view_RequestQuit;

            Helpers.Log.Clear();

            // Errors while reading startup parameters, factory mode or elevation are shown but do
            // not stop construction, and the working page is hidden either way.
            try
            {
                _bl = new MainLogic();
                GuardFactoryMode();
                // Passing false only records IsRunAs without prompting, and the return value is
                // ignored here; the user is asked only when an install is requested.
                GuardExitIfRunAs(false);
            }
            catch (Exception ex)
            {
                Dialogs.MsgError(ex);
            }
            finally
            {
                _view.HideWorkingPage();
            }

            this.setInitialState();

            // Startup routing has a fixed precedence: an explicit startup parameter, then an
            // incomplete installation, then automation data marked auto. Only when none of these
            // applies is the main menu shown.
            if (_bl.HasStartupParam)
            {
                var startupParam = _bl.StartupParam.Key;
                if (startupParam == DistroStartupParam.Install)
                {
                    _view_RequestInstall(this, EventArgs.Empty);
                    return;
                }
                else
                {
                    // Any parameter key other than Install throws from the constructor, because
                    // this code lies outside the try block.
                    throw new NotImplementedException(startupParam.ToString());
                }
            }

            if (!_bl.DistroGuard.IsInstallationComplete)
            {
                _view_RequestInstall(this, EventArgs.Empty);
                return;
            }

            // Only Param "auto" starts installation; missing data or any other value falls through
            // to the main menu.
            var auto = LicenseAutomationHelper.ReadAutomationData();
            if (auto != null)
            {
                if (auto.Param == "auto")
                {
                    _view_RequestInstall(this, EventArgs.Empty);
                    return;
                }
            }

            _view.ShowView(View.MainMenu);
        }


        /// <summary>
        /// GetFactoryMode returns -1 when no mode is stored. GPO selects admin and User selects user.
        /// Any other value leaves WithAdmin and FactoryModeText unchanged.
        /// </summary>
        private void GuardFactoryMode()
        {
            var factoryMode = RegistryHelper.GetFactoryMode();
            if (factoryMode != -1)
            {
                var isAdmin = factoryMode == FactoryMode.GPO;
                if (isAdmin)
                {
                    _view.WithAdmin = true;
                    _view.FactoryModeText = "Zainstalowano z uprawnieniami administratora";
                    return;
                }

                var isUser = factoryMode == FactoryMode.User;
                if (isUser)
                {
                    _view.WithAdmin = false;
                    _view.FactoryModeText = "Zainstalowano bez uprawnień adm.";
                    return;
                }
            }
            else
            {
                // With no stored mode, an incomplete installation takes the forced-admin setting
                // from the logic, while a complete one defaults to admin.
                if (!_bl.DistroGuard.IsInstallationComplete)
                {
                    _view.WithAdmin = _bl.IsForcedAdminMode();
                    // The label follows the chosen default; for example, WithAdmin false gives the
                    // "without admin rights" text.
                    _view.FactoryModeText = !_view.WithAdmin ? "Domyślnie: bez uprawnien adm." : "Domyślnie: z uprawnieniami adm.";
                }
                else
                {
                    _view.WithAdmin = true;
                    _view.FactoryModeText = "Domyślnie: z uprawnieniami adm.";
                }
                return;
            }
        }

        /// <summary>
        /// Returns false only when withMessage is true and the user answers anything but Yes.
        /// Otherwise it returns true, with IsRunAs recording whether the process is elevated while
        /// IsAdministrator() reports false.
        /// </summary>
        private bool GuardExitIfRunAs(bool withMessage)
        {
            try
            {
                // Reset first so IsRunAs is false on every path that does not reach the assignment
                // below, including the exception path.
                _view.IsRunAs = false;
                if ((IsAdminHelper.IsElevated) && (!IsAdminHelper.IsAdministrator()))
                {
                    var msg = "Uwaga! Uruchomiono proces jako administrator. DalbeRex zostanie zainstalowane dla Administratora, a nie dla zalogowanego użytkownika." + Environment.NewLine +
                        Environment.NewLine + "Czy na pewno chcesz kontynuować (nie zalecane)?";
                    if (withMessage)
                    {
                        if (Dialogs.YesNoCancelMsg("Uruchomiono jako administrator - NIE ZALECANE", msg) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                    // Reached only after the user accepted the warning, or when no message was
                    // requested.
                    _view.IsRunAs = true;
                }
            }
            catch (Exception ex)
            {
                // When the check itself fails, IsRunAs stays false, and without a message the
                // method still returns true.
                Dialogs.MsgError(ex);

                var msg = @"Nie można sprawdzić, czy uruchomiono proces jako administrator. Instalacja z podniesionymi uprawnieniami NIE JEST ZALECANA.Czy kontynuować?";
                if (withMessage)
                {
                    if (Dialogs.YesNoCancelMsg("Wyjątek sprawdzania uprawnień procesu", msg) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Setting true hides the window's control box and makes RequestQuit cancel closing; each
        /// long flow clears it again when it ends.
        /// </summary>
        private bool IsWorking
        {
            get
            {
                return _isWorking;
            }
            set
            {
                _isWorking = value;
                _view.ShowControlBox = !value;
            }
        }

        #endregion

        #region setInitialState

        /// <summary>
        /// Refreshes the view's state line with the installed version and a button caption:
        /// reinstall when the installation is complete, install otherwise. It runs at startup and
        /// after each background flow.
        /// </summary>
        private void setInitialState()
        {
            var isUpToDate = _bl.DistroGuard.IsInstallationComplete;
            var installedVersion = _bl.DistroGuard.GetInstalledVersionSimple();

            var summary = _bl.DistroGuard.GetInstallationSummary();

            _view.SetStateText(installedVersion, isUpToDate ? "Przeinstaluj" : "Zainstaluj");
        }

        #endregion

        #region Events

        #region CalcelEvent

        private void _view_RequestQuit(object sender, CancelEventArgs e)
        {
            // Closing is refused while a background flow is working.
            e.Cancel = this.IsWorking;
        }

        #endregion

        #region LicenseState

        private void _view_RequestLicenseState(object sender, EventArgs e)
        {
            // The working page is hidden only in the callback passed to ShowLicenseState, so it
            // stays visible until that operation calls back.
            _view.ShowWorkingPage("");
            Program.Logic.ShowLicenseState(new Action(() => _view.HideWorkingPage()));
        }

        #endregion


        /// <summary>
        /// Runs the whole installation. Elevation and system requirement checks run on the calling
        /// thread. The network, validation, install and registration steps run on a background task
        /// that turns every failure into an exception reported once at the end.
        /// </summary>
        private void _view_RequestInstall(object sender, EventArgs e)
        {
            // Declining the elevated-process warning returns before the view is changed.
            if(GuardExitIfRunAs(true)!=true)
            {
                return;
            }

            _view.LogControl.ClearLog();
            // The log subview is selected before switching to the install view, so the requirement
            // check output is visible.
            _view.ShowView(InstallView.Log);

            _view.ShowView(View.Install);
            this.IsWorking = true;
            Task.Delay(1000);

            bool abortInstall = false;

            try
            {
                var check = new SystemRequirements(_view.LogControl);
                bool is64bit;
                string regAsmPath, excelDirPath;
                // A failed requirement check clears the working state, returns to the main menu
                // and lists check.ResultText.
                if (!check.Check(out is64bit, out regAsmPath, out excelDirPath))
                {
                    Task.Delay(1000);
                    this.IsWorking = false;
                    _view.ShowView(View.MainMenu);
                    Dialogs.MsgInfo("System nie spełnia wymagań sprzętowych:" + Environment.NewLine + check.ResultText);
                    return;
                }
            }
            catch (Exception ex)
            {
                Dialogs.MsgError(ex);


                var msg = @"Na tym komputerze były zainstalowane inne wersje Office niż obecnie działająca i nie zostały odinstalowane poprawnie.
Problem można rozwiązać w następujący sposób:

Uruchom Panel sterowania, następnie Programy i Funkcje, zaznacz właściwy wpis Office np.:

 * 'Aplikacje Microsoft 365'
 * 'Office 365'
 * 'Microsoft Office'

(nazwa może być inna na Twoim komputerze)

Kliknij na nazwie prawym przyciskiem myszy, i wybierz 'Zmień'.
Następnie zaznacz 'Szybka naprawa' i kliknij 'Napraw'.

Jeśli problem się powtórzy, spróbuj z zaznaczoną opcją 'Naprawa online'.

Czy chcesz przerwać instalację?";
                // Only an explicit No continues the install; Yes or Cancel abort, which matches
                // the question asking whether to stop.
                if (Dialogs.YesNoCancelMsg("Nie można sprawdzić wersji Office", msg) != DialogResult.No)
                {
                    abortInstall = true;
                }
            }

            if (abortInstall)
            {
                this.IsWorking = false;
                _view.ShowView(View.MainMenu);
                return;
            }

            _view.ShowView(InstallView.Progress);
            // Everything below runs off the calling thread. The async lambda makes StartNew return
            // a nested task that is not awaited, so this handler returns while installation
            // continues.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    _view.LogControl.LogMsg("Sprawdzanie dostępności usług Nortezo...");
                    _view.ProgressControl.SetPrompt(true, "Sprawdzanie dostępności usług Nortezo...", Color.White, Color.DarkGray);

                    var pingHelper = new PingHelper();
                    var cloudsAreOk = await pingHelper.ServicesAreReachable();
                    // The dialog appears only when the services are unreachable, because &&
                    // short-circuits; declining it aborts by throwing.
                    if ((!cloudsAreOk)&&(!GuardPingHelperMsg("Administrator systemu zablokował dostęp do usług Nortezo.", pingHelper.Error)))
                    {
                        throw new Exception("Blokada dostępu do usług Nortezo (przerwane przez użytkownika)");
                    }

                    _view.LogControl.LogMsg("Sprawdzanie dostępności baz danych w chmurze...");
                    _view.ProgressControl.SetPrompt(true, "Sprawdzanie dostępności baz danych w chmurze...", Color.White, Color.DarkGray);
                    // The database check follows the same pattern: the prompt is shown only on
                    // failure and aborts unless the user answers Yes.
                    var dbAreOk = await pingHelper.DatabasesAreReachable();
                    if ((!dbAreOk) && (!GuardPingHelperMsg("Administrator systemu zablokował dostęp do baz danych w chmurze.", pingHelper.Error)))
                    {
                        throw new Exception("Blokada dostępu do baz danych w chmurze (przerwane przez użytkownika)");
                    }

                    _view.ProgressControl.SetPrompt(true, "Walidacja..", Color.White, Color.DarkGray);

                    var validationClient = new Validator(_view.LogControl, _view.ProgressControl, this._bl);

                    // The validator receives the logic object and both controls; on a false result
                    // the reason is read from validationClient.Error.
                    var validationResult = await validationClient.ValidateAndDownloadAsync();
                    if (!validationResult)
                    {
                        throw new Exception("Walidacja nie powiodła się: " + validationClient.Error);
                    }

                    _view.ShowView(InstallView.Log);
                    var installator = new Installator(_view.LogControl, this._bl);
                    // The callback asks whether to abort the install and returns true only for
                    // Yes; its message concerns a result that could not be confirmed.
                    var result = installator.Install(() => Dialogs.YesNoCancelMsg("Instalacja", "Nie można sprawdzić czy instalacja zakończyła się pomyślnie. Czy chcesz przerwać instalację?") == DialogResult.Yes);

                    if (!result)
                    {
                        throw new Exception("Instalacja nie powiodła się: " + installator.Error);
                    }

                    _view.ShowView(InstallView.Log);
                    // Quiet validation is switched on only around registration. It is switched off
                    // again after registration, and in the finally block when it fails.
                    Program.Logic.RuntimeInfo.IsQuietValidation = true;
                    var registrator = new Registrator(_view.LogControl, this._bl);
                    // WithAdmin comes from GuardFactoryMode at construction and is passed to
                    // registration as the admin choice.
                    result = await registrator.RegisterAsync(this._view.WithAdmin);

                    if (!result)
                    {
                        throw new Exception("Rejestracja nie powiodła się");
                    }
                    Program.Logic.RuntimeInfo.IsQuietValidation = false;
                    // Read again after registration so WithAdmin and the mode text reflect the
                    // factory mode stored by now.
                    GuardFactoryMode();

                    // Version info and setup data are written only after registration succeeded.
                    await validationClient.SetVersionInfoAsync();
                    await SetupHelper.WriteSetupAsync();

                    if (this._bl.HasStartupParam)
                    {
                        var startupParam = _bl.StartupParam.Key;
                        if (startupParam == DistroStartupParam.Install)
                        {
                            var fullPath = _bl.StartupParam.Value;

                            // With an Install startup parameter, its value is treated as a path to
                            // launch before the view quits.
                            FireProcessAndQuit(fullPath);
                        }
                        else
                        {
                            throw new NotImplementedException(startupParam.ToString());
                        }
                    }

                    var auto = LicenseAutomationHelper.ReadAutomationData();
                    if (auto != null)
                    {
                        if (auto.Param == "auto")
                        {
                            // Marked ok and saved before the restart, so the relaunched tool's
                            // constructor does not start installation again.
                            auto.Param = "ok";
                            LicenseAutomationHelper.SetAutomationData(auto);

                            var fullPath = auto.RestartPath;
                            FireProcessAndQuit(fullPath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every step failure, including the user's aborts, ends here as a single error
                    // dialog.
                    Dialogs.MsgError(ex);
                }
                finally
                {
                    // Cleanup runs on every outcome: quiet validation is switched off, the working
                    // state is cleared, the state text is refreshed and the main menu is shown.
                    Program.Logic.RuntimeInfo.IsQuietValidation = false;
                    this.IsWorking = false;
                    this.setInitialState();
                    _view.ShowView(View.MainMenu);
                }
            });
        }

        #region FireProcessAndQuit

        /// <summary>
        /// Launches fullPath when it names an existing file, shows a message when the file is
        /// missing, and launches nothing for a null or empty path; in every case it clears
        /// IsWorking and quits the view.
        /// </summary>
        private void FireProcessAndQuit(string fullPath)
        {
            if (!string.IsNullOrEmpty(fullPath))
            {
                if (!File.Exists(fullPath))
                {
                    Dialogs.MsgInfo("Nie można uruchomić procesu, ponieważ plik nie istnieje: " + fullPath + Environment.NewLine +
                        Environment.NewLine + "Uruchom aplikację ręcznie.");
                }
                else
                {
                    System.Diagnostics.Process.Start(fullPath);
                }
            }

            // Cleared before Quit so that RequestQuit does not cancel the close.
            this.IsWorking = false;
            _view.Quit();
        }

        #endregion

        #region PIN

        /// <summary>
        /// Prompts for the PIN only until the first success; a failure is not remembered, so the
        /// next request prompts again.
        /// </summary>
        private bool GuardPinValidated()
        {
            if (!this.pinValidated)
            {
                if (!PinForm.PinValidator.Validate(true))
                {
                    return false;
                }
                this.pinValidated = true;
            }
            return this.pinValidated;
        }

        #endregion

        private void _view_RequestOptions(object sender, EventArgs e)
        {
            if (!GuardPinValidated())
            {
                return;
            }
            _view.ShowView(View.Options);
        }

        private void _view_RequestMain(object sender, EventArgs e)
        {
            _view.ShowView(View.MainMenu);
        }

        /// <summary>
        /// Registry reset needs elevation: without it the tool offers to restart as admin and
        /// returns, so the reset itself runs only in an elevated instance.
        /// </summary>
        private void _view_RequestResetRegistry(object sender, EventArgs e)
        {
            var question = "Operacja wymaga uprawnień Administratora i może spowodować błędy w działaniu programów, jeżeli DalbeRex jest już zainstalowane. Kontynuować?";
            if (Dialogs.YesNoCancelMsg("Reset rejestru", question) != DialogResult.Yes)
            {
                return;
            }
            if (!AdminHelper.IsRunAsAdmin())
            {
                var question2 = "Po kliknięciu OK aplikacja zostanie uruchomiona jako administrator. Kontynuować?";
                if (Dialogs.YesNoCancelMsg("Ponowne uruchomienie jako administrator", question2) != DialogResult.Yes)
                {
                    return;
                }
                AdminHelper.RestartAsAdmin();
                return;
            }

            // The reset always targets the admin entries, whatever the view's WithAdmin says.
            var withAdmin = true;

            _view.LogControl.ClearLog();
            _view.ShowView(View.Install);
            _view.ShowView(InstallView.Progress);
            this.IsWorking = true;

            Task.Factory.StartNew(() =>
            {
                _view.LogControl.LogMsg("Czyszczenie rejestru...");
                Task.Delay(500);
                try
                {
                    _view.ShowView(InstallView.Log);
                    // A false result means some entries remained, which is reported as access
                    // denied; the flow still completes normally.
                    var result = RegistryHelper.ClearRegistryEntries(withAdmin, _view.LogControl);
                    if (!result)
                    {
                        Dialogs.MsgInfo("Nie wszystkie wpisy zostały usunięte z rejestru - odmowa dostępu");
                    }
                    Task.Delay(2000);
                }
                catch (Exception ex)
                {
                    // A failure is written to the log as well as shown, and the finally block
                    // still returns to the main menu.
                    var msg = "Wyjątek czyszczenia rejestru";
                    _view.LogControl.LogMsg(msg);
                    Dialogs.MsgError(ex);
                }
                finally
                {
                    this.IsWorking = false;
                    this.setInitialState();
                    _view.ShowView(View.MainMenu);
                }
            });
        }

        private void _view_RequestDbManager(object sender, EventArgs e)
        {
            if (!GuardPinValidated())
            {
                return;
            }
            // The database manager runs as a modal dialog and is disposed once it closes.
            using (var dbmForm = new DatabaseManager.UFDatabaseManager())
            {
                dbmForm.ShowFormDialog();
            }
        }

        #region PingHelper.Error

        /// <summary>
        /// Logs the error and then asks whether to continue despite the blocked access. It returns
        /// true only for Yes, so No or Cancel make the caller throw.
        /// </summary>
        private bool GuardPingHelperMsg(string actionName, string error)
        {
            var msg = actionName + " Nie można połączyć:" + Environment.NewLine +
                error + Environment.NewLine + Environment.NewLine + "Poproś administratora o odblokowanie powyższych adresów IP lub nazwy usługi. Instalacja może się nie powieść lub część funkcjonalności będzie niedostępna. Czy mimo wszystko chcesz kontynuować?";
            _view.LogControl.LogMsg(error);
            if (Dialogs.YesNoCancelMsg("Blokada dostępu do usług Nortezo", msg) != DialogResult.Yes)
            {
                return false;
            }
            return true;
        }

        #endregion

        #endregion
    }
}
