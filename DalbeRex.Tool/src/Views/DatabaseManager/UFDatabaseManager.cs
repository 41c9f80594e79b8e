/*
 * Implements the database manager window as a single form whose TabControl, with its headers
 * hidden, works as a wizard: pages change only through SetVisibleTab. No work is done here. Each
 * button click, and any attempt to close the window, becomes a DbManagerAction raised through
 * RequestAction, and the constructor passes the form to a PresenterDatabaseManager. Tab captions,
 * console texts and the visible tab are set through Invoke on the UI thread, and until the window
 * handle exists they do nothing or return empty strings, so worker threads can call them once the
 * form is shown. Data properties such as ConnStrBuilder, IniOptions and the script fields read and
 * write the controls directly, so they belong on the UI thread. Closing is a handshake: a user
 * close is cancelled unless handling Quit leads to CloseWindow, and ViewLoaded is raised once, on
 * the first show.
 */
using Quavilor.Shared.Apps.Win;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Views.DatabaseManager.Logic;

namespace DalbeRex.Tool.Views.DatabaseManager
{
    public partial class UFDatabaseManager : Form, IViewDatabaseManager, IDatabaseManagerForm
    {
        /// <summary>
        /// Set only by CloseWindow; while it is false, OnClosing cancels each close and raises Quit
        /// instead.
        /// </summary>
        bool _canQuit;


        /// <summary>
        /// Designer row heights, captured in the constructor so SetTabInfoCreateDb can restore rows
        /// it has collapsed to zero; for example, row 1 of tableLayoutPanelDbCreate starts at
        /// 28.43691 percent.
        /// </summary>
        float _createDbRowHeight { get; set; }
        float _createDbNameRowHeight { get; set; }
        float _createDbScriptRowHeight { get; set; }

        #region LicenseTermAccepted & LicenseTerms

        /// <summary>
        /// Reads the checkbox live; buttonBeginInstall_Click checks it before raising Install.
        /// </summary>
        public bool LicenseTermsAccepted
            => checkBoxAcceptLicenseInfo.Checked;

        public string LicenseTerms
        {
            get => textBoxLicenseInfo.Text;
            set
            {
                // Setting new terms clears the checkbox, so any acceptance always applies to the
                // text currently shown.
                textBoxLicenseInfo.Text = value;
                checkBoxAcceptLicenseInfo.Checked = false;
            }
        }
        #endregion

        #region Script

        public string ScriptDbName
        {
            // Like the other data properties, these read and write the text boxes without Invoke.
            get => textBoxDbScriptName.Text;
            set => textBoxDbScriptName.Text = value;
        }
        public string ScriptDbPath
        {
            get => textBoxDbScriptPath.Text;
            set => textBoxDbScriptPath.Text = value;
        }
        #endregion

        #region IniOptions

        public SqlServerIniOptions IniOptions
        {
            // Builds a new SqlServerIniOptions from the four pre-install text boxes on each read,
            // so later edits do not reach an instance that was already handed out.
            get => new SqlServerIniOptions(textBoxDomainUserName.Text
                , textBoxNetworkServiceName.Text
                , textBoxInstallationFolder.Text
                , textBoxInstallationFolderWow64.Text);
            // value must not be null; each of its four members is copied into its text box.
            set
            {
                textBoxDomainUserName.Text = value.DomainUserName;
                textBoxNetworkServiceName.Text = value.NetworkServiceName;
                textBoxInstallationFolder.Text = value.InstallationPath;
                textBoxInstallationFolderWow64.Text = value.InstallationPathWow64;
            }
        }
        #endregion

        #region ConnStrBuilder

        /// <summary>
        /// Supplied through the ConnStrBuilder setter; the getter uses it without a null check, so
        /// the setter must run before the first read.
        /// </summary>
        System.Data.SqlClient.SqlConnectionStringBuilder _connStrBuilder;

        public System.Data.SqlClient.SqlConnectionStringBuilder ConnStrBuilder
        {
            // On each read, overwrites catalog, data source, user and password from the create-db
            // text boxes and fixes ConnectTimeout at 2 seconds, then returns the stored instance
            // itself, so every caller shares and changes the same builder.
            get
            {
                _connStrBuilder.InitialCatalog = textBoxCreateDbName.Text;
                _connStrBuilder.DataSource = textBoxCreateDbInstance.Text;
                _connStrBuilder.UserID = textBoxCreateDbUserId.Text;
                _connStrBuilder.Password = textBoxCreateDbPwd.Text;
                _connStrBuilder.ConnectTimeout = 2;
                return _connStrBuilder;
            }
            set
            {
                // Keeps the caller's builder, so its other keywords survive and are reused by the
                // getter.
                _connStrBuilder = value;
                textBoxCreateDbName.Text = _connStrBuilder.InitialCatalog;
                textBoxCreateDbInstance.Text = _connStrBuilder.DataSource;
                textBoxCreateDbUserId.Text = _connStrBuilder.UserID;
                textBoxCreateDbPwd.Text = _connStrBuilder.Password;
            }
        }
        #endregion

