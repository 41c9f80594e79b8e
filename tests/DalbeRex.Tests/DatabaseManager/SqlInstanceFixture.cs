/*
 * Installs the SQL Server instance once per test class by running a setup program under mono with
 * a generated install ini, and uninstalls it with the generated uninstall ini on dispose. Tests
 * that need the instance removed first also call RunSetup directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using DalbeRex.Tool.Views.DatabaseManager.Logic;

namespace DalbeRex.Tests.DatabaseManager
{
    /// <summary>
    /// Installs the instance NORTEZO with the setup stand-in and the install ini the manager
    /// generates, and uninstalls it after the tests; the server stand-in is started by tests/run.sh.
    /// </summary>
    public class SqlInstanceFixture : IDisposable
    {
        /// <summary>
        /// Null when the SqlSaPassword app setting is missing; the value goes both to the setup as
        /// /SAPWD and to the connection string builders.
        /// </summary>
        public static readonly string SaPassword = System.Configuration.ConfigurationManager.AppSettings["SqlSaPassword"];

        /// <summary>
        /// Five levels up from the test binaries' directory; for a base of
        /// tests/DalbeRex.Tests/bin/Debug/net48 this is the stubs folder beside tests.
        /// </summary>
        public static readonly string StubsPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs"));

        public SqlInstanceFixture()
        {
            var options = new SqlServerIniOptions(@"vm\root", "NT AUTHORITY\\NETWORK SERVICE", @"C:\Program Files\Microsoft SQL Server", @"C:\Program Files (x86)\Microsoft SQL Server");
            RunSetup(DbManagerLogic.GenerateInstallIni(SqlServerVersions.Version2017, options));
        }

        public void Dispose()
        {
            RunSetup(DbManagerLogic.GenerateUninstallIni(SqlServerVersions.Version2017));
        }

        internal static void RunSetup(string ini)
        {
            var iniPath = Path.GetTempFileName();
            File.WriteAllText(iniPath, ini);
            var setup = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(StubsPath, "SqlSetup", "bin", "Debug", "net48", "setup.exe")}\" /SAPWD={SaPassword} /ConfigurationFile=\"{iniPath}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Reading stdout to the end before WaitForExit keeps the setup from blocking on a full
            // output pipe, which would stall both processes.
            setup.StandardOutput.ReadToEnd();
            setup.WaitForExit();
            // The ini is deleted only after the setup has exited, since the setup reads it by
            // path.
            File.Delete(iniPath);
        }
    }
}
