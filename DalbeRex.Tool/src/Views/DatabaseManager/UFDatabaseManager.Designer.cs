namespace DalbeRex.Tool.Views.DatabaseManager
{
    partial class UFDatabaseManager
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelMainMenu = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelInTabControl = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNewInstance = new System.Windows.Forms.Button();
            this.buttonExistingInstance = new System.Windows.Forms.Button();
            this.buttonUninstal = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelMainmenuTools = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.buttonInvokeMsc = new System.Windows.Forms.Button();
            this.buttonServices = new System.Windows.Forms.Button();
            this.buttonInvokeFirewall = new System.Windows.Forms.Button();
            this.buttonAccessInfo = new System.Windows.Forms.Button();
            this.tabPagePreInstall = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelPreInstall = new System.Windows.Forms.TableLayoutPanel();
            this.buttonBeginInstall = new System.Windows.Forms.Button();
            this.tableLayoutPanelPreinstallTop = new System.Windows.Forms.TableLayoutPanel();
            this.labelDomainInfo = new System.Windows.Forms.Label();
            this.textBoxDomainUserName = new System.Windows.Forms.TextBox();
            this.labelServiceAccount = new System.Windows.Forms.Label();
            this.labelInstallFolder = new System.Windows.Forms.Label();
            this.labelInstallFolderWow64 = new System.Windows.Forms.Label();
            this.textBoxNetworkServiceName = new System.Windows.Forms.TextBox();
            this.textBoxInstallationFolder = new System.Windows.Forms.TextBox();
            this.textBoxInstallationFolderWow64 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelPreInstallLicenseInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelLicenseInfo = new System.Windows.Forms.Label();
            this.textBoxLicenseInfo = new System.Windows.Forms.TextBox();
            this.checkBoxAcceptLicenseInfo = new System.Windows.Forms.CheckBox();
            this.tabPageDownload = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelDownload = new System.Windows.Forms.TableLayoutPanel();
            this.labelDownloadInfo = new System.Windows.Forms.Label();
            this.buttonDownloadDb = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tabPageInstall = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelInstall = new System.Windows.Forms.TableLayoutPanel();
            this.labelInstallInfo = new System.Windows.Forms.Label();
            this.textBoxInstallConsole = new System.Windows.Forms.TextBox();
            this.tabPageCreateDb = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelDbCreate = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxCreateDbConsole = new System.Windows.Forms.TextBox();
            this.labelCreateDbInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanelCreateDbParams = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCreateDb = new System.Windows.Forms.Button();
            this.tableLayoutPanelCreateDbConn = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxCreateDbPwd = new System.Windows.Forms.TextBox();
            this.textBoxCreateDbName = new System.Windows.Forms.TextBox();
            this.labelCreateDbIntance = new System.Windows.Forms.Label();
            this.labelCreateDbName = new System.Windows.Forms.Label();
            this.labelCreateDbUserId = new System.Windows.Forms.Label();
            this.labelCreateDbUserPwd = new System.Windows.Forms.Label();
            this.textBoxCreateDbInstance = new System.Windows.Forms.TextBox();
            this.textBoxCreateDbUserId = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelScriptPath = new System.Windows.Forms.TableLayoutPanel();
            this.labelScriptDbName = new System.Windows.Forms.Label();
            this.labelScriptPath = new System.Windows.Forms.Label();
            this.textBoxDbScriptName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelScriptPathBrowse = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxDbScriptPath = new System.Windows.Forms.TextBox();
            this.buttonBrowseDbScript = new System.Windows.Forms.Button();
            this.tabPageUninstall = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelUninstall = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxUninstallConsole = new System.Windows.Forms.TextBox();
            this.labelUninstallInfo = new System.Windows.Forms.Label();
            this.tabPageTester = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelTester = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxTesterConsole = new System.Windows.Forms.TextBox();
            this.labelTesterInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonReturnToMain = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.tableLayoutPanelMainMenu.SuspendLayout();
            this.tableLayoutPanelInTabControl.SuspendLayout();
            this.tableLayoutPanelMainmenuTools.SuspendLayout();
            this.tabPagePreInstall.SuspendLayout();
            this.tableLayoutPanelPreInstall.SuspendLayout();
            this.tableLayoutPanelPreinstallTop.SuspendLayout();
            this.tableLayoutPanelPreInstallLicenseInfo.SuspendLayout();
            this.tabPageDownload.SuspendLayout();
            this.tableLayoutPanelDownload.SuspendLayout();
            this.tabPageInstall.SuspendLayout();
            this.tableLayoutPanelInstall.SuspendLayout();
            this.tabPageCreateDb.SuspendLayout();
            this.tableLayoutPanelDbCreate.SuspendLayout();
            this.tableLayoutPanelCreateDbParams.SuspendLayout();
            this.tableLayoutPanelCreateDbConn.SuspendLayout();
            this.tableLayoutPanelScriptPath.SuspendLayout();
            this.tableLayoutPanelScriptPathBrowse.SuspendLayout();
            this.tabPageUninstall.SuspendLayout();
            this.tableLayoutPanelUninstall.SuspendLayout();
            this.tabPageTester.SuspendLayout();
            this.tableLayoutPanelTester.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageMain);
            this.tabControl1.Controls.Add(this.tabPagePreInstall);
            this.tabControl1.Controls.Add(this.tabPageDownload);
            this.tabControl1.Controls.Add(this.tabPageInstall);
            this.tabControl1.Controls.Add(this.tabPageCreateDb);
            this.tabControl1.Controls.Add(this.tabPageUninstall);
            this.tabControl1.Controls.Add(this.tabPageTester);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 53);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(674, 557);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.tableLayoutPanelMainMenu);
            this.tabPageMain.Location = new System.Drawing.Point(4, 22);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMain.Size = new System.Drawing.Size(666, 531);
            this.tabPageMain.TabIndex = 0;
            this.tabPageMain.Text = "Main";
            this.tabPageMain.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMainMenu
            // 
            this.tableLayoutPanelMainMenu.ColumnCount = 2;
            this.tableLayoutPanelMainMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.0303F));
            this.tableLayoutPanelMainMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86.9697F));
            this.tableLayoutPanelMainMenu.Controls.Add(this.tableLayoutPanelInTabControl, 1, 0);
            this.tableLayoutPanelMainMenu.Controls.Add(this.tableLayoutPanelMainmenuTools, 0, 0);
            this.tableLayoutPanelMainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMainMenu.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelMainMenu.Name = "tableLayoutPanelMainMenu";
            this.tableLayoutPanelMainMenu.RowCount = 1;
            this.tableLayoutPanelMainMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMainMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 525F));
            this.tableLayoutPanelMainMenu.Size = new System.Drawing.Size(660, 525);
            this.tableLayoutPanelMainMenu.TabIndex = 1;
            // 
            // tableLayoutPanelInTabControl
            // 
            this.tableLayoutPanelInTabControl.ColumnCount = 1;
            this.tableLayoutPanelInTabControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInTabControl.Controls.Add(this.buttonNewInstance, 0, 0);
            this.tableLayoutPanelInTabControl.Controls.Add(this.buttonExistingInstance, 0, 1);
            this.tableLayoutPanelInTabControl.Controls.Add(this.buttonUninstal, 0, 2);
            this.tableLayoutPanelInTabControl.Controls.Add(this.buttonCancel, 0, 3);
            this.tableLayoutPanelInTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInTabControl.Location = new System.Drawing.Point(88, 3);
            this.tableLayoutPanelInTabControl.Name = "tableLayoutPanelInTabControl";
            this.tableLayoutPanelInTabControl.RowCount = 4;
            this.tableLayoutPanelInTabControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelInTabControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelInTabControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelInTabControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelInTabControl.Size = new System.Drawing.Size(569, 519);
            this.tableLayoutPanelInTabControl.TabIndex = 0;
            // 
            // buttonNewInstance
            // 
            this.buttonNewInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNewInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonNewInstance.Location = new System.Drawing.Point(3, 3);
            this.buttonNewInstance.Name = "buttonNewInstance";
            this.buttonNewInstance.Size = new System.Drawing.Size(563, 147);
            this.buttonNewInstance.TabIndex = 0;
            this.buttonNewInstance.Text = "Nowa, niezależna instancja serwera bazy danych";
            this.buttonNewInstance.UseVisualStyleBackColor = true;
            this.buttonNewInstance.Click += new System.EventHandler(this.buttonNewInstance_Click);
            // 
            // buttonExistingInstance
            // 
            this.buttonExistingInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonExistingInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonExistingInstance.Location = new System.Drawing.Point(3, 156);
            this.buttonExistingInstance.Name = "buttonExistingInstance";
            this.buttonExistingInstance.Size = new System.Drawing.Size(563, 147);
            this.buttonExistingInstance.TabIndex = 1;
            this.buttonExistingInstance.Text = "Stworzenie bazy danych na istniejacej instancji";
            this.buttonExistingInstance.UseVisualStyleBackColor = true;
            this.buttonExistingInstance.Click += new System.EventHandler(this.buttonExistingInstance_Click);
            // 
            // buttonUninstal
            // 
            this.buttonUninstal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUninstal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonUninstal.Location = new System.Drawing.Point(3, 309);
            this.buttonUninstal.Name = "buttonUninstal";
            this.buttonUninstal.Size = new System.Drawing.Size(563, 147);
            this.buttonUninstal.TabIndex = 2;
            this.buttonUninstal.Text = "Usunięcie instancji serwera bazy danych";
            this.buttonUninstal.UseVisualStyleBackColor = true;
            this.buttonUninstal.Click += new System.EventHandler(this.buttonUninstal_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonCancel.Location = new System.Drawing.Point(361, 462);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(205, 54);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Zamknij okno";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelMainmenuTools
            // 
            this.tableLayoutPanelMainmenuTools.ColumnCount = 1;
            this.tableLayoutPanelMainmenuTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMainmenuTools.Controls.Add(this.buttonTestConnection, 0, 0);
            this.tableLayoutPanelMainmenuTools.Controls.Add(this.buttonInvokeMsc, 0, 1);
            this.tableLayoutPanelMainmenuTools.Controls.Add(this.buttonServices, 0, 2);
            this.tableLayoutPanelMainmenuTools.Controls.Add(this.buttonInvokeFirewall, 0, 3);
            this.tableLayoutPanelMainmenuTools.Controls.Add(this.buttonAccessInfo, 0, 4);
            this.tableLayoutPanelMainmenuTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMainmenuTools.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelMainmenuTools.Name = "tableLayoutPanelMainmenuTools";
            this.tableLayoutPanelMainmenuTools.RowCount = 5;
            this.tableLayoutPanelMainmenuTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMainmenuTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMainmenuTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMainmenuTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMainmenuTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMainmenuTools.Size = new System.Drawing.Size(79, 519);
            this.tableLayoutPanelMainmenuTools.TabIndex = 1;
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTestConnection.Location = new System.Drawing.Point(3, 3);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.Size = new System.Drawing.Size(73, 97);
            this.buttonTestConnection.TabIndex = 0;
            this.buttonTestConnection.Text = "Test\r\npołączenia";
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // buttonInvokeMsc
            // 
            this.buttonInvokeMsc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonInvokeMsc.Location = new System.Drawing.Point(3, 106);
            this.buttonInvokeMsc.Name = "buttonInvokeMsc";
            this.buttonInvokeMsc.Size = new System.Drawing.Size(73, 97);
            this.buttonInvokeMsc.TabIndex = 1;
            this.buttonInvokeMsc.Text = "SQLServerManager";
            this.buttonInvokeMsc.UseVisualStyleBackColor = true;
            this.buttonInvokeMsc.Click += new System.EventHandler(this.buttonInvokeMsc_Click);
            // 
            // buttonServices
            // 
            this.buttonServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonServices.Location = new System.Drawing.Point(3, 209);
            this.buttonServices.Name = "buttonServices";
            this.buttonServices.Size = new System.Drawing.Size(73, 97);
            this.buttonServices.TabIndex = 2;
            this.buttonServices.Text = "Usługi";
            this.buttonServices.UseVisualStyleBackColor = true;
            this.buttonServices.Click += new System.EventHandler(this.buttonServices_Click);
            // 
            // buttonInvokeFirewall
            // 
            this.buttonInvokeFirewall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonInvokeFirewall.Location = new System.Drawing.Point(3, 312);
            this.buttonInvokeFirewall.Name = "buttonInvokeFirewall";
            this.buttonInvokeFirewall.Size = new System.Drawing.Size(73, 97);
            this.buttonInvokeFirewall.TabIndex = 3;
            this.buttonInvokeFirewall.Text = "Zapora";
            this.buttonInvokeFirewall.UseVisualStyleBackColor = true;
            this.buttonInvokeFirewall.Click += new System.EventHandler(this.buttonInvokeFirewall_Click);
            // 
            // buttonAccessInfo
            // 
            this.buttonAccessInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAccessInfo.Location = new System.Drawing.Point(3, 415);
            this.buttonAccessInfo.Name = "buttonAccessInfo";
            this.buttonAccessInfo.Size = new System.Drawing.Size(73, 101);
            this.buttonAccessInfo.TabIndex = 4;
            this.buttonAccessInfo.Text = "Dane dostępowe";
            this.buttonAccessInfo.UseVisualStyleBackColor = true;
            this.buttonAccessInfo.Click += new System.EventHandler(this.buttonAccessInfo_Click);
            // 
            // tabPagePreInstall
            // 
            this.tabPagePreInstall.Controls.Add(this.tableLayoutPanelPreInstall);
            this.tabPagePreInstall.Location = new System.Drawing.Point(4, 22);
            this.tabPagePreInstall.Name = "tabPagePreInstall";
            this.tabPagePreInstall.Size = new System.Drawing.Size(666, 531);
            this.tabPagePreInstall.TabIndex = 5;
            this.tabPagePreInstall.Text = "PreInstall";
            this.tabPagePreInstall.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelPreInstall
            // 
            this.tableLayoutPanelPreInstall.ColumnCount = 1;
            this.tableLayoutPanelPreInstall.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPreInstall.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPreInstall.Controls.Add(this.buttonBeginInstall, 0, 2);
            this.tableLayoutPanelPreInstall.Controls.Add(this.tableLayoutPanelPreinstallTop, 0, 0);
            this.tableLayoutPanelPreInstall.Controls.Add(this.tableLayoutPanelPreInstallLicenseInfo, 0, 1);
            this.tableLayoutPanelPreInstall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPreInstall.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelPreInstall.Name = "tableLayoutPanelPreInstall";
            this.tableLayoutPanelPreInstall.RowCount = 3;
            this.tableLayoutPanelPreInstall.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 26.97674F));
            this.tableLayoutPanelPreInstall.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73.02325F));
            this.tableLayoutPanelPreInstall.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelPreInstall.Size = new System.Drawing.Size(666, 531);
            this.tableLayoutPanelPreInstall.TabIndex = 0;
            // 
            // buttonBeginInstall
            // 
            this.buttonBeginInstall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBeginInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonBeginInstall.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonBeginInstall.Location = new System.Drawing.Point(3, 443);
            this.buttonBeginInstall.Name = "buttonBeginInstall";
            this.buttonBeginInstall.Size = new System.Drawing.Size(660, 85);
            this.buttonBeginInstall.TabIndex = 2;
            this.buttonBeginInstall.Text = "Kontynuuj";
            this.buttonBeginInstall.UseVisualStyleBackColor = true;
            this.buttonBeginInstall.Click += new System.EventHandler(this.buttonBeginInstall_Click);
            // 
            // tableLayoutPanelPreinstallTop
            // 
            this.tableLayoutPanelPreinstallTop.ColumnCount = 2;
            this.tableLayoutPanelPreinstallTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.12121F));
            this.tableLayoutPanelPreinstallTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72.87879F));
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.labelDomainInfo, 0, 0);
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.textBoxDomainUserName, 1, 0);
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.labelServiceAccount, 0, 1);
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.labelInstallFolder, 0, 2);
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.labelInstallFolderWow64, 0, 3);
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.textBoxNetworkServiceName, 1, 1);
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.textBoxInstallationFolder, 1, 2);
            this.tableLayoutPanelPreinstallTop.Controls.Add(this.textBoxInstallationFolderWow64, 1, 3);
            this.tableLayoutPanelPreinstallTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPreinstallTop.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelPreinstallTop.Name = "tableLayoutPanelPreinstallTop";
            this.tableLayoutPanelPreinstallTop.RowCount = 4;
            this.tableLayoutPanelPreinstallTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPreinstallTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPreinstallTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPreinstallTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelPreinstallTop.Size = new System.Drawing.Size(660, 112);
            this.tableLayoutPanelPreinstallTop.TabIndex = 0;
            // 
            // labelDomainInfo
            // 
            this.labelDomainInfo.AutoSize = true;
            this.labelDomainInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDomainInfo.Location = new System.Drawing.Point(3, 0);
            this.labelDomainInfo.Name = "labelDomainInfo";
            this.labelDomainInfo.Size = new System.Drawing.Size(172, 47);
            this.labelDomainInfo.TabIndex = 0;
            this.labelDomainInfo.Text = "Nazwa użytkownika w domenie\r\n(zostanie przyznana rola Administratora)";
            this.labelDomainInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxDomainUserName
            // 
            this.textBoxDomainUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDomainUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDomainUserName.Location = new System.Drawing.Point(181, 3);
            this.textBoxDomainUserName.Name = "textBoxDomainUserName";
            this.textBoxDomainUserName.Size = new System.Drawing.Size(476, 47);
            this.textBoxDomainUserName.TabIndex = 1;
            this.textBoxDomainUserName.Text = "domain\\user";
            // 
            // labelServiceAccount
            // 
            this.labelServiceAccount.AutoSize = true;
            this.labelServiceAccount.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelServiceAccount.Location = new System.Drawing.Point(27, 47);
            this.labelServiceAccount.Name = "labelServiceAccount";
            this.labelServiceAccount.Size = new System.Drawing.Size(148, 20);
            this.labelServiceAccount.TabIndex = 2;
            this.labelServiceAccount.Text = "Nazwa konta usługi sieciowej";
            // 
            // labelInstallFolder
            // 
            this.labelInstallFolder.AutoSize = true;
            this.labelInstallFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelInstallFolder.Location = new System.Drawing.Point(96, 67);
            this.labelInstallFolder.Name = "labelInstallFolder";
            this.labelInstallFolder.Size = new System.Drawing.Size(79, 20);
            this.labelInstallFolder.TabIndex = 3;
            this.labelInstallFolder.Text = "Folder instalacji";
            // 
            // labelInstallFolderWow64
            // 
            this.labelInstallFolderWow64.AutoSize = true;
            this.labelInstallFolderWow64.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelInstallFolderWow64.Location = new System.Drawing.Point(50, 87);
            this.labelInstallFolderWow64.Name = "labelInstallFolderWow64";
            this.labelInstallFolderWow64.Size = new System.Drawing.Size(125, 25);
            this.labelInstallFolderWow64.TabIndex = 4;
            this.labelInstallFolderWow64.Text = "Folder instalacji (Wow64)";
            // 
            // textBoxNetworkServiceName
            // 
            this.textBoxNetworkServiceName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNetworkServiceName.Location = new System.Drawing.Point(181, 50);
            this.textBoxNetworkServiceName.Name = "textBoxNetworkServiceName";
            this.textBoxNetworkServiceName.Size = new System.Drawing.Size(476, 20);
            this.textBoxNetworkServiceName.TabIndex = 5;
            // 
            // textBoxInstallationFolder
            // 
            this.textBoxInstallationFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxInstallationFolder.Location = new System.Drawing.Point(181, 70);
            this.textBoxInstallationFolder.Name = "textBoxInstallationFolder";
            this.textBoxInstallationFolder.Size = new System.Drawing.Size(476, 20);
            this.textBoxInstallationFolder.TabIndex = 6;
            // 
            // textBoxInstallationFolderWow64
            // 
            this.textBoxInstallationFolderWow64.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxInstallationFolderWow64.Location = new System.Drawing.Point(181, 90);
            this.textBoxInstallationFolderWow64.Name = "textBoxInstallationFolderWow64";
            this.textBoxInstallationFolderWow64.Size = new System.Drawing.Size(476, 20);
            this.textBoxInstallationFolderWow64.TabIndex = 7;
            // 
            // tableLayoutPanelPreInstallLicenseInfo
            // 
            this.tableLayoutPanelPreInstallLicenseInfo.ColumnCount = 1;
            this.tableLayoutPanelPreInstallLicenseInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPreInstallLicenseInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPreInstallLicenseInfo.Controls.Add(this.labelLicenseInfo, 0, 0);
            this.tableLayoutPanelPreInstallLicenseInfo.Controls.Add(this.textBoxLicenseInfo, 0, 1);
            this.tableLayoutPanelPreInstallLicenseInfo.Controls.Add(this.checkBoxAcceptLicenseInfo, 0, 2);
            this.tableLayoutPanelPreInstallLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPreInstallLicenseInfo.Location = new System.Drawing.Point(3, 121);
            this.tableLayoutPanelPreInstallLicenseInfo.Name = "tableLayoutPanelPreInstallLicenseInfo";
            this.tableLayoutPanelPreInstallLicenseInfo.RowCount = 3;
            this.tableLayoutPanelPreInstallLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.362776F));
            this.tableLayoutPanelPreInstallLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75.70978F));
            this.tableLayoutPanelPreInstallLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.2429F));
            this.tableLayoutPanelPreInstallLicenseInfo.Size = new System.Drawing.Size(660, 316);
            this.tableLayoutPanelPreInstallLicenseInfo.TabIndex = 1;
            // 
            // labelLicenseInfo
            // 
            this.labelLicenseInfo.AutoSize = true;
            this.labelLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLicenseInfo.Location = new System.Drawing.Point(3, 0);
            this.labelLicenseInfo.Name = "labelLicenseInfo";
            this.labelLicenseInfo.Size = new System.Drawing.Size(654, 16);
            this.labelLicenseInfo.TabIndex = 0;
            this.labelLicenseInfo.Text = "Postanowienia licencyjne silnika bazy danych:";
            // 
            // textBoxLicenseInfo
            // 
            this.textBoxLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLicenseInfo.Location = new System.Drawing.Point(3, 19);
            this.textBoxLicenseInfo.Multiline = true;
            this.textBoxLicenseInfo.Name = "textBoxLicenseInfo";
            this.textBoxLicenseInfo.ReadOnly = true;
            this.textBoxLicenseInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLicenseInfo.Size = new System.Drawing.Size(654, 232);
            this.textBoxLicenseInfo.TabIndex = 1;
            // 
            // checkBoxAcceptLicenseInfo
            // 
            this.checkBoxAcceptLicenseInfo.AutoSize = true;
            this.checkBoxAcceptLicenseInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 33.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxAcceptLicenseInfo.Location = new System.Drawing.Point(3, 257);
            this.checkBoxAcceptLicenseInfo.Name = "checkBoxAcceptLicenseInfo";
            this.checkBoxAcceptLicenseInfo.Size = new System.Drawing.Size(623, 56);
            this.checkBoxAcceptLicenseInfo.TabIndex = 2;
            this.checkBoxAcceptLicenseInfo.Text = "Akceptuję postanowienia j.w.";
            this.checkBoxAcceptLicenseInfo.UseVisualStyleBackColor = true;
            // 
            // tabPageDownload
            // 
            this.tabPageDownload.Controls.Add(this.tableLayoutPanelDownload);
            this.tabPageDownload.Location = new System.Drawing.Point(4, 22);
            this.tabPageDownload.Name = "tabPageDownload";
            this.tabPageDownload.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDownload.Size = new System.Drawing.Size(666, 531);
            this.tabPageDownload.TabIndex = 2;
            this.tabPageDownload.Text = "Download";
            this.tabPageDownload.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDownload
            // 
            this.tableLayoutPanelDownload.ColumnCount = 1;
            this.tableLayoutPanelDownload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDownload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDownload.Controls.Add(this.labelDownloadInfo, 0, 0);
            this.tableLayoutPanelDownload.Controls.Add(this.buttonDownloadDb, 0, 1);
            this.tableLayoutPanelDownload.Controls.Add(this.progressBar1, 0, 2);
            this.tableLayoutPanelDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDownload.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelDownload.Name = "tableLayoutPanelDownload";
            this.tableLayoutPanelDownload.RowCount = 3;
            this.tableLayoutPanelDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.52321F));
            this.tableLayoutPanelDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.72152F));
            this.tableLayoutPanelDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelDownload.Size = new System.Drawing.Size(660, 525);
            this.tableLayoutPanelDownload.TabIndex = 0;
            // 
            // labelDownloadInfo
            // 
            this.labelDownloadInfo.AutoSize = true;
            this.labelDownloadInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDownloadInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDownloadInfo.Location = new System.Drawing.Point(3, 0);
            this.labelDownloadInfo.Name = "labelDownloadInfo";
            this.labelDownloadInfo.Size = new System.Drawing.Size(654, 255);
            this.labelDownloadInfo.TabIndex = 0;
            this.labelDownloadInfo.Text = "Baza danych zostanie pobrana z serwera Nortezo";
            this.labelDownloadInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonDownloadDb
            // 
            this.buttonDownloadDb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDownloadDb.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonDownloadDb.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonDownloadDb.Location = new System.Drawing.Point(3, 258);
            this.buttonDownloadDb.Name = "buttonDownloadDb";
            this.buttonDownloadDb.Size = new System.Drawing.Size(654, 87);
            this.buttonDownloadDb.TabIndex = 1;
            this.buttonDownloadDb.Text = "Rozpocznij pobieranie";
            this.buttonDownloadDb.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(3, 351);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(654, 171);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Value = 50;
            // 
            // tabPageInstall
            // 
            this.tabPageInstall.Controls.Add(this.tableLayoutPanelInstall);
            this.tabPageInstall.Location = new System.Drawing.Point(4, 22);
            this.tabPageInstall.Name = "tabPageInstall";
            this.tabPageInstall.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInstall.Size = new System.Drawing.Size(666, 531);
            this.tabPageInstall.TabIndex = 1;
            this.tabPageInstall.Text = "Install";
            this.tabPageInstall.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelInstall
            // 
            this.tableLayoutPanelInstall.ColumnCount = 1;
            this.tableLayoutPanelInstall.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInstall.Controls.Add(this.labelInstallInfo, 0, 0);
            this.tableLayoutPanelInstall.Controls.Add(this.textBoxInstallConsole, 0, 1);
            this.tableLayoutPanelInstall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInstall.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelInstall.Name = "tableLayoutPanelInstall";
            this.tableLayoutPanelInstall.RowCount = 2;
            this.tableLayoutPanelInstall.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.42857F));
            this.tableLayoutPanelInstall.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.57143F));
            this.tableLayoutPanelInstall.Size = new System.Drawing.Size(660, 525);
            this.tableLayoutPanelInstall.TabIndex = 0;
            // 
            // labelInstallInfo
            // 
            this.labelInstallInfo.AutoSize = true;
            this.labelInstallInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInstallInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelInstallInfo.Location = new System.Drawing.Point(3, 0);
            this.labelInstallInfo.Name = "labelInstallInfo";
            this.labelInstallInfo.Size = new System.Drawing.Size(654, 80);
            this.labelInstallInfo.TabIndex = 1;
            this.labelInstallInfo.Text = "Oczekiwanie na ukończenie procesu instalowania silnika bazy danych...";
            this.labelInstallInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxInstallConsole
            // 
            this.textBoxInstallConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxInstallConsole.Location = new System.Drawing.Point(3, 83);
            this.textBoxInstallConsole.Multiline = true;
            this.textBoxInstallConsole.Name = "textBoxInstallConsole";
            this.textBoxInstallConsole.ReadOnly = true;
            this.textBoxInstallConsole.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxInstallConsole.Size = new System.Drawing.Size(654, 439);
            this.textBoxInstallConsole.TabIndex = 2;
            // 
            // tabPageCreateDb
            // 
            this.tabPageCreateDb.Controls.Add(this.tableLayoutPanelDbCreate);
            this.tabPageCreateDb.Location = new System.Drawing.Point(4, 22);
            this.tabPageCreateDb.Name = "tabPageCreateDb";
            this.tabPageCreateDb.Size = new System.Drawing.Size(666, 531);
            this.tabPageCreateDb.TabIndex = 3;
            this.tabPageCreateDb.Text = "CreateDb";
            this.tabPageCreateDb.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDbCreate
            // 
            this.tableLayoutPanelDbCreate.ColumnCount = 1;
            this.tableLayoutPanelDbCreate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDbCreate.Controls.Add(this.textBoxCreateDbConsole, 0, 3);
            this.tableLayoutPanelDbCreate.Controls.Add(this.labelCreateDbInfo, 0, 0);
            this.tableLayoutPanelDbCreate.Controls.Add(this.tableLayoutPanelCreateDbParams, 0, 1);
            this.tableLayoutPanelDbCreate.Controls.Add(this.tableLayoutPanelScriptPath, 0, 2);
            this.tableLayoutPanelDbCreate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDbCreate.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDbCreate.Name = "tableLayoutPanelDbCreate";
            this.tableLayoutPanelDbCreate.RowCount = 4;
            this.tableLayoutPanelDbCreate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.54614F));
            this.tableLayoutPanelDbCreate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.43691F));
            this.tableLayoutPanelDbCreate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanelDbCreate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 61.01695F));
            this.tableLayoutPanelDbCreate.Size = new System.Drawing.Size(666, 531);
            this.tableLayoutPanelDbCreate.TabIndex = 0;
            // 
            // textBoxCreateDbConsole
            // 
            this.textBoxCreateDbConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCreateDbConsole.Location = new System.Drawing.Point(3, 259);
            this.textBoxCreateDbConsole.Multiline = true;
            this.textBoxCreateDbConsole.Name = "textBoxCreateDbConsole";
            this.textBoxCreateDbConsole.ReadOnly = true;
            this.textBoxCreateDbConsole.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxCreateDbConsole.Size = new System.Drawing.Size(660, 269);
            this.textBoxCreateDbConsole.TabIndex = 3;
            // 
            // labelCreateDbInfo
            // 
            this.labelCreateDbInfo.AutoSize = true;
            this.labelCreateDbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCreateDbInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelCreateDbInfo.Location = new System.Drawing.Point(3, 0);
            this.labelCreateDbInfo.Name = "labelCreateDbInfo";
            this.labelCreateDbInfo.Size = new System.Drawing.Size(660, 47);
            this.labelCreateDbInfo.TabIndex = 2;
            this.labelCreateDbInfo.Text = "Trwa tworzenie bazy danych...";
            this.labelCreateDbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelCreateDbParams
            // 
            this.tableLayoutPanelCreateDbParams.ColumnCount = 2;
            this.tableLayoutPanelCreateDbParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCreateDbParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 136F));
            this.tableLayoutPanelCreateDbParams.Controls.Add(this.buttonCreateDb, 1, 0);
            this.tableLayoutPanelCreateDbParams.Controls.Add(this.tableLayoutPanelCreateDbConn, 0, 0);
            this.tableLayoutPanelCreateDbParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCreateDbParams.Location = new System.Drawing.Point(3, 50);
            this.tableLayoutPanelCreateDbParams.Name = "tableLayoutPanelCreateDbParams";
            this.tableLayoutPanelCreateDbParams.RowCount = 1;
            this.tableLayoutPanelCreateDbParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCreateDbParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.tableLayoutPanelCreateDbParams.Size = new System.Drawing.Size(660, 121);
            this.tableLayoutPanelCreateDbParams.TabIndex = 4;
            // 
            // buttonCreateDb
            // 
            this.buttonCreateDb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCreateDb.Location = new System.Drawing.Point(527, 3);
            this.buttonCreateDb.Name = "buttonCreateDb";
            this.buttonCreateDb.Size = new System.Drawing.Size(130, 115);
            this.buttonCreateDb.TabIndex = 0;
            this.buttonCreateDb.Text = "Utwórz bazę danych";
            this.buttonCreateDb.UseVisualStyleBackColor = true;
            this.buttonCreateDb.Click += new System.EventHandler(this.buttonCreateDb_Click);
            // 
            // tableLayoutPanelCreateDbConn
            // 
            this.tableLayoutPanelCreateDbConn.ColumnCount = 2;
            this.tableLayoutPanelCreateDbConn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCreateDbConn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 418F));
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.textBoxCreateDbPwd, 1, 3);
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.textBoxCreateDbName, 1, 1);
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.labelCreateDbIntance, 0, 0);
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.labelCreateDbName, 0, 1);
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.labelCreateDbUserId, 0, 2);
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.labelCreateDbUserPwd, 0, 3);
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.textBoxCreateDbInstance, 1, 0);
            this.tableLayoutPanelCreateDbConn.Controls.Add(this.textBoxCreateDbUserId, 1, 2);
            this.tableLayoutPanelCreateDbConn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCreateDbConn.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelCreateDbConn.Name = "tableLayoutPanelCreateDbConn";
            this.tableLayoutPanelCreateDbConn.RowCount = 4;
            this.tableLayoutPanelCreateDbConn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.36232F));
            this.tableLayoutPanelCreateDbConn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.36232F));
            this.tableLayoutPanelCreateDbConn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.91304F));
            this.tableLayoutPanelCreateDbConn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.63768F));
            this.tableLayoutPanelCreateDbConn.Size = new System.Drawing.Size(518, 115);
            this.tableLayoutPanelCreateDbConn.TabIndex = 1;
            // 
            // textBoxCreateDbPwd
            // 
            this.textBoxCreateDbPwd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCreateDbPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxCreateDbPwd.Location = new System.Drawing.Point(103, 88);
            this.textBoxCreateDbPwd.Name = "textBoxCreateDbPwd";
            this.textBoxCreateDbPwd.Size = new System.Drawing.Size(412, 29);
            this.textBoxCreateDbPwd.TabIndex = 7;
            this.textBoxCreateDbPwd.UseSystemPasswordChar = true;
            // 
            // textBoxCreateDbName
            // 
            this.textBoxCreateDbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCreateDbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxCreateDbName.Location = new System.Drawing.Point(103, 32);
            this.textBoxCreateDbName.Name = "textBoxCreateDbName";
            this.textBoxCreateDbName.Size = new System.Drawing.Size(412, 29);
            this.textBoxCreateDbName.TabIndex = 5;
            // 
            // labelCreateDbIntance
            // 
            this.labelCreateDbIntance.AutoSize = true;
            this.labelCreateDbIntance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCreateDbIntance.Location = new System.Drawing.Point(3, 0);
            this.labelCreateDbIntance.Name = "labelCreateDbIntance";
            this.labelCreateDbIntance.Size = new System.Drawing.Size(94, 29);
            this.labelCreateDbIntance.TabIndex = 0;
            this.labelCreateDbIntance.Text = "Instancja\r\n(host\\nazwa inst.)";
            this.labelCreateDbIntance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCreateDbName
            // 
            this.labelCreateDbName.AutoSize = true;
            this.labelCreateDbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCreateDbName.Location = new System.Drawing.Point(3, 29);
            this.labelCreateDbName.Name = "labelCreateDbName";
            this.labelCreateDbName.Size = new System.Drawing.Size(94, 29);
            this.labelCreateDbName.TabIndex = 1;
            this.labelCreateDbName.Text = "Nazwa bazy\r\n(MASTER)";
            this.labelCreateDbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCreateDbUserId
            // 
            this.labelCreateDbUserId.AutoSize = true;
            this.labelCreateDbUserId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCreateDbUserId.Location = new System.Drawing.Point(3, 58);
            this.labelCreateDbUserId.Name = "labelCreateDbUserId";
            this.labelCreateDbUserId.Size = new System.Drawing.Size(94, 27);
            this.labelCreateDbUserId.TabIndex = 2;
            this.labelCreateDbUserId.Text = "Użytkownik\r\n(sa)";
            this.labelCreateDbUserId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCreateDbUserPwd
            // 
            this.labelCreateDbUserPwd.AutoSize = true;
            this.labelCreateDbUserPwd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCreateDbUserPwd.Location = new System.Drawing.Point(3, 85);
            this.labelCreateDbUserPwd.Name = "labelCreateDbUserPwd";
            this.labelCreateDbUserPwd.Size = new System.Drawing.Size(94, 30);
            this.labelCreateDbUserPwd.TabIndex = 3;
            this.labelCreateDbUserPwd.Text = "Hasło użytkownika";
            this.labelCreateDbUserPwd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxCreateDbInstance
            // 
            this.textBoxCreateDbInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCreateDbInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxCreateDbInstance.Location = new System.Drawing.Point(103, 3);
            this.textBoxCreateDbInstance.Name = "textBoxCreateDbInstance";
            this.textBoxCreateDbInstance.Size = new System.Drawing.Size(412, 29);
            this.textBoxCreateDbInstance.TabIndex = 4;
            // 
            // textBoxCreateDbUserId
            // 
            this.textBoxCreateDbUserId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCreateDbUserId.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxCreateDbUserId.Location = new System.Drawing.Point(103, 61);
            this.textBoxCreateDbUserId.Name = "textBoxCreateDbUserId";
            this.textBoxCreateDbUserId.Size = new System.Drawing.Size(412, 29);
            this.textBoxCreateDbUserId.TabIndex = 6;
            // 
            // tableLayoutPanelScriptPath
            // 
            this.tableLayoutPanelScriptPath.ColumnCount = 2;
            this.tableLayoutPanelScriptPath.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.90909F));
            this.tableLayoutPanelScriptPath.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 84.09091F));
            this.tableLayoutPanelScriptPath.Controls.Add(this.labelScriptDbName, 0, 0);
            this.tableLayoutPanelScriptPath.Controls.Add(this.labelScriptPath, 0, 1);
            this.tableLayoutPanelScriptPath.Controls.Add(this.textBoxDbScriptName, 1, 0);
            this.tableLayoutPanelScriptPath.Controls.Add(this.tableLayoutPanelScriptPathBrowse, 1, 1);
            this.tableLayoutPanelScriptPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelScriptPath.Location = new System.Drawing.Point(3, 177);
            this.tableLayoutPanelScriptPath.Name = "tableLayoutPanelScriptPath";
            this.tableLayoutPanelScriptPath.RowCount = 2;
            this.tableLayoutPanelScriptPath.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelScriptPath.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelScriptPath.Size = new System.Drawing.Size(660, 76);
            this.tableLayoutPanelScriptPath.TabIndex = 5;
            // 
            // labelScriptDbName
            // 
            this.labelScriptDbName.AutoSize = true;
            this.labelScriptDbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelScriptDbName.Location = new System.Drawing.Point(3, 0);
            this.labelScriptDbName.Name = "labelScriptDbName";
            this.labelScriptDbName.Size = new System.Drawing.Size(98, 38);
            this.labelScriptDbName.TabIndex = 0;
            this.labelScriptDbName.Text = "Nazwa bazy do utworzenia";
            this.labelScriptDbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelScriptPath
            // 
            this.labelScriptPath.AutoSize = true;
            this.labelScriptPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelScriptPath.Location = new System.Drawing.Point(3, 38);
            this.labelScriptPath.Name = "labelScriptPath";
            this.labelScriptPath.Size = new System.Drawing.Size(98, 38);
            this.labelScriptPath.TabIndex = 1;
            this.labelScriptPath.Text = "Ścieżka do skryptu tworzącego bazę";
            this.labelScriptPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxDbScriptName
            // 
            this.textBoxDbScriptName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDbScriptName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDbScriptName.Location = new System.Drawing.Point(107, 3);
            this.textBoxDbScriptName.Name = "textBoxDbScriptName";
            this.textBoxDbScriptName.Size = new System.Drawing.Size(550, 31);
            this.textBoxDbScriptName.TabIndex = 2;
            // 
            // tableLayoutPanelScriptPathBrowse
            // 
            this.tableLayoutPanelScriptPathBrowse.ColumnCount = 2;
            this.tableLayoutPanelScriptPathBrowse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelScriptPathBrowse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelScriptPathBrowse.Controls.Add(this.textBoxDbScriptPath, 0, 0);
            this.tableLayoutPanelScriptPathBrowse.Controls.Add(this.buttonBrowseDbScript, 1, 0);
            this.tableLayoutPanelScriptPathBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelScriptPathBrowse.Location = new System.Drawing.Point(107, 41);
            this.tableLayoutPanelScriptPathBrowse.Name = "tableLayoutPanelScriptPathBrowse";
            this.tableLayoutPanelScriptPathBrowse.RowCount = 1;
            this.tableLayoutPanelScriptPathBrowse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelScriptPathBrowse.Size = new System.Drawing.Size(550, 32);
            this.tableLayoutPanelScriptPathBrowse.TabIndex = 3;
            // 
            // textBoxDbScriptPath
            // 
            this.textBoxDbScriptPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDbScriptPath.Location = new System.Drawing.Point(3, 3);
            this.textBoxDbScriptPath.Multiline = true;
            this.textBoxDbScriptPath.Name = "textBoxDbScriptPath";
            this.textBoxDbScriptPath.Size = new System.Drawing.Size(494, 26);
            this.textBoxDbScriptPath.TabIndex = 0;
            // 
            // buttonBrowseDbScript
            // 
            this.buttonBrowseDbScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBrowseDbScript.Image = global::DalbeRex.Tool.Properties.Resources.open_small;
            this.buttonBrowseDbScript.Location = new System.Drawing.Point(503, 3);
            this.buttonBrowseDbScript.Name = "buttonBrowseDbScript";
            this.buttonBrowseDbScript.Size = new System.Drawing.Size(44, 26);
            this.buttonBrowseDbScript.TabIndex = 1;
            this.buttonBrowseDbScript.UseVisualStyleBackColor = true;
            this.buttonBrowseDbScript.Click += new System.EventHandler(this.buttonBrowseDbScript_Click);
            // 
            // tabPageUninstall
            // 
            this.tabPageUninstall.Controls.Add(this.tableLayoutPanelUninstall);
            this.tabPageUninstall.Location = new System.Drawing.Point(4, 22);
            this.tabPageUninstall.Name = "tabPageUninstall";
            this.tabPageUninstall.Size = new System.Drawing.Size(666, 531);
            this.tabPageUninstall.TabIndex = 4;
            this.tabPageUninstall.Text = "Uninstall";
            this.tabPageUninstall.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelUninstall
            // 
            this.tableLayoutPanelUninstall.ColumnCount = 1;
            this.tableLayoutPanelUninstall.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUninstall.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUninstall.Controls.Add(this.textBoxUninstallConsole, 0, 1);
            this.tableLayoutPanelUninstall.Controls.Add(this.labelUninstallInfo, 0, 0);
            this.tableLayoutPanelUninstall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUninstall.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUninstall.Name = "tableLayoutPanelUninstall";
            this.tableLayoutPanelUninstall.RowCount = 2;
            this.tableLayoutPanelUninstall.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.63089F));
            this.tableLayoutPanelUninstall.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.36912F));
            this.tableLayoutPanelUninstall.Size = new System.Drawing.Size(666, 531);
            this.tableLayoutPanelUninstall.TabIndex = 0;
            // 
            // textBoxUninstallConsole
            // 
            this.textBoxUninstallConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxUninstallConsole.Location = new System.Drawing.Point(3, 86);
            this.textBoxUninstallConsole.Multiline = true;
            this.textBoxUninstallConsole.Name = "textBoxUninstallConsole";
            this.textBoxUninstallConsole.ReadOnly = true;
            this.textBoxUninstallConsole.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxUninstallConsole.Size = new System.Drawing.Size(660, 442);
            this.textBoxUninstallConsole.TabIndex = 3;
            // 
            // labelUninstallInfo
            // 
            this.labelUninstallInfo.AutoSize = true;
            this.labelUninstallInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUninstallInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelUninstallInfo.Location = new System.Drawing.Point(3, 0);
            this.labelUninstallInfo.Name = "labelUninstallInfo";
            this.labelUninstallInfo.Size = new System.Drawing.Size(660, 83);
            this.labelUninstallInfo.TabIndex = 2;
            this.labelUninstallInfo.Text = "Oczekiwanie na ukończenie procesu odinstalowania silnika bazy danych...";
            this.labelUninstallInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageTester
            // 
            this.tabPageTester.Controls.Add(this.tableLayoutPanelTester);
            this.tabPageTester.Location = new System.Drawing.Point(4, 22);
            this.tabPageTester.Name = "tabPageTester";
            this.tabPageTester.Size = new System.Drawing.Size(666, 531);
            this.tabPageTester.TabIndex = 6;
            this.tabPageTester.Text = "Tester";
            this.tabPageTester.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTester
            // 
            this.tableLayoutPanelTester.ColumnCount = 1;
            this.tableLayoutPanelTester.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTester.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTester.Controls.Add(this.textBoxTesterConsole, 0, 1);
            this.tableLayoutPanelTester.Controls.Add(this.labelTesterInfo, 0, 0);
            this.tableLayoutPanelTester.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTester.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTester.Name = "tableLayoutPanelTester";
            this.tableLayoutPanelTester.RowCount = 2;
            this.tableLayoutPanelTester.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.3258F));
            this.tableLayoutPanelTester.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82.6742F));
            this.tableLayoutPanelTester.Size = new System.Drawing.Size(666, 531);
            this.tableLayoutPanelTester.TabIndex = 0;
            // 
            // textBoxTesterConsole
            // 
            this.textBoxTesterConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxTesterConsole.Location = new System.Drawing.Point(3, 94);
            this.textBoxTesterConsole.Multiline = true;
            this.textBoxTesterConsole.Name = "textBoxTesterConsole";
            this.textBoxTesterConsole.ReadOnly = true;
            this.textBoxTesterConsole.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTesterConsole.Size = new System.Drawing.Size(660, 434);
            this.textBoxTesterConsole.TabIndex = 4;
            // 
            // labelTesterInfo
            // 
            this.labelTesterInfo.AutoSize = true;
            this.labelTesterInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTesterInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTesterInfo.Location = new System.Drawing.Point(3, 0);
            this.labelTesterInfo.Name = "labelTesterInfo";
            this.labelTesterInfo.Size = new System.Drawing.Size(660, 91);
            this.labelTesterInfo.TabIndex = 3;
            this.labelTesterInfo.Text = "Testowanie...";
            this.labelTesterInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tabControl1, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(680, 613);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.tableLayoutPanelTop.ColumnCount = 2;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Controls.Add(this.labelInfo, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.buttonReturnToMain, 0, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(674, 44);
            this.tableLayoutPanelTop.TabIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelInfo.Location = new System.Drawing.Point(63, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(608, 44);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Menu główne";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonReturnToMain
            // 
            this.buttonReturnToMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReturnToMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonReturnToMain.Location = new System.Drawing.Point(3, 3);
            this.buttonReturnToMain.Name = "buttonReturnToMain";
            this.buttonReturnToMain.Size = new System.Drawing.Size(54, 38);
            this.buttonReturnToMain.TabIndex = 1;
            this.buttonReturnToMain.Text = "< wróć";
            this.buttonReturnToMain.UseVisualStyleBackColor = true;
            this.buttonReturnToMain.Click += new System.EventHandler(this.buttonReturnToMain_Click);
            // 
            // UFDatabaseManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 613);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UFDatabaseManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zarządzanie bazą danych";
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tableLayoutPanelMainMenu.ResumeLayout(false);
            this.tableLayoutPanelInTabControl.ResumeLayout(false);
            this.tableLayoutPanelMainmenuTools.ResumeLayout(false);
            this.tabPagePreInstall.ResumeLayout(false);
            this.tableLayoutPanelPreInstall.ResumeLayout(false);
            this.tableLayoutPanelPreinstallTop.ResumeLayout(false);
            this.tableLayoutPanelPreinstallTop.PerformLayout();
            this.tableLayoutPanelPreInstallLicenseInfo.ResumeLayout(false);
            this.tableLayoutPanelPreInstallLicenseInfo.PerformLayout();
            this.tabPageDownload.ResumeLayout(false);
            this.tableLayoutPanelDownload.ResumeLayout(false);
            this.tableLayoutPanelDownload.PerformLayout();
            this.tabPageInstall.ResumeLayout(false);
            this.tableLayoutPanelInstall.ResumeLayout(false);
            this.tableLayoutPanelInstall.PerformLayout();
            this.tabPageCreateDb.ResumeLayout(false);
            this.tableLayoutPanelDbCreate.ResumeLayout(false);
            this.tableLayoutPanelDbCreate.PerformLayout();
            this.tableLayoutPanelCreateDbParams.ResumeLayout(false);
            this.tableLayoutPanelCreateDbConn.ResumeLayout(false);
            this.tableLayoutPanelCreateDbConn.PerformLayout();
            this.tableLayoutPanelScriptPath.ResumeLayout(false);
            this.tableLayoutPanelScriptPath.PerformLayout();
            this.tableLayoutPanelScriptPathBrowse.ResumeLayout(false);
            this.tableLayoutPanelScriptPathBrowse.PerformLayout();
            this.tabPageUninstall.ResumeLayout(false);
            this.tableLayoutPanelUninstall.ResumeLayout(false);
            this.tableLayoutPanelUninstall.PerformLayout();
            this.tabPageTester.ResumeLayout(false);
            this.tableLayoutPanelTester.ResumeLayout(false);
            this.tableLayoutPanelTester.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInTabControl;
        private System.Windows.Forms.Button buttonNewInstance;
        private System.Windows.Forms.Button buttonExistingInstance;
        private System.Windows.Forms.Button buttonUninstal;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabPage tabPageInstall;
        private System.Windows.Forms.TabPage tabPageDownload;
        private System.Windows.Forms.TabPage tabPageCreateDb;
        private System.Windows.Forms.TabPage tabPageUninstall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonReturnToMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDownload;
        private System.Windows.Forms.Label labelDownloadInfo;
        private System.Windows.Forms.Button buttonDownloadDb;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TabPage tabPagePreInstall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreInstall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreinstallTop;
        private System.Windows.Forms.Label labelDomainInfo;
        private System.Windows.Forms.TextBox textBoxDomainUserName;
        private System.Windows.Forms.Button buttonBeginInstall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreInstallLicenseInfo;
        private System.Windows.Forms.Label labelLicenseInfo;
        private System.Windows.Forms.TextBox textBoxLicenseInfo;
        private System.Windows.Forms.CheckBox checkBoxAcceptLicenseInfo;
        private System.Windows.Forms.Label labelServiceAccount;
        private System.Windows.Forms.Label labelInstallFolder;
        private System.Windows.Forms.Label labelInstallFolderWow64;
        private System.Windows.Forms.TextBox textBoxNetworkServiceName;
        private System.Windows.Forms.TextBox textBoxInstallationFolder;
        private System.Windows.Forms.TextBox textBoxInstallationFolderWow64;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInstall;
        private System.Windows.Forms.Label labelInstallInfo;
        private System.Windows.Forms.TextBox textBoxInstallConsole;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUninstall;
        private System.Windows.Forms.TextBox textBoxUninstallConsole;
        private System.Windows.Forms.Label labelUninstallInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDbCreate;
        private System.Windows.Forms.TextBox textBoxCreateDbConsole;
        private System.Windows.Forms.Label labelCreateDbInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCreateDbParams;
        private System.Windows.Forms.Button buttonCreateDb;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCreateDbConn;
        private System.Windows.Forms.Label labelCreateDbIntance;
        private System.Windows.Forms.Label labelCreateDbName;
        private System.Windows.Forms.Label labelCreateDbUserId;
        private System.Windows.Forms.Label labelCreateDbUserPwd;
        private System.Windows.Forms.TextBox textBoxCreateDbPwd;
        private System.Windows.Forms.TextBox textBoxCreateDbName;
        private System.Windows.Forms.TextBox textBoxCreateDbInstance;
        private System.Windows.Forms.TextBox textBoxCreateDbUserId;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMainMenu;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMainmenuTools;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.Button buttonInvokeMsc;
        private System.Windows.Forms.Button buttonServices;
        private System.Windows.Forms.Button buttonInvokeFirewall;
        private System.Windows.Forms.Button buttonAccessInfo;
        private System.Windows.Forms.TabPage tabPageTester;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTester;
        private System.Windows.Forms.TextBox textBoxTesterConsole;
        private System.Windows.Forms.Label labelTesterInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelScriptPath;
        private System.Windows.Forms.Label labelScriptDbName;
        private System.Windows.Forms.Label labelScriptPath;
        private System.Windows.Forms.TextBox textBoxDbScriptName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelScriptPathBrowse;
        private System.Windows.Forms.TextBox textBoxDbScriptPath;
        private System.Windows.Forms.Button buttonBrowseDbScript;
    }
}