        #region #### TabInfo
        public void SetTabInfoMain(string caption)
        {
            // The pattern used by all Invoke-based members: before the handle exists the call does
            // nothing, and after that Invoke runs the update synchronously on the UI thread.
            if (!IsHandleCreated) return;
            Invoke((MethodInvoker)(() =>
            {
                labelInfo.Text = caption;
            }));
        }
        /// <summary>
        /// isWorking disables the download button, and caption, button text and progress are
        /// applied together in one UI-thread call.
        /// </summary>
        public void SetTabInfoDownload(bool isWorking, int progress, string caption, string buttonText)
        {
            if (!IsHandleCreated) return;
            Invoke((MethodInvoker)(() =>
            {
                labelDownloadInfo.Text = caption;
                buttonDownloadDb.Text = buttonText;
                buttonDownloadDb.Enabled = !isWorking;
                // The progress bar keeps its default range of 0 to 100, so a progress value
                // outside it throws inside Invoke and surfaces at the caller.
                progressBar1.Value = progress;
            }));
        }
        public void SetTabInfoInstall(string caption)
        {
            if (!IsHandleCreated) return;
            Invoke((MethodInvoker)(() =>
            {
                labelInstallInfo.Text = caption;
            }));
        }
        /// <summary>
        /// Moving the caret to the end and scrolling to it keeps the newest line in view after the
        /// text is replaced.
        /// </summary>
        void scrollToBottom(TextBox textBox)
        {
            textBox.SelectionStart = textBox.Text.Length;
            textBox.ScrollToCaret();
        }
        public string InstallConsoleText
        {
            get
            {
                // Returns empty before the handle exists; Invoke is synchronous, so rv already
                // holds the text when it returns.
                if (!IsHandleCreated) return string.Empty;
                string rv = string.Empty;
                Invoke((MethodInvoker)(() =>
                {
                    rv = textBoxInstallConsole.Text;
                }));
                return rv;
            }
            set
            {
                if (!IsHandleCreated) return;
                Invoke((MethodInvoker)(() =>
                {
                    // Replaces the whole text rather than appending, so callers that log step by
                    // step must read, extend and write back the full string.
                    textBoxInstallConsole.Text = value;
                    scrollToBottom(textBoxInstallConsole);
                }));
            }
        }
        public void SetTabInfoUninstall(string caption)
        {
            if (!IsHandleCreated) return;
            Invoke((MethodInvoker)(() =>
            {
                labelUninstallInfo.Text = caption;
            }));
        }


