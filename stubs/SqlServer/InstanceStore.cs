// Part of the SQL Server stand-ins (stubs/SqlServer, stubs/SqlSetup): where setup records an
// installed instance, its sa password and its databases, so the server serves them.
using System;
using System.IO;

namespace SqlServerStandIn
{
    static class InstanceStore
    {
        public static string GetInstancePath(string instanceName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SqlServerStandIn", instanceName.ToUpperInvariant());
        }

        public static string GetSaPasswordPath(string instanceName)
        {
            return Path.Combine(GetInstancePath(instanceName), "sa.txt");
        }

        public static string GetDataPath(string instanceName)
        {
            return Path.Combine(GetInstancePath(instanceName), "Data");
        }

        public static bool IsInstalled(string instanceName)
        {
            return File.Exists(GetSaPasswordPath(instanceName));
        }
    }
}
