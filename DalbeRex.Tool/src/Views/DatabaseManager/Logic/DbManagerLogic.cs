/*
 * Builds what the tool needs to install, check and use a local SQL Server instance: setup paths,
 * installer ini and firewall scripts made from resource templates, registry checks, and sa
 * connections for probing, creating and dropping databases. An install feeds the result of
 * GetDefaultSqlServerIniOptions to GenerateInstallIni and GenerateFirewallEnableScript, then
 * writes them out with DumpIniToTempFile and DumpFirewallScriptFile. Most probing methods show an
 * error dialog and return false or empty text. TryCreate reports through its callback instead. The
 * path, template and file-writing methods, and CheckDatabaseExists, let exceptions through.
 */
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using DalbeRex.Tool.Helpers;

namespace DalbeRex.Tool.Views.DatabaseManager.Logic
{
    /// <summary>
    /// Version-specific paths, setup templates and SQL helpers for the local named instance
    /// NORTEZO. Every version switch accepts only Version2017 and throws NotImplementedException
    /// for any other value.
    /// </summary>
    static class DbManagerLogic
    {
        public static string GetSqlLocalSetupExePath(SqlServerVersions version)
        {
            if (version == SqlServerVersions.Version2017)
            {
                return Path.Combine(DbManagerLogic.GetSqlLocalSetupExtractPath(version), "setup.exe");
            }

            else
            {
                throw new NotImplementedException(version.ToString());
            }
        }

        public static string GetSqlLocalSetupExtractPath(SqlServerVersions version)
        {
            if (version == SqlServerVersions.Version2017)
            {
                return Path.Combine(DbPathHelper.ExecutablesPath, "SqlServer2017", "SQLEXPR_x64_ENU");
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }
        }

        /// <summary>
        /// Returns a bare file name with no folder.
        /// </summary>
        public static string GetSqlFtpSetupZipPath(SqlServerVersions version)
        {
            if (version == SqlServerVersions.Version2017)
            {
                return "SQLEXPR_x64_ENU_2017.zip";
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }
        }

        /// <summary>
        /// Gathers the current Windows account name, the local name of the NETWORK SERVICE account
        /// and the standard Program Files paths. Any exception, including the
        /// NotImplementedException for another version, is caught and shown, so fields not yet set
        /// stay empty. For example, if the SID translation fails, the two paths and the user name
        /// are filled but NetworkServiceName is empty.
        /// </summary>
        public static SqlServerIniOptions GetDefaultSqlServerIniOptions(SqlServerVersions version)
        {
            string domainUserName = string.Empty;
            string networkServiceName = string.Empty;
            string installationPath = string.Empty;
            string installationPathWow64 = string.Empty;

            try
            {
                if (version == SqlServerVersions.Version2017)
                {
                    installationPathWow64 = @"C:\Program Files (x86)\Microsoft SQL Server";
                    installationPath = @"C:\Program Files\Microsoft SQL Server";
                    domainUserName = WindowsIdentity.GetCurrent().Name;
                    // Translating the well-known SID yields the account name in the system's
                    // language, which is the name the local ini must carry.
                    var networkServiceSid = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);
                    networkServiceName = networkServiceSid.Translate(typeof(NTAccount)).Value;
                }
                else
                {
                    throw new NotImplementedException(version.ToString());
                }
            }
            catch (Exception e)
            {
                Dialogs.MsgError(e);
            }

            return new SqlServerIniOptions(domainUserName, networkServiceName, installationPath, installationPathWow64);
        }

        public static string GetLicenseTerms(SqlServerVersions version)
        {
            if (version == SqlServerVersions.Version2017)
            {
                return Properties.Resources.sqlServerIniLicense_2017.ToString();
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }
        }

