/*
 * Tabs of the database manager, with explicit values from 0 for MainTab to 6 for TesterTab.
 */
namespace DalbeRex.Tool.Views.DatabaseManager
{
    public enum DbManagerTab
    {
        MainTab = 0,

        PreInstallTab = 1,
        DownloadTab = 2,
        InstallTab = 3,
        CreateDbTab = 4,
        UninstallTab = 5,

        TesterTab = 6,
    }
}
