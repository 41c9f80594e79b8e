/*
 * Known SQL Server versions; Version2017 maps to major version number 14.
 */
namespace DalbeRex.Tool.Views.DatabaseManager.Logic
{
    public enum SqlServerVersions
    {
        Version2017 = 14,
    }
}