        /// <summary>
        /// Each Replace swaps a default value written in the template for the matching option. A
        /// default not present in the template leaves the text unchanged, and an empty option
        /// erases that text, as happens after a failed GetDefaultSqlServerIniOptions.
        /// </summary>
        public static string GenerateInstallIni(SqlServerVersions version, SqlServerIniOptions options)
        {
            string ini = string.Empty;
            if (version == SqlServerVersions.Version2017)
            {
                ini = Properties.Resources.sqlServerIniInstall_2017.ToString()
                    .Replace(@"EXAMPLEPC\user", options.DomainUserName)
                    .Replace(@"ZARZĄDZANIE NT\USŁUGA SIECIOWA", options.NetworkServiceName)
                    .Replace(@"C:\Program Files\Microsoft SQL Server", options.InstallationPath)
                    .Replace(@"C:\Program Files (x86)\Microsoft SQL Server", options.InstallationPathWow64);
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }

            return ini;
        }

        public static string GenerateUninstallIni(SqlServerVersions version)
        {
            string ini = string.Empty;
            if (version == SqlServerVersions.Version2017)
            {
                ini = Properties.Resources.sqlServerIniUninstall_2017.ToString();
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }

            return ini;
        }

        public static string GetIniTempFilePath(SqlServerVersions version)
        {
            string p = string.Empty;
            if (version == SqlServerVersions.Version2017)
            {
                p = Path.Combine(DbPathHelper.SharedPath, "temp.ini");
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }

            return p;
        }

        /// <summary>
        /// Creates the Shared directory when it is missing; the firewall script is written there too.
        /// </summary>
        public static void DumpIniToTempFile(SqlServerVersions version, string ini)
        {
            Directory.CreateDirectory(DbPathHelper.SharedPath);
            File.WriteAllText(DbManagerLogic.GetIniTempFilePath(version), ini);
        }

        public static string GenerateFirewallEnableScript(SqlServerVersions version, SqlServerIniOptions options)
        {
            string script = string.Empty;
            if (version == SqlServerVersions.Version2017)
            {
                // Uses the same folder options as the install ini, so both files name the same
                // install folders.
                script = Properties.Resources.firewall_enable_2017.ToString()
                    .Replace(@"C:\Program Files\Microsoft SQL Server", options.InstallationPath)
                    .Replace(@"C:\Program Files (x86)\Microsoft SQL Server", options.InstallationPathWow64); 
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }

            return script;
        }

        public static string GenerateFirewallDisableScript(SqlServerVersions version)
        {
            string script = string.Empty;
            if (version == SqlServerVersions.Version2017)
            {
                script = Properties.Resources.firewall_disable_2017.ToString();
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }

            return script;
        }

        public static string GetFirewallScriptPath(SqlServerVersions version)
        {
            string p = string.Empty;
            if (version == SqlServerVersions.Version2017)
            {
                p = Path.Combine(DbPathHelper.SharedPath, "firewall.bat");
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }

            return p;
        }

        /// <summary>
        /// Does not create the Shared folder, so DumpIniToTempFile or WriteAccessInfo must run
        /// first or the write throws DirectoryNotFoundException.
        /// </summary>
        public static void DumpFirewallScriptFile(SqlServerVersions version, string script)
        {
            File.WriteAllText(DbManagerLogic.GetFirewallScriptPath(version), script);
        }

        /// <summary>
        /// Looks for the instance key in the 64-bit registry view, then in the 32-bit view, and
        /// returns true if either holds it. Errors, including the NotImplementedException for
        /// another version, are shown in a dialog and give false.
        /// </summary>
        public static bool IsSqlServerInstalled(SqlServerVersions version)
        {
            try
            {
                bool found = false;

                if (version == SqlServerVersions.Version2017)
                {
                    using (var hklm =
                        RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    {
                        using (var key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL14.NORTEZO",
                            false))
                        {
                            found = key != null;
                        }
                    }

                    if (!found)
                    {
                        using (var hklm =
                            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                        {
                            using (var key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL14.NORTEZO",
                                false))
                            {
                                found = key != null;
                            }
                        }
                    }
                }
                else
                {
                    throw new NotImplementedException(version.ToString());
                }

                return found;
            }
            catch (Exception e)
            {
                Dialogs.MsgError(e);
                return false;
            }
        }