        public void SetTabInfoCreateDb(bool showParams, bool showDbName, string caption)
        {
            if (!IsHandleCreated) return;
            Invoke((MethodInvoker)(() =>
            {
                labelCreateDbInfo.Text = caption;

                // Hiding collapses the connection panel by making row 1 zero pixels high and
                // zeroes the script-path rows; showDbName is ignored here, and the database-name
                // fields keep their previous visibility.
                if (!showParams)
                {
                    tableLayoutPanelDbCreate.RowStyles[1].SizeType = SizeType.Absolute;
                    tableLayoutPanelDbCreate.RowStyles[1].Height = 0;
                    tableLayoutPanelScriptPathBrowse.Visible = false;
                    tableLayoutPanelScriptPath.Visible = false;
                    tableLayoutPanelScriptPath.RowStyles[0].SizeType = SizeType.Absolute;
                    tableLayoutPanelScriptPath.RowStyles[0].Height = 0;
                    tableLayoutPanelScriptPath.RowStyles[1].SizeType = SizeType.Absolute;
                    tableLayoutPanelScriptPath.RowStyles[1].Height = 0;
                    tableLayoutPanelScriptPathBrowse.RowStyles[0].SizeType = SizeType.Absolute;
                    tableLayoutPanelScriptPathBrowse.RowStyles[0].Height = 0;
                }
                else
                {
                    // Restores the captured heights; for example, row 1 returns to Percent
                    // 28.43691, and each script-path row returns to Percent 50, the value read
                    // from tableLayoutPanelScriptPath at construction.
                    tableLayoutPanelDbCreate.RowStyles[1].SizeType = SizeType.Percent;
                    tableLayoutPanelDbCreate.RowStyles[1].Height = _createDbRowHeight;
                    tableLayoutPanelScriptPathBrowse.Visible = true;
                    tableLayoutPanelScriptPath.Visible = true;
                    tableLayoutPanelScriptPathBrowse.RowStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanelScriptPathBrowse.RowStyles[0].Height = _createDbScriptRowHeight;
                    tableLayoutPanelScriptPath.RowStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanelScriptPath.RowStyles[0].Height = _createDbScriptRowHeight;
                    tableLayoutPanelScriptPath.RowStyles[1].SizeType = SizeType.Percent;
                    tableLayoutPanelScriptPath.RowStyles[1].Height = _createDbScriptRowHeight;
                    // Only the database-name label and text box toggle; the instance, user and
                    // password fields stay visible whenever parameters are shown.
                    if (!showDbName)
                    {
                        labelCreateDbName.Visible = false;
                        textBoxCreateDbName.Visible = false;
                    }
                    else
                    {
                        labelCreateDbName.Visible = true;
                        textBoxCreateDbName.Visible = true;
                    }
                }
            }));
        }
        public string UninstallConsoleText
        {
            get
            {
                if (!IsHandleCreated) return string.Empty;
                string rv = string.Empty;
                Invoke((MethodInvoker)(() =>
                {
                    rv = textBoxUninstallConsole.Text;
                }));
                return rv;
            }
            set
            {
                if (!IsHandleCreated) return;
                Invoke((MethodInvoker)(() =>
                {
                    textBoxUninstallConsole.Text = value;
                    scrollToBottom(textBoxUninstallConsole);
                }));
            }
        }
        public string CreateDbConsoleText
        {
            get
            {
                if (!IsHandleCreated) return string.Empty;
                string rv = string.Empty;
                Invoke((MethodInvoker)(() =>
                {
                    rv = textBoxCreateDbConsole.Text;
                }));
                return rv;
            }
            set
            {
                if (!IsHandleCreated) return;
                Invoke((MethodInvoker)(() =>
                {
                    textBoxCreateDbConsole.Text = value;
                    scrollToBottom(textBoxCreateDbConsole);
                }));
            }
        }

        public void SetTabInfoTester(string caption)
        {
            if (!IsHandleCreated) return;
            Invoke((MethodInvoker)(() =>
            {
                labelTesterInfo.Text = caption;
            }));
        }
        public string TesterConsoleText
        {
            get
            {
                if (!IsHandleCreated) return string.Empty;
                string rv = string.Empty;
                Invoke((MethodInvoker)(() =>
                {
                    rv = textBoxTesterConsole.Text;
                }));
                return rv;
            }
            set
            {
                if (!IsHandleCreated) return;
                Invoke((MethodInvoker)(() =>
                {
                    textBoxTesterConsole.Text = value;
                    scrollToBottom(textBoxTesterConsole);
                }));
            }
        }
        #endregion
        #region //// CurrentTab & SetVisibleTab
        public DbManagerTab CurrentTab
        { get; private set; }
        /// <summary>
        /// CurrentTab is updated on the UI thread inside Invoke, and only once the handle exists,
        /// so a call made before the form is shown leaves CurrentTab unchanged.
        /// </summary>
        public void SetVisibleTab(DbManagerTab tab)
        {
            if (!IsHandleCreated) return;
            Invoke((MethodInvoker)(() =>
            {
                CurrentTab = tab;

                TabPage tabPg = null;
                string info = string.Empty;
                switch (CurrentTab)
                {
                    case DbManagerTab.MainTab:
                        info = "Manager instancji serwera bazy danych";
                        tabPg = tabPageMain;
                        break;
                    case DbManagerTab.PreInstallTab:
                        info = "Postanowienia licencyjne";
                        tabPg = tabPagePreInstall;
                        break;
                    case DbManagerTab.DownloadTab:
                        info = "Pobieranie plików";
                        tabPg = tabPageDownload;
                        break;
                    case DbManagerTab.InstallTab:
                        info = "Instalowanie silnika bazy danych";
                        tabPg = tabPageInstall;
                        break;
                    case DbManagerTab.CreateDbTab:
                        info = "Tworzenie bazy danych";
                        tabPg = tabPageCreateDb;
                        break;
                    case DbManagerTab.UninstallTab:
                        info = "Odinstalowanie silnika bazy danych";
                        tabPg = tabPageUninstall;
                        break;
                    // The tester page gets an empty header caption; SetTabInfoTester sets the
                    // caption on the page itself.
                    case DbManagerTab.TesterTab:
                        info = string.Empty;
                        tabPg = tabPageTester;
                        break;
                    default:
                        break;
                }
                labelInfo.Text = info;
                // The back button appears on every page except the main one.
                buttonReturnToMain.Visible = (tab != DbManagerTab.MainTab);
                tabControl1.SelectedTab = tabPg;
            }));
        }
        #endregion

