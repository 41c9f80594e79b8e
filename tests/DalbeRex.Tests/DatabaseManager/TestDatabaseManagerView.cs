/*
 * Implements the database manager view interface without a window, so presenter tests run
 * headless. The presenter subscribes to ViewLoaded and RequestAction, which Load and Request
 * raise. Each SetTabInfo call appends one string to Captions, and SetVisibleTab records the tab.
 * Console texts are plain properties that the presenter overwrites and the tests poll.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DalbeRex.Tool.Views.DatabaseManager;
using DalbeRex.Tool.Views.DatabaseManager.Logic;

namespace DalbeRex.Tests.DatabaseManager
{
    /// <summary>
    /// The database manager's view without a window: records the captions and console texts the
    /// presenter sets, and raises its actions.
    /// </summary>
    internal class TestDatabaseManagerView : IViewDatabaseManager
    {
        public SqlServerIniOptions IniOptions { get; set; }
        public SqlConnectionStringBuilder ConnStrBuilder { get; set; }
        /// <summary>
        /// Always true, so this view never reports the license as unaccepted.
        /// </summary>
        public bool LicenseTermsAccepted => true;
        public string LicenseTerms { get; set; }
        public string ScriptDbName { get; set; }
        public string ScriptDbPath { get; set; }
        public DbManagerTab CurrentTab { get; private set; }
        /// <summary>
        /// Added to under a lock because the presenter can set captions from worker threads while a
        /// test is running.
        /// </summary>
        public List<string> Captions { get; } = new List<string>();
        public string InstallConsoleText { get; set; } = string.Empty;
        public string UninstallConsoleText { get; set; } = string.Empty;
        public string CreateDbConsoleText { get; set; } = string.Empty;
        public string TesterConsoleText { get; set; } = string.Empty;

        public event EventHandler<EventArgs> ViewLoaded;
        public event EventHandler<RequestDbManagerActionEventArgs> RequestAction;

        public void Load()
        {
            ViewLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Request(DbManagerAction action)
        {
            // Raises the event synchronously; with no presenter attached, nothing happens.
            RequestAction?.Invoke(this, new RequestDbManagerActionEventArgs(action));
        }

        private void Caption(string caption)
        {
            lock (Captions)
            {
                Captions.Add(caption);
            }
        }

        public void SetTabInfoMain(string caption) => Caption(caption);
        /// <summary>
        /// Records the button text, not the caption, so download progress is asserted through the
        /// button's texts; isWorking and progress are dropped.
        /// </summary>
        public void SetTabInfoDownload(bool isWorking, int progress, string caption, string buttonText) => Caption(buttonText);
        public void SetTabInfoInstall(string caption) => Caption(caption);
        public void SetTabInfoUninstall(string caption) => Caption(caption);
        public void SetTabInfoCreateDb(bool showParams, bool showDbName, string caption) => Caption(caption);
        public void SetTabInfoTester(string caption) => Caption(caption);
        /// <summary>
        /// The only setter of CurrentTab, which keeps the enum's default value until the presenter
        /// picks a tab.
        /// </summary>
        public void SetVisibleTab(DbManagerTab tab) => CurrentTab = tab;

        public void CloseWindow()
        {
        }
    }
}
