/*
 * Holds the account names and install folders, set once in the constructor. GenerateInstallIni
 * substitutes all four into the installer ini, while GenerateFirewallEnableScript uses only the
 * two folders.
 */
namespace DalbeRex.Tool.Views.DatabaseManager.Logic
{
    public class SqlServerIniOptions
    {
        public string DomainUserName { get; private set; }

        public string NetworkServiceName { get; private set; }

        public string InstallationPath { get; private set; }

        public string InstallationPathWow64 { get; private set; }

        public SqlServerIniOptions(string domainUserName, string networkServiceName, string installationPath, string installationPathWow64)
        {
            this.DomainUserName = domainUserName;
            this.NetworkServiceName = networkServiceName;
            this.InstallationPath = installationPath;
            this.InstallationPathWow64 = installationPathWow64;
        }
    }
}
