/*
 * Loads the tool's configuration section once, from Program.Logic's runtime configuration, the
 * first time the class is touched. Configuration stays null when the runtime returns no
 * configuration.
 */
using Quavilor.Shared.Apps.Configuration;

namespace DalbeRex.Tool.Helpers
{
    internal static class ConfigurationHelper
    {
        static ConfigurationHelper()
        {
            Read();
        }

        private static void Read()
        {
            var config = Program.Logic.RuntimeInfo.GetConfiguration();
            Configuration = config?.ConfigTool;
        }

        public static DtoConfigTool Configuration { get; private set; }
    }
}
