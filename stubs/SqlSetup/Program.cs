// Stand-in for the SQL Server 2017 Express setup program (setup.exe), which is not available here.
// It reads /ConfigurationFile="<ini>" and /SAPWD=<password>. ACTION="Install" records the instance
// and its sa password for stubs/SqlServer and writes the instance's registry keys; ACTION="Uninstall"
// removes them. It prints its steps and exits 0; a missing or unreadable ini exits with 1.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string iniPath = null, saPassword = null;
            foreach (var arg in args)
            {
                if (arg.StartsWith("/ConfigurationFile=", StringComparison.OrdinalIgnoreCase))
                {
                    iniPath = arg.Substring("/ConfigurationFile=".Length).Trim('"');
                }
                else if (arg.StartsWith("/SAPWD=", StringComparison.OrdinalIgnoreCase))
                {
                    saPassword = arg.Substring("/SAPWD=".Length);
                }
            }

            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                foreach (var line in File.ReadAllLines(iniPath))
                {
                    var ix = line.IndexOf('=');
                    if (ix > 0 && !line.TrimStart().StartsWith(";"))
                    {
                        options[line.Substring(0, ix).Trim()] = line.Substring(ix + 1).Trim().Trim('"');
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("The configuration file cannot be read: " + ex.Message);
                return 1;
            }

            string action, instance;
            options.TryGetValue("ACTION", out action);
            options.TryGetValue("INSTANCENAME", out instance);
            if (string.IsNullOrEmpty(instance))
            {
                Console.Error.WriteLine("The configuration file names no INSTANCENAME.");
                return 1;
            }
            var instanceKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL14." + instance.ToUpperInvariant();
            Console.WriteLine($"SQL Server 2017 setup (stand-in): {action} {instance}");

            if (string.Equals(action, "Install", StringComparison.OrdinalIgnoreCase))
            {
                // This stub demands /SAPWD for every install, whatever SECURITYMODE says, whereas
                // the real setup needs an sa password only when SECURITYMODE=SQL.
                if (string.IsNullOrEmpty(saPassword))
                {
                    Console.Error.WriteLine("SECURITYMODE=SQL needs /SAPWD.");
                    return 1;
                }
                Directory.CreateDirectory(InstanceStore.GetDataPath(instance));
                File.WriteAllText(InstanceStore.GetSaPasswordPath(instance), saPassword);
                Console.WriteLine("Instance files: " + InstanceStore.GetInstancePath(instance));
                using (var key = Registry.LocalMachine.CreateSubKey(instanceKey + @"\MSSQLServer\SuperSocketNetLib\Tcp"))
                {
                    key.SetValue("Enabled", 0);
                }
                Console.WriteLine(@"Registry: HKLM\" + instanceKey);
                Console.WriteLine("Setup completed.");
                return 0;
            }
            if (string.Equals(action, "Uninstall", StringComparison.OrdinalIgnoreCase))
            {
                Registry.LocalMachine.DeleteSubKeyTree(instanceKey, false);
                Console.WriteLine(@"Registry removed: HKLM\" + instanceKey);
                if (Directory.Exists(InstanceStore.GetInstancePath(instance)))
                {
                    Directory.Delete(InstanceStore.GetInstancePath(instance), true);
                }
                Console.WriteLine("Uninstall completed.");
                return 0;
            }
            // Any other ACTION ends here with exit code 1, while the real setup also accepts
            // actions such as Repair and Upgrade.
            Console.Error.WriteLine("Unknown ACTION: " + action);
            return 1;
        }
    }
}