       /// <summary>
       /// Opens the instance's TCP protocol key for writing in the 64-bit view, falling back to the
       /// 32-bit view, and sets Enabled to the int 1, which the registry stores as a DWORD. A
       /// missing key in both views returns false silently. An exception, such as a refused write
       /// under HKLM, is shown in a dialog and also returns false.
       /// </summary>
       public static bool TrySetEnableInstanceTcpIp(SqlServerVersions version)
        {
            try
            {
                if (version == SqlServerVersions.Version2017)
                {
                    bool found = false;

                    using (var hklm =
                        RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    {
                        using (var key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL14.NORTEZO\MSSQLServer\SuperSocketNetLib\Tcp", true))
                        {
                            if (key != null)
                            {
                                key.SetValue("Enabled", 1);
                                found = true;
                            }
                        }
                    }

                    if (!found)
                    {
                        using (var hklm =
                            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                        {
                            using (var key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL14.NORTEZO\MSSQLServer\SuperSocketNetLib\Tcp", true))
                            {
                                if (key != null)
                                {
                                    key.SetValue("Enabled", 1);
                                    found = true;
                                }
                            }
                        }
                    }

                    return found;
                }
                else
                {
                    throw new NotImplementedException(version.ToString());
                }
            }
            catch (Exception e)
            {
                Dialogs.MsgError(e);
                return false;
            }
        }

        /// <summary>
        /// Logs in as sa with SQL authentication to master on this machine's NORTEZO instance. The
        /// 2-second timeout makes failed probes return fast, but a service that is still starting
        /// may not answer in time.
        /// </summary>
        public static SqlConnectionStringBuilder GetDefaultCsb(string saPwd)
        {
            var csb = new SqlConnectionStringBuilder()
            {
                ConnectTimeout = 2,
                IntegratedSecurity = false,
                InitialCatalog = "master",
                UserID = "sa",
                Password = saPwd,
                DataSource = Environment.MachineName + @"\NORTEZO"
            };

            return csb;
        }

        /// <summary>
        /// db_id returns NULL for a database that does not exist, and ExecuteScalar hands that back
        /// as DBNull.Value. Connection and query errors are not caught here and reach the caller.
        /// </summary>
        public static bool CheckDatabaseExists(string connectionString, string databaseName)
        {
            using (var cnn = new SqlConnection(connectionString))
            {
                using (var command = new SqlCommand("SELECT db_id(@databaseName)", cnn))
                {
                    command.Parameters.AddWithValue("@databaseName", (object)databaseName ?? DBNull.Value);
                    cnn.Open();
                    return (command.ExecuteScalar() != DBNull.Value);
                }
            }
        }

        /// <summary>
        /// A failed connection shows an error dialog through TryConnnect.
        /// </summary>
        public static bool TryConnnectMaster(string saPwd)
        {
            var csb = GetDefaultCsb(saPwd);
            return TryConnnect(csb.ConnectionString);
        }

        /// <summary>
        /// Connects to master as sa and drops the database. SINGLE_USER WITH ROLLBACK IMMEDIATE
        /// first rolls back and disconnects the other sessions, because DROP DATABASE fails while
        /// other connections use the database.
        /// </summary>
        public static bool TryDrop(string saPwd, string dbName)
        {
            bool rv = false;
            try
            {
                using (var cnn = new SqlConnection())
                {
                    var csb = GetDefaultCsb(saPwd);
                    cnn.ConnectionString = csb.ConnectionString;
                    cnn.Open();

                    using (var command = cnn.CreateCommand())
                    {
                        // Brackets the name and doubles any ], so a]b becomes [a]]b]; a null name
                        // becomes [].
                        string quotedName = "[" + (dbName ?? string.Empty).Replace("]", "]]") + "]";
                        command.CommandText =
                            @"USE MASTER;" + Environment.NewLine +
                           @"ALTER DATABASE " + quotedName + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE;" + Environment.NewLine +
                           @"DROP DATABASE " + quotedName + ";";
                        command.ExecuteNonQuery();
                        rv = true;
                    }
                }
            }
            catch (Exception exc)
            {
                Dialogs.MsgError(exc);
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// SELECT 1 shows the login can run a query, not only open a connection. Every failure
        /// opens an error dialog, so repeated probes show one dialog each.
        /// </summary>
        public static bool TryConnnect(string connectionString)
        {
            bool rv = false;
            try
            {
                using (var cnn = new SqlConnection())
                {
                    cnn.ConnectionString = connectionString;
                    cnn.Open();

                    using (var command = cnn.CreateCommand())
                    {
                        command.CommandText =
                            @"SELECT 1";
                        command.ExecuteNonQuery();
                        rv = true;
                    }
                }
            }
            catch (Exception exc)
            {
                Dialogs.MsgError(exc);
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// Reads the whole script and runs its batches in order on one connection, reporting
        /// progress through onCmdExecution. The callback must not be null, because the catch block
        /// calls it too. No transaction wraps the batches, so batches run before a failure are not
        /// undone here. The first failing batch stops the run, and its message goes to the
        /// callback.
        /// </summary>
        public static bool TryCreate(string connectionString, string pathToScriptFile, Action<string> onCmdExecution)
        {
            bool rv = false;
            try
            {
                using (var cnn = new SqlConnection(connectionString))
                {
                    int ix = 0;
                    var content = File.ReadAllText(pathToScriptFile);
                    // Splits only on a GO line with CRLF on both sides: "A\r\nGO\r\nB\r\nGO\r\n"
                    // gives batches A and B, and the trailing empty piece is dropped. A GO on the
                    // first line, or with LF-only endings, stays in the text and is sent to the
                    // server.
                    var commands = content.Split(new string[]{"\r\nGO\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                    onCmdExecution("Otwieranie połączenia...");
                    cnn.Open();
                    foreach (var command in commands)
                    {
                        using (var sqlCommand = new SqlCommand(command, cnn))
                        {
                            // The batch index shown counts from 0.
                            onCmdExecution(@"Wykonywanie [" + ix + @"]" + Environment.NewLine);
                            // CommandTimeout is in seconds, so 9999 lets one batch run for about
                            // 2.8 hours.
                            sqlCommand.CommandTimeout = 9999;
                            sqlCommand.ExecuteNonQuery();
                        }
                        ix++;
                    }
                    onCmdExecution("Baza została utworzona");
                    rv = true;
                }
            }
            catch (Exception exc)
            {
                onCmdExecution("Nie można wykonać polecenia:" + Environment.NewLine + exc.Message);
                rv = false;
            }
            return rv;
        }

        public static string GetSQLServerManagerMsc(SqlServerVersions version)
        {
            if (version == SqlServerVersions.Version2017)
            {
                return "SQLServerManager14.msc";
            }
            else
            {
                throw new NotImplementedException(version.ToString());
            }
        }

        /// <summary>
        /// Creates the access-info file's folder when needed and overwrites the file; errors are
        /// shown in a dialog and not rethrown.
        /// </summary>
        public static void WriteAccessInfo(string content)
        {
            try
            {
                string dir = Path.GetDirectoryName(DbPathHelper.AccessInfoPath);

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                File.WriteAllText(DbPathHelper.AccessInfoPath, content);
            }
            catch(Exception e)
            { 
                Dialogs.MsgError(e);
            }
        }

        /// <summary>
        /// Returns empty text both when the file is missing and when reading fails, so a caller
        /// cannot tell the two cases apart from the result.
        /// </summary>
        public static string ReadAccessInfo()
        {
            try
            {
                if (File.Exists(DbPathHelper.AccessInfoPath))
                {
                    return File.ReadAllText(DbPathHelper.AccessInfoPath);
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                Dialogs.MsgError(e);
                return string.Empty;
            }
        }
    }
}
