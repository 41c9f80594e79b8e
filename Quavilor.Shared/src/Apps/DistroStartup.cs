using System;
using System.Collections.Generic;
using System.Linq;
using Quavilor.Shared.Apps.Tools;

namespace Quavilor.Shared.Apps
{
    /// <summary>
    /// Start parameters of the form Name=value, for example "Install=C:\app\app.exe".
    /// </summary>
    public class DistroStartup
    {
        /// <summary>
        /// The first command-line argument that names a DistroStartupParam; false when there is none.
        /// </summary>
        public bool ReadToolParameters(out string parameter)
        {
            var names = Enum.GetNames(typeof(DistroStartupParam));
            parameter = Environment.GetCommandLineArgs().Skip(1)
                .FirstOrDefault(a => names.Any(n => a.StartsWith(n + "=", StringComparison.OrdinalIgnoreCase)));
            return parameter != null;
        }

        public KeyValuePair<DistroStartupParam, string> StringToParam(string parameter)
        {
            var ix = parameter.IndexOf('=');
            var key = (DistroStartupParam)Enum.Parse(typeof(DistroStartupParam), parameter.Substring(0, ix), true);
            return new KeyValuePair<DistroStartupParam, string>(key, parameter.Substring(ix + 1));
        }
    }
}
