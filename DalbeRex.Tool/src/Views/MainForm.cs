using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Views
{
    /// <summary>
    /// The main window. Every member may be called from the presenter's worker tasks; the change
    /// runs on the window's thread.
    /// </summary>
    public partial class MainForm : Form, IViewMain
    {
        private bool _isRunAs;
        private TabPage _pageBeforeWorking;

        public MainForm()
        {
            InitializeComponent();
            tabControlMain.HideTabHeaders();
            tabControlInstall.HideTabHeaders();
            checkBoxFtpPassiveMode.Checked = Options.FtpPassiveMode;
            checkBoxFtpKeepAlive.Checked = Options.FtpKeepAlive;
            checkBoxDiagnosticMode.Checked = Options.DiagnosticMode;
            checkBoxManualInstallation.Checked = Options.AllowDistroManualInstallation;
            // Handlers are attached only after the four boxes are loaded. Each handler writes all
            // four options, so an earlier attachment would store still-unchecked boxes over the
            // saved values during loading.
            foreach (var checkBox in new[] { checkBoxFtpPassiveMode, checkBoxFtpKeepAlive, checkBoxDiagnosticMode, checkBoxManualInstallation })
            {
                checkBox.CheckedChanged += checkBoxOption_CheckedChanged;
            }

            // The handle is created first, so the presenter's worker tasks marshal their calls to
            // this thread from the start.
            CreateHandle();
            new MainPresenter(this);
        }

        /// <summary>
        /// Runs the getter on the window's thread. Invoke returns an object, hence the cast.
        /// </summary>
        private T InvokeGet<T>(Func<T> get)
        {
            return InvokeRequired ? (T)Invoke(get) : get();
        }

        #region IViewMain

        public bool ShowControlBox
        {
            get => InvokeGet(() => ControlBox);
            set => this.InvokeIfRequired(() => ControlBox = value);
        }

        public bool WithAdmin
        {
            get => InvokeGet(() => checkBoxWithAdmin.Checked);
            set => this.InvokeIfRequired(() => checkBoxWithAdmin.Checked = value);
        }

        public bool IsRunAs
        {
            // Read from the field rather than from the label, so no thread switch is needed.
            get => _isRunAs;
            set
            {
                _isRunAs = value;
                this.InvokeIfRequired(() => labelRunAsWarning.Visible = value);
            }
        }

        public string FactoryModeText
        {
            get => InvokeGet(() => labelFactoryMode.Text);
            set => this.InvokeIfRequired(() => labelFactoryMode.Text = value);
        }

        public IProgressControl ProgressControl => progressControl;

        public ILogControl LogControl => logControl;

        public void ShowWorkingPage(string prompt = "")
        {
            this.InvokeIfRequired(() =>
            {
                // The previous page is recorded only when leaving a real page. A second call while
                // already waiting keeps the original page, so hiding never returns to the working
                // page itself.
                if (tabControlMain.SelectedTab != tabPageWorking)
                {
                    _pageBeforeWorking = tabControlMain.SelectedTab;
                }
                // A null or empty prompt shows the default wait text.
                labelWorking.Text = string.IsNullOrEmpty(prompt) ? "Proszę czekać..." : prompt;
                tabControlMain.SelectedTab = tabPageWorking;
            });
        }

        public void HideWorkingPage()
        {
            this.InvokeIfRequired(() =>
            {
                if (tabControlMain.SelectedTab == tabPageWorking)
                {
                    // Falls back to the main menu when no page was recorded before.
                    tabControlMain.SelectedTab = _pageBeforeWorking ?? tabPageMainMenu;
                }
            });
        }

        public void ShowView(View view)
        {
            this.InvokeIfRequired(() =>
            {
                switch (view)
                {
                    case View.MainMenu:
                        tabControlMain.SelectedTab = tabPageMainMenu;
                        break;
                    case View.Install:
                        tabControlMain.SelectedTab = tabPageInstall;
                        break;
                    case View.Options:
                        tabControlMain.SelectedTab = tabPageOptions;
                        break;
                    default:
                        // An unlisted view throws inside the delegate, on the window's thread.
                        throw new NotImplementedException(view.ToString());
                }
            });
        }

        public void ShowView(InstallView view)
        {
            this.InvokeIfRequired(() =>
            {
                // Any value other than Progress shows the log page.
                tabControlInstall.SelectedTab = view == InstallView.Progress ? tabPageProgress : tabPageLog;
            });
        }

        public void SetStateText(string isInstalledPrompt, string buttonInstallText)
        {
            this.InvokeIfRequired(() =>
            {
                labelVersion.Text = isInstalledPrompt;
                buttonInstall.Text = buttonInstallText;
            });
        }

        public void Quit()
        {
            this.InvokeIfRequired(() => Close());
        }

        public event EventHandler<EventArgs> RequestLicenseState;
        public event EventHandler<EventArgs> RequestInstall;
        public event EventHandler<EventArgs> RequestOptions;
        public event EventHandler<EventArgs> RequestMain;
        public event EventHandler<EventArgs> RequestResetRegistry;
        public event EventHandler<EventArgs> RequestDbManager;
        public event EventHandler<CancelEventArgs> RequestQuit;

        #endregion

        #region UI Events

        /// <summary>
        /// The window stays open when a RequestQuit handler cancels.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            var args = new CancelEventArgs();
            // With no subscriber, args.Cancel stays false and the window closes.
            RequestQuit?.Invoke(this, args);
            e.Cancel = args.Cancel;
            base.OnFormClosing(e);
        }

        private void buttonLicenseState_Click(object sender, EventArgs e)
        {
            RequestLicenseState?.Invoke(this, EventArgs.Empty);
        }

        private void buttonInstall_Click(object sender, EventArgs e)
        {
            RequestInstall?.Invoke(this, EventArgs.Empty);
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            RequestOptions?.Invoke(this, EventArgs.Empty);
        }

        private void buttonResetRegistry_Click(object sender, EventArgs e)
        {
            RequestResetRegistry?.Invoke(this, EventArgs.Empty);
        }

        private void buttonDbManager_Click(object sender, EventArgs e)
        {
            RequestDbManager?.Invoke(this, EventArgs.Empty);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Goes through Close so OnFormClosing still asks RequestQuit handlers and can be
            // cancelled.
            Close();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            RequestMain?.Invoke(this, EventArgs.Empty);
        }

        private void checkBoxOption_CheckedChanged(object sender, EventArgs e)
        {
            // All four options are rewritten on any single change, so it does not matter which box
            // raised the event.
            Options.FtpPassiveMode = checkBoxFtpPassiveMode.Checked;
            Options.FtpKeepAlive = checkBoxFtpKeepAlive.Checked;
            Options.DiagnosticMode = checkBoxDiagnosticMode.Checked;
            Options.AllowDistroManualInstallation = checkBoxManualInstallation.Checked;
        }

        #endregion
    }
}
