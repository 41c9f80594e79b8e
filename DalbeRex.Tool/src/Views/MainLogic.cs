/*
 * Reads the tool parameters once at construction and, when any are present, keeps them parsed as a
 * key and a string value so the presenter can choose its startup action.
 */
using System.Collections.Generic;
using Quavilor.Shared.Apps.Tools;
using DalbeRex.Tool.Logic;

namespace DalbeRex.Tool.Views
{
    internal class MainLogic : BaseToolLogic
    {
        public bool HasStartupParam { get; private set; }

        /// <summary>
        /// Stays at its default when no parameters were read, so check HasStartupParam before using
        /// it.
        /// </summary>
        public KeyValuePair<DistroStartupParam, string> StartupParam { get; private set; }
        public MainLogic()
        {
            var startup = Program.Logic.DistroStartup;
            string startupParam;
            if (startup.ReadToolParameters(out startupParam))
            {
                HasStartupParam = true;
                StartupParam = startup.StringToParam(startupParam);
            }
        }
    }
}