        #region .ctor
        public UFDatabaseManager()
        {
            InitializeComponent();
            // Flat buttons with a fixed 0x1 item size make the tab headers practically invisible,
            // so the user cannot switch pages by clicking them.
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.ItemSize = new System.Drawing.Size(0, 1);
            tabControl1.SizeMode = TabSizeMode.Fixed;
            // These reads must follow InitializeComponent, because the row styles only exist after
            // it runs.
            _createDbRowHeight = this.tableLayoutPanelDbCreate.RowStyles[1].Height;
            _createDbNameRowHeight = this.tableLayoutPanelCreateDbConn.RowStyles[1].Height;
            _createDbScriptRowHeight = this.tableLayoutPanelScriptPath.RowStyles[1].Height;

            // The presenter receives the form during construction; the form keeps no reference to
            // it.
            new PresenterDatabaseManager(this);
        }
        #endregion

        #region CloseWindow
        /// <summary>
        /// _canQuit must be set before the window starts closing; otherwise OnClosing would cancel
        /// the close and raise Quit again.
        /// </summary>
        public void CloseWindow()
        {
            _canQuit = true;
            // ShowFormDialog then ends with OK as the result.
            DialogResult = DialogResult.OK;
            this.Hide();
        }
        #endregion

        #region RequestAction
        /// <summary>
        /// With no subscriber the request is dropped; the event is raised on the calling thread,
        /// which is the UI thread for the click handlers below.
        /// </summary>
        void fireRequestAction(DbManagerAction action)
        {
            RequestAction?.Invoke(this, new RequestDbManagerActionEventArgs(action));
        }
        public event EventHandler<RequestDbManagerActionEventArgs> RequestAction;
        #endregion

        #region IViewDatabaseManager
        public event EventHandler<EventArgs> ViewLoaded;
        #endregion

        #region IDatabaseManagerForm
        public DialogResult ShowFormDialog()
        {
            // Blocks until the modal window is closed or hidden; CloseWindow sets DialogResult to
            // OK before hiding it.
            return this.ShowDialog();
        }
        #endregion

        #region UI Events      
        private void buttonReturnToMain_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.GotoMain);
        }
        private void buttonNewInstance_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.Install);
        }
        private void buttonExistingInstance_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.CreateDb);
        }
        private void buttonUninstal_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.Uninstall);
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.Quit);
        }

        /// <summary>
        /// Until CloseWindow has set _canQuit, a close request raises the Quit action and returns
        /// without running the base closing logic; the close is cancelled unless the presenter
        /// called CloseWindow.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!_canQuit)
            {
                fireRequestAction(DbManagerAction.Quit);
                // Quit handlers run synchronously, so if one called CloseWindow, _canQuit is
                // already true here and the close goes ahead; even then, base.OnClosing is skipped
                // on this path.
                e.Cancel = !_canQuit;
                return;
            }
            base.OnClosing(e);
        }
        bool _wasFirstShown = false;
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // ViewLoaded fires only on the first show; showing the form again after CloseWindow
            // hides it does not raise it again.
            if (!_wasFirstShown)
            {
                _wasFirstShown = true;
                if (ViewLoaded != null)
                    ViewLoaded(this, e);
            }
        }

        private void buttonBeginInstall_Click(object sender, EventArgs e)
        {
            // Install is also raised by buttonNewInstance on the main tab; only this pre-install
            // path checks the license checkbox first.
            if (!this.LicenseTermsAccepted)
            {
                Dialogs.MsgInfo("Musisz zaakceptować postanowienia licencyjne silnika bazy danych");
                return;
            }
            fireRequestAction(DbManagerAction.Install);
        }

        private void buttonCreateDb_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.FireDbCreation);
        }
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.TestConnection);
        }
        private void buttonInvokeMsc_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.InvokeSQLServerManager);
        }
        private void buttonServices_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.InvokeServices);
        }
        private void buttonInvokeFirewall_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.InvokeFirewall);
        }
        private void buttonAccessInfo_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.ShowAccessInfo);
        }

        private void buttonBrowseDbScript_Click(object sender, EventArgs e)
        {
            fireRequestAction(DbManagerAction.BrowseDbScript);
        }
        #endregion
    }
}
