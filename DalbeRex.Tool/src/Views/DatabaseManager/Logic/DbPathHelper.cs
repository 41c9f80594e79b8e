/*
 * Builds the DbManager folder layout under PathProvider.RootPath: DbManager\Shared, with
 * AccessInfo.txt inside it, and DbManager\Executables. Each path is rebuilt from RootPath on every
 * access.
 */
using Quavilor.Shared;

namespace DalbeRex.Tool.Views.DatabaseManager.Logic
{
    static class DbPathHelper
    {
        private static string DbManagerPath
        {
            get
            {
                return PathProvider.RootPath + "\\DbManager";
            }
        }

        public static string SharedPath
        {
            get
            {
                return DbManagerPath + "\\Shared";
            }
        }

        public static string ExecutablesPath
        {
            get
            {
                return DbManagerPath + "\\Executables";
            }
        }

        public static string AccessInfoPath
        {
            get
            {
                return SharedPath + "\\AccessInfo.txt";
            }
        }
    }
}
