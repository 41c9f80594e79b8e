/*
 * Reads and writes LicenseAutomationData as JSON in one fixed file under PathProvider.RootPath, so
 * the program that writes it and the tool that reads it meet at the same path.
 */
using System.IO;
using Quavilor.Shared.Apps.Tools;

namespace Quavilor.Shared.Apps.LicenseSystem.Logic
{
    public static class LicenseAutomationHelper
    {
        public static string AutomationDataPath
        {
            get
            {
                return Path.Combine(PathProvider.RootPath, "automation.json");
            }
        }

        /// <summary>
        /// Null when no automation data was left.
        /// </summary>
        public static LicenseAutomationData ReadAutomationData()
        {
            if (!File.Exists(AutomationDataPath))
            {
                return null;
            }
            return ObjectSerializers.ReadFromString<LicenseAutomationData>(File.ReadAllText(AutomationDataPath));
        }

        /// <summary>
        /// Overwrites any earlier data; the root folder is created first because File.WriteAllText
        /// won't create it.
        /// </summary>
        public static void SetAutomationData(LicenseAutomationData data)
        {
            string json = string.Empty;
            ObjectSerializers.WriteToString(ref json, data);
            Directory.CreateDirectory(PathProvider.RootPath);
            File.WriteAllText(AutomationDataPath, json);
        }
    }
}
