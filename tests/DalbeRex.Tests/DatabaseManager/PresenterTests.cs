/*
 * Drives the database manager presenter through a headless recording view and checks what it shows
 * and does. Each test builds a TestDatabaseManagerView, attaches a PresenterDatabaseManager to it,
 * raises actions on the view, then polls the recorded captions and console texts with WaitFor,
 * because the presenter's results arrive asynchronously. The install tests set the instance state
 * themselves through SqlInstanceFixture.RunSetup with an uninstall ini. The connection test relies
 * on the class fixture having installed the instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using DalbeRex.Tool.Views.DatabaseManager;
using DalbeRex.Tool.Views.DatabaseManager.Logic;
using Xunit;

namespace DalbeRex.Tests.DatabaseManager
{
    /// <summary>
    /// The manager's jobs through its presenter, against the SQL Server stand-ins.
    /// </summary>
    public class PresenterTests
    {
        /// <summary>
        /// Polls the condition every 100 ms and gives up after 30 s without failing. The asserts
        /// that follow then report the timeout, so a condition that never comes true costs up to 30
        /// s rather than hanging the run.
        /// </summary>
        internal static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void InstallDownloadsAndRunsSetupStaysBusyAndLeavesTheInstanceInstalled()
        {
            // Uninstalling first and deleting the local setup exe makes the install start from
            // nothing, so it has to download the setup before running it.
            SqlInstanceFixture.RunSetup(DbManagerLogic.GenerateUninstallIni(SqlServerVersions.Version2017));
            var setupPath = DbManagerLogic.GetSqlLocalSetupExePath(SqlServerVersions.Version2017);
            File.Delete(setupPath);
            try
            {
                var view = new TestDatabaseManagerView();
                var presenter = new PresenterDatabaseManager(view);
                view.Load();
                Assert.Contains("Manager instancji silnika bazy danych (nie zainstalowany)", view.Captions);

                view.Request(DbManagerAction.Install);
                WaitFor(() => view.InstallConsoleText.Contains("Setup completed."));
                Assert.Contains("Pobieranie ukończone", view.Captions);
                Assert.Equal(DbManagerTab.InstallTab, view.CurrentTab);
                Assert.Contains("Msg: SQL Server 2017 setup (stand-in): Install NORTEZO", view.InstallConsoleText);
                // Reads the private _isWorking flag by reflection: the presenter must still count
                // as busy after the setup has printed its completion line.
                Assert.True((bool)typeof(PresenterDatabaseManager).GetField("_isWorking", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter));
                Assert.True(DbManagerLogic.IsSqlServerInstalled(SqlServerVersions.Version2017));
                // The temporary ini can be removed later than the completion line appears, so the
                // test waits for the file to vanish before asserting.
                WaitFor(() => !File.Exists(DbManagerLogic.GetIniTempFilePath(SqlServerVersions.Version2017)));
                Assert.False(File.Exists(DbManagerLogic.GetIniTempFilePath(SqlServerVersions.Version2017)));
            }
            finally
            {
                // Restores the uninstalled state and removes the downloaded setup even when an
                // assert failed, so the next test starts from the same point.
                SqlInstanceFixture.RunSetup(DbManagerLogic.GenerateUninstallIni(SqlServerVersions.Version2017));
                File.Delete(setupPath);
            }
        }

        [Fact]
        public void InstallReadsASetupThatFillsItsErrorStreamBeforeItsOutputEnds()
        {
            SqlInstanceFixture.RunSetup(DbManagerLogic.GenerateUninstallIni(SqlServerVersions.Version2017));
            var setupPath = DbManagerLogic.GetSqlLocalSetupExePath(SqlServerVersions.Version2017);
            // The directory must exist before the script is written, and chmod makes the script
            // executable so it can run in place of the setup exe.
            Directory.CreateDirectory(Path.GetDirectoryName(setupPath));
            // The script writes start, then 200000 bytes of e folded into 2000 lines of 100
            // characters on stderr, then end. That much stderr is more than a pipe buffer normally
            // holds, so the script stalls before echoing end unless stderr is read while stdout is
            // still open.
            File.WriteAllText(setupPath, "#!/bin/sh\necho start\nhead -c 200000 /dev/zero | tr '\\000' e | fold -w 100 >&2\necho end\n");
            Process.Start("chmod", $"+x \"{setupPath.Replace('\\', '/')}\"").WaitForExit();
            try
            {
                var view = new TestDatabaseManagerView();
                new PresenterDatabaseManager(view);
                view.Request(DbManagerAction.Install);
                WaitFor(() => view.InstallConsoleText.Contains("Error: eeee"));
                // The expected text has the two output lines next to each other, with the first
                // error line after them.
                Assert.Contains("Msg: start" + Environment.NewLine + "Msg: end" + Environment.NewLine + "Error: eeee", view.InstallConsoleText);
            }
            finally
            {
                File.Delete(setupPath);
            }
        }
    }

    public class PresenterConnectionTests : IClassFixture<SqlInstanceFixture>
    {
        [Fact]
        public void ConnectionTestReachesMasterAndTheDatabase()
        {
            // Creates XPRINTI_PRO through the master connection from a one-line script file, so
            // the connection test can reach both master and that database; the log callback is
            // ignored.
            var master = DbManagerLogic.GetDefaultCsb(SqlInstanceFixture.SaPassword).ConnectionString;
            var script = Path.GetTempFileName();
            File.WriteAllText(script, "CREATE DATABASE [XPRINTI_PRO]");
            Assert.True(DbManagerLogic.TryCreate(master, script, s => { }));
            File.Delete(script);
            try
            {
                var view = new TestDatabaseManagerView();
                new PresenterDatabaseManager(view);
                view.Request(DbManagerAction.TestConnection);
                // Waits for either result caption, so a failed connection ends the wait at once
                // and the next assert reports it.
                PresenterTests.WaitFor(() => view.Captions.Contains("Połączono") || view.Captions.Contains("Brak połączenia"));
                Assert.Equal(DbManagerTab.TesterTab, view.CurrentTab);
                Assert.Contains("Połączono", view.Captions);
                Assert.Contains("Testowanie połączenia z bazą danych...", view.TesterConsoleText);
            }
            finally
            {
                // Drops the database even on failure, leaving the instance as the fixture
                // installed it.
                DbManagerLogic.TryDrop(SqlInstanceFixture.SaPassword, "XPRINTI_PRO");
            }
        }
    }
}
