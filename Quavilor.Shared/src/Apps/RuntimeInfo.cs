/*
 * Answers where a program's settings live: a registry key under HKCU named after the application,
 * a Configuration.json under PathProvider.RootPath shared by every RuntimeInfo, and a flag file
 * whose presence alone means quiet validation. Nothing is cached, so each read goes back to the
 * file system.
 */
using System.IO;
using Quavilor.Shared.Apps.Configuration;
using Quavilor.Shared.Apps.Tools;

namespace Quavilor.Shared.Apps
{
    public class RuntimeInfo
    {
        /// <summary>
        /// Used only to name the registry key.
        /// </summary>
        private readonly ApplicationEnum _application;

        public RuntimeInfo(ApplicationEnum application, int version)
        {
            _application = application;
            Version = version;
        }

        public int Version { get; private set; }

        /// <summary>
        /// The program's key under HKCU, for example "SOFTWARE\Nortezo Group\Quavilor\DalbeRex Tool".
        /// </summary>
        public string RegistryPath
        {
            get
            {
                return @"SOFTWARE\Nortezo Group\Quavilor\" + EnumHelper.GetApplicationName(_application);
            }
        }

        public static string ConfigurationPath
        {
            get
            {
                return Path.Combine(PathProvider.RootPath, "Configuration.json");
            }
        }

        /// <summary>
        /// The deployment's configuration, or null when there is none.
        /// </summary>
        public DtoConfiguration GetConfiguration()
        {
            if (!File.Exists(ConfigurationPath))
            {
                return null;
            }
            // Malformed text throws a Json.NET exception instead of giving null.
            return ObjectSerializers.ReadFromString<DtoConfiguration>(File.ReadAllText(ConfigurationPath));
        }

        /// <summary>
        /// True while the indicator file exists; setting it creates or deletes the file.
        /// </summary>
        public bool IsQuietValidation
        {
            get
            {
                return File.Exists(PathProvider.IndicatiorQuietValidation);
            }
            set
            {
                var path = PathProvider.IndicatiorQuietValidation;
                if (value)
                {
                    // File.WriteAllText does not create missing folders, so the directory comes
                    // first; the file is left empty because only its existence counts.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, string.Empty);
                }
                else if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }
    }
}
