/*
 * Runs DbManagerLogic against a live SQL Server 2017 instance. IClassFixture gives all tests in
 * the class one shared SqlInstanceFixture, whose sa password feeds the default connection builder.
 * Scripts are written to temporary files as batches separated by GO lines, and TryCreate reports
 * each step through its callback. Each test drops the databases it creates, and the ini test needs
 * no server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalbeRex.Tool.Views.DatabaseManager.Logic;
using Xunit;

namespace DalbeRex.Tests.DatabaseManager
{
    public class DbManagerLogicTests : IClassFixture<SqlInstanceFixture>
    {
        /// <summary>
        /// The default connection string with no catalog chosen by the test; the first test copies
        /// the builder and sets InitialCatalog to reach its new database.
        /// </summary>
        private readonly string _master = DbManagerLogic.GetDefaultCsb(SqlInstanceFixture.SaPassword).ConnectionString;

        private static string WriteScript(params string[] batches)
        {
            var path = Path.GetTempFileName();
            // For batches A and B the file holds A, a line GO, then B, with CRLF line ends.
            File.WriteAllText(path, string.Join("\r\nGO\r\n", batches));
            return path;
        }

        [Fact]
        public void DatabaseIsCreatedFromScriptFoundAndDropped()
        {
            Assert.True(DbManagerLogic.IsSqlServerInstalled(SqlServerVersions.Version2017));
            var script = WriteScript("CREATE DATABASE [DalbeRexTest]", "USE [DalbeRexTest]", "CREATE TABLE Zlecenia (Id int NOT NULL)");
            var output = new List<string>();
            Assert.True(DbManagerLogic.TryCreate(_master, script, output.Add));
            File.Delete(script);
            Assert.Equal("Baza została utworzona", output[output.Count - 1]);
            Assert.True(DbManagerLogic.CheckDatabaseExists(_master, "DalbeRexTest"));

            var csb = DbManagerLogic.GetDefaultCsb(SqlInstanceFixture.SaPassword);
            csb.InitialCatalog = "DalbeRexTest";
            Assert.True(DbManagerLogic.TryConnnect(csb.ConnectionString));

            Assert.True(DbManagerLogic.TryDrop(SqlInstanceFixture.SaPassword, "DalbeRexTest"));
            Assert.False(DbManagerLogic.CheckDatabaseExists(_master, "DalbeRexTest"));
        }

        [Fact]
        public void CreationStopsAtTheFailingBatch()
        {
            // The second batch names a database that does not exist, so it fails. The first
            // batch's database stays, showing that earlier batches are not rolled back, and the
            // test drops it itself.
            var script = WriteScript("CREATE DATABASE [DalbeRexPart]", "USE [DalbeRexMissing]", "CREATE DATABASE [DalbeRexNever]");
            var output = new List<string>();
            Assert.False(DbManagerLogic.TryCreate(_master, script, output.Add));
            File.Delete(script);
            Assert.Contains("Wykonywanie [1]" + Environment.NewLine, output);
            Assert.DoesNotContain("Wykonywanie [2]" + Environment.NewLine, output);
            Assert.Contains("Database 'DalbeRexMissing' does not exist.", output[output.Count - 1]);
            Assert.True(DbManagerLogic.CheckDatabaseExists(_master, "DalbeRexPart"));
            Assert.False(DbManagerLogic.CheckDatabaseExists(_master, "DalbeRexNever"));
            Assert.True(DbManagerLogic.TryDrop(SqlInstanceFixture.SaPassword, "DalbeRexPart"));
        }

        [Fact]
        public void InstallIniHasEveryPlaceholderReplaced()
        {
            var options = new SqlServerIniOptions(@"BIURO\admin", @"NT AUTHORITY\NETWORK SERVICE", @"D:\SQL", @"D:\SQL86");
            var ini = DbManagerLogic.GenerateInstallIni(SqlServerVersions.Version2017, options);
            Assert.DoesNotContain(@"EXAMPLEPC\user", ini);
            Assert.DoesNotContain(@"ZARZĄDZANIE NT\USŁUGA SIECIOWA", ini);
            // Removing SQL Server 2017 first lets the text Microsoft SQL Server 2017 remain, while
            // any other occurrence of Microsoft SQL Server fails the check.
            Assert.DoesNotContain(@"Microsoft SQL Server", ini.Replace("SQL Server 2017", string.Empty));
            Assert.Contains("SQLSYSADMINACCOUNTS=\"BIURO\\admin\"", ini);
            Assert.Contains("SQLSVCACCOUNT=\"NT AUTHORITY\\NETWORK SERVICE\"", ini);
            Assert.Contains("INSTANCEDIR=\"D:\\SQL\"", ini);
            Assert.Contains("INSTALLSHAREDWOWDIR=\"D:\\SQL86\"", ini);
            // The instance name does not come from the options; it is the name that the setup
            // program in stubs/SqlSetup turns into the MSSQL14.NORTEZO registry key.
            Assert.Contains("INSTANCENAME=\"NORTEZO\"", ini);
        }
    }
}
