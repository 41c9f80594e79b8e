namespace DalbeRex.Tool.Views
{
    partial class MainForm
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageMainMenu = new System.Windows.Forms.TabPage();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelFactoryMode = new System.Windows.Forms.Label();
            this.labelRunAsWarning = new System.Windows.Forms.Label();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.checkBoxWithAdmin = new System.Windows.Forms.CheckBox();
            this.buttonLicenseState = new System.Windows.Forms.Button();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.buttonResetRegistry = new System.Windows.Forms.Button();
            this.buttonDbManager = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.tabPageInstall = new System.Windows.Forms.TabPage();
            this.tabControlInstall = new System.Windows.Forms.TabControl();
            this.tabPageProgress = new System.Windows.Forms.TabPage();
            this.progressControl = new DalbeRex.Tool.Views.SharedControls.ProgressControl();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.logControl = new DalbeRex.Tool.Views.SharedControls.LogControl();
            this.tabPageOptions = new System.Windows.Forms.TabPage();
            this.checkBoxFtpPassiveMode = new System.Windows.Forms.CheckBox();
            this.checkBoxFtpKeepAlive = new System.Windows.Forms.CheckBox();
            this.checkBoxDiagnosticMode = new System.Windows.Forms.CheckBox();
            this.checkBoxManualInstallation = new System.Windows.Forms.CheckBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tabPageWorking = new System.Windows.Forms.TabPage();
            this.labelWorking = new System.Windows.Forms.Label();
            this.tabControlMain.SuspendLayout();
            this.tabPageMainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.tabPageInstall.SuspendLayout();
            this.tabControlInstall.SuspendLayout();
            this.tabPageProgress.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            this.tabPageOptions.SuspendLayout();
            this.tabPageWorking.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageMainMenu);
            this.tabControlMain.Controls.Add(this.tabPageInstall);
            this.tabControlMain.Controls.Add(this.tabPageOptions);
            this.tabControlMain.Controls.Add(this.tabPageWorking);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.TabIndex = 0;
            // 
            // tabPageMainMenu
            // 
            this.tabPageMainMenu.Controls.Add(this.pictureBoxLogo);
            this.tabPageMainMenu.Controls.Add(this.labelVersion);
            this.tabPageMainMenu.Controls.Add(this.labelFactoryMode);
            this.tabPageMainMenu.Controls.Add(this.labelRunAsWarning);
            this.tabPageMainMenu.Controls.Add(this.buttonInstall);
            this.tabPageMainMenu.Controls.Add(this.checkBoxWithAdmin);
            this.tabPageMainMenu.Controls.Add(this.buttonLicenseState);
            this.tabPageMainMenu.Controls.Add(this.buttonOptions);
            this.tabPageMainMenu.Controls.Add(this.buttonResetRegistry);
            this.tabPageMainMenu.Controls.Add(this.buttonDbManager);
            this.tabPageMainMenu.Controls.Add(this.buttonQuit);
            this.tabPageMainMenu.Name = "tabPageMainMenu";
            this.tabPageMainMenu.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMainMenu.Text = "Menu";
            this.tabPageMainMenu.UseVisualStyleBackColor = true;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::DalbeRex.Tool.Properties.Resources.nortezo_group_male;
            this.pictureBoxLogo.Location = new System.Drawing.Point(20, 15);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(120, 60);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelVersion
            // 
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelVersion.Location = new System.Drawing.Point(150, 15);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(310, 25);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Nie zainstalowane";
            // 
            // labelFactoryMode
            // 
            this.labelFactoryMode.Location = new System.Drawing.Point(150, 42);
            this.labelFactoryMode.Name = "labelFactoryMode";
            this.labelFactoryMode.Size = new System.Drawing.Size(310, 18);
            this.labelFactoryMode.TabIndex = 1;
            // 
            // labelRunAsWarning
            // 
            this.labelRunAsWarning.ForeColor = System.Drawing.Color.Red;
            this.labelRunAsWarning.Location = new System.Drawing.Point(150, 60);
            this.labelRunAsWarning.Name = "labelRunAsWarning";
            this.labelRunAsWarning.Size = new System.Drawing.Size(310, 30);
            this.labelRunAsWarning.TabIndex = 2;
            this.labelRunAsWarning.Text = "Uwaga! Uruchomiono jako administrator - DalbeRex zostanie zainstalowane dla administratora.";
            this.labelRunAsWarning.Visible = false;
            // 
            // buttonInstall
            // 
            this.buttonInstall.Location = new System.Drawing.Point(20, 100);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(200, 40);
            this.buttonInstall.TabIndex = 3;
            this.buttonInstall.Text = "Zainstaluj";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // checkBoxWithAdmin
            // 
            this.checkBoxWithAdmin.Location = new System.Drawing.Point(235, 110);
            this.checkBoxWithAdmin.Name = "checkBoxWithAdmin";
            this.checkBoxWithAdmin.Size = new System.Drawing.Size(230, 20);
            this.checkBoxWithAdmin.TabIndex = 4;
            this.checkBoxWithAdmin.Text = "Z uprawnieniami administratora";
            this.checkBoxWithAdmin.UseVisualStyleBackColor = true;
            // 
            // buttonLicenseState
            // 
            this.buttonLicenseState.Location = new System.Drawing.Point(20, 150);
            this.buttonLicenseState.Name = "buttonLicenseState";
            this.buttonLicenseState.Size = new System.Drawing.Size(200, 40);
            this.buttonLicenseState.TabIndex = 5;
            this.buttonLicenseState.Text = "Stan licencji";
            this.buttonLicenseState.UseVisualStyleBackColor = true;
            this.buttonLicenseState.Click += new System.EventHandler(this.buttonLicenseState_Click);
            // 
            // buttonOptions
            // 
            this.buttonOptions.Image = global::DalbeRex.Tool.Properties.Resources.tool_options;
            this.buttonOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOptions.Location = new System.Drawing.Point(235, 150);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(200, 40);
            this.buttonOptions.TabIndex = 6;
            this.buttonOptions.Text = "Opcje";
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonResetRegistry
            // 
            this.buttonResetRegistry.Location = new System.Drawing.Point(20, 200);
            this.buttonResetRegistry.Name = "buttonResetRegistry";
            this.buttonResetRegistry.Size = new System.Drawing.Size(200, 40);
            this.buttonResetRegistry.TabIndex = 7;
            this.buttonResetRegistry.Text = "Reset rejestru";
            this.buttonResetRegistry.UseVisualStyleBackColor = true;
            this.buttonResetRegistry.Click += new System.EventHandler(this.buttonResetRegistry_Click);
            // 
            // buttonDbManager
            // 
            this.buttonDbManager.Image = global::DalbeRex.Tool.Properties.Resources.data_add_newdatasource;
            this.buttonDbManager.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDbManager.Location = new System.Drawing.Point(235, 200);
            this.buttonDbManager.Name = "buttonDbManager";
            this.buttonDbManager.Size = new System.Drawing.Size(200, 40);
            this.buttonDbManager.TabIndex = 8;
            this.buttonDbManager.Text = "Menadżer bazy danych";
            this.buttonDbManager.UseVisualStyleBackColor = true;
            this.buttonDbManager.Click += new System.EventHandler(this.buttonDbManager_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(20, 260);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(415, 35);
            this.buttonQuit.TabIndex = 9;
            this.buttonQuit.Text = "Zakończ";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // tabPageInstall
            // 
            this.tabPageInstall.Controls.Add(this.tabControlInstall);
            this.tabPageInstall.Name = "tabPageInstall";
            this.tabPageInstall.Text = "Instalacja";
            this.tabPageInstall.UseVisualStyleBackColor = true;
            // 
            // tabControlInstall
            // 
            this.tabControlInstall.Controls.Add(this.tabPageProgress);
            this.tabControlInstall.Controls.Add(this.tabPageLog);
            this.tabControlInstall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlInstall.Name = "tabControlInstall";
            this.tabControlInstall.SelectedIndex = 0;
            this.tabControlInstall.TabIndex = 0;
            // 
            // tabPageProgress
            // 
            this.tabPageProgress.Controls.Add(this.progressControl);
            this.tabPageProgress.Name = "tabPageProgress";
            this.tabPageProgress.Text = "Postęp";
            this.tabPageProgress.UseVisualStyleBackColor = true;
            // 
            // progressControl
            // 
            this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressControl.Name = "progressControl";
            this.progressControl.TabIndex = 0;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.logControl);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Text = "Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // logControl
            // 
            this.logControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logControl.Name = "logControl";
            this.logControl.TabIndex = 0;
            // 
            // tabPageOptions
            // 
            this.tabPageOptions.Controls.Add(this.checkBoxFtpPassiveMode);
            this.tabPageOptions.Controls.Add(this.checkBoxFtpKeepAlive);
            this.tabPageOptions.Controls.Add(this.checkBoxDiagnosticMode);
            this.tabPageOptions.Controls.Add(this.checkBoxManualInstallation);
            this.tabPageOptions.Controls.Add(this.buttonBack);
            this.tabPageOptions.Name = "tabPageOptions";
            this.tabPageOptions.Text = "Opcje";
            this.tabPageOptions.UseVisualStyleBackColor = true;
            // 
            // checkBoxFtpPassiveMode
            // 
            this.checkBoxFtpPassiveMode.Location = new System.Drawing.Point(20, 20);
            this.checkBoxFtpPassiveMode.Name = "checkBoxFtpPassiveMode";
            this.checkBoxFtpPassiveMode.Size = new System.Drawing.Size(400, 24);
            this.checkBoxFtpPassiveMode.TabIndex = 0;
            this.checkBoxFtpPassiveMode.Text = "FTP: tryb pasywny";
            this.checkBoxFtpPassiveMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxFtpKeepAlive
            // 
            this.checkBoxFtpKeepAlive.Location = new System.Drawing.Point(20, 50);
            this.checkBoxFtpKeepAlive.Name = "checkBoxFtpKeepAlive";
            this.checkBoxFtpKeepAlive.Size = new System.Drawing.Size(400, 24);
            this.checkBoxFtpKeepAlive.TabIndex = 1;
            this.checkBoxFtpKeepAlive.Text = "FTP: utrzymuj połączenie";
            this.checkBoxFtpKeepAlive.UseVisualStyleBackColor = true;
            // 
            // checkBoxDiagnosticMode
            // 
            this.checkBoxDiagnosticMode.Location = new System.Drawing.Point(20, 80);
            this.checkBoxDiagnosticMode.Name = "checkBoxDiagnosticMode";
            this.checkBoxDiagnosticMode.Size = new System.Drawing.Size(400, 24);
            this.checkBoxDiagnosticMode.TabIndex = 2;
            this.checkBoxDiagnosticMode.Text = "Tryb diagnostyczny";
            this.checkBoxDiagnosticMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxManualInstallation
            // 
            this.checkBoxManualInstallation.Location = new System.Drawing.Point(20, 110);
            this.checkBoxManualInstallation.Name = "checkBoxManualInstallation";
            this.checkBoxManualInstallation.Size = new System.Drawing.Size(400, 24);
            this.checkBoxManualInstallation.TabIndex = 3;
            this.checkBoxManualInstallation.Text = "Zezwól na ręczną instalację dystrybucji";
            this.checkBoxManualInstallation.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(20, 260);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(415, 35);
            this.buttonBack.TabIndex = 4;
            this.buttonBack.Text = "Powrót";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // tabPageWorking
            // 
            this.tabPageWorking.Controls.Add(this.labelWorking);
            this.tabPageWorking.Name = "tabPageWorking";
            this.tabPageWorking.Text = "Praca";
            this.tabPageWorking.UseVisualStyleBackColor = true;
            // 
            // labelWorking
            // 
            this.labelWorking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWorking.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelWorking.Name = "labelWorking";
            this.labelWorking.TabIndex = 0;
            this.labelWorking.Text = "Proszę czekać...";
            this.labelWorking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(470, 330);
            this.Controls.Add(this.tabControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DalbeRex Tool";
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMainMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.tabPageInstall.ResumeLayout(false);
            this.tabControlInstall.ResumeLayout(false);
            this.tabPageProgress.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            this.tabPageOptions.ResumeLayout(false);
            this.tabPageWorking.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageMainMenu;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelFactoryMode;
        private System.Windows.Forms.Label labelRunAsWarning;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.CheckBox checkBoxWithAdmin;
        private System.Windows.Forms.Button buttonLicenseState;
        private System.Windows.Forms.Button buttonOptions;
        private System.Windows.Forms.Button buttonResetRegistry;
        private System.Windows.Forms.Button buttonDbManager;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.TabPage tabPageInstall;
        private System.Windows.Forms.TabControl tabControlInstall;
        private System.Windows.Forms.TabPage tabPageProgress;
        private DalbeRex.Tool.Views.SharedControls.ProgressControl progressControl;
        private System.Windows.Forms.TabPage tabPageLog;
        private DalbeRex.Tool.Views.SharedControls.LogControl logControl;
        private System.Windows.Forms.TabPage tabPageOptions;
        private System.Windows.Forms.CheckBox checkBoxFtpPassiveMode;
        private System.Windows.Forms.CheckBox checkBoxFtpKeepAlive;
        private System.Windows.Forms.CheckBox checkBoxDiagnosticMode;
        private System.Windows.Forms.CheckBox checkBoxManualInstallation;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TabPage tabPageWorking;
        private System.Windows.Forms.Label labelWorking;
    }
}
