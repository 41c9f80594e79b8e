/*
 * Contract between the database manager window and the code driving it. The view raises ViewLoaded
 * and RequestAction for user choices. In return, the caller pushes in connection settings, license
 * text, script name and path, per-tab captions and console text. The caller also picks the visible
 * tab and closes the window.
 */
using System;
using System.Data.SqlClient;
using DalbeRex.Tool.Views.DatabaseManager.Logic;

namespace DalbeRex.Tool.Views.DatabaseManager
{
    interface IViewDatabaseManager
    {
        SqlServerIniOptions IniOptions { get; set; }

        SqlConnectionStringBuilder ConnStrBuilder { get; set; }

        /// <summary>
        /// Read-only here, so only the view supplies it, while LicenseTerms can be set from
        /// outside.
        /// </summary>
        bool LicenseTermsAccepted { get; }
        string LicenseTerms { get; set; }

        string ScriptDbName { get; set; }
        string ScriptDbPath { get; set; }

        event EventHandler<EventArgs> ViewLoaded;
        event EventHandler<RequestDbManagerActionEventArgs> RequestAction;

        DbManagerTab CurrentTab { get; }
        void SetTabInfoMain(string caption);
        /// <summary>
        /// The only tab setter that carries a busy flag and a progress value along with its
        /// caption.
        /// </summary>
        void SetTabInfoDownload(bool isWorking, int progress, string caption, string buttonText);
        void SetTabInfoInstall(string caption);
        void SetTabInfoUninstall(string caption);
        void SetTabInfoCreateDb(bool showParams, bool showDbName, string caption);
        void SetTabInfoTester(string caption);

        string InstallConsoleText { get; set; }
        string UninstallConsoleText { get; set; }
        string CreateDbConsoleText { get; set; }
        string TesterConsoleText { get; set; }

        void SetVisibleTab(DbManagerTab tab);

        void CloseWindow();
    }
}
