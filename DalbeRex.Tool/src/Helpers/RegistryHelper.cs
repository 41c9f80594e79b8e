/*
 * Reads, writes and removes a FactoryMode value under the program's per-user registry path, and
 * removes or adds COM registration keys for a fixed list of interfaces and classes.
 * ClearRegistryEntries walks RegistryItems and sends each item by kind to ClearInterfaceEntries or
 * ClearClassEntries. Those build braced, upper-case GUID paths through GetSubPath and hand them to
 * DeleteFromRegistry; with withAdmin it also clears the type library keys. DeleteFromRegistry
 * records any failure in a static flag, which ClearRegistryEntries resets at the start and reads
 * at the end to form its result. AddRegistryValues writes per-user interface keys through
 * AddToRegistry. Errors are caught per key and logged rather than thrown, except for an unknown
 * item kind.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Helpers
{
    /// <summary>
    /// Static and stateful: the log control and the failure flag persist between calls, so output
    /// reaches a control only after ClearRegistryEntries has supplied one.
    /// </summary>
    internal static class RegistryHelper
    {
        /// <summary>
        /// Type library GUID without braces; AddInterfaceNode writes it braced as each interface's
        /// TypeLib, and ClearRegistryEntries deletes its TypeLib keys when withAdmin is set.
        /// </summary>
        private const string typeLibId = "3A5E429D-67AB-4269-B76F-3AAC4E75DA09";
        /// <summary>
        /// Set only by ClearRegistryEntries and kept afterwards; until then LogMsg drops every
        /// message, including those from the factory-mode methods.
        /// </summary>
        private static ILogControl _logControl = null;

        /// <summary>
        /// Returns -1 when the key or the FactoryMode value is missing, or when reading or
        /// converting fails; for example, a stored string "abc" makes Convert.ToInt32 throw, the
        /// catch logs it and mode stays -1.
        /// </summary>
        public static int GetFactoryMode()
        {
            int mode = -1;
            try
            {
                // The same path is used by all three factory-mode methods, so they read, write and
                // delete one shared value.
                var keyName = Program.Logic.RuntimeInfo.RegistryPath;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName))
                {
                    if (key != null)
                    {
                        var val = key.GetValue("FactoryMode");
                        if (val != null)
                        {
                            mode = Convert.ToInt32(val);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMsg($"Wyjątek odczytu rejestru: {ex.Message}");
            }
            return mode;
        }

        /// <summary>
        /// CreateSubKey opens the key for writing and creates it if absent; an int passed to
        /// SetValue is stored as a DWORD, which GetFactoryMode reads back through Convert.ToInt32.
        /// </summary>
        public static void SetFactoryMode(int mode)
        {
            try
            {
                var keyName = Program.Logic.RuntimeInfo.RegistryPath;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName, true))
                {
                    key.SetValue("FactoryMode", mode);
                }
            }
            catch (Exception ex)
            {
                LogMsg($"Wyjątek modyfikacji rejestru: {ex.Message}");
            }
        }

        /// <summary>
        /// Removes the value so GetFactoryMode returns -1 again. A missing key leaves key null and
        /// a missing value makes DeleteValue throw; in both cases the exception is only logged.
        /// </summary>
        public static void ClearMode()
        {
            try
            {
                var keyName = Program.Logic.RuntimeInfo.RegistryPath;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, true))
                {
                    key.DeleteValue("FactoryMode");
                }
            }
            catch (Exception ex)
            {
                LogMsg($"Wyjątek modyfikacji rejestru: {ex.Message}");
            }
        }

        /// <summary>
        /// Forwards only to the control given to ClearRegistryEntries; the add and delete helpers
        /// send exception details to Log.Dump separately.
        /// </summary>
        private static void LogMsg(string msg)
        {
            if (_logControl != null)
            {
                _logControl.LogMsg(msg);
            }
        }

        /// <summary>
        /// Returns true only when no delete threw; keys that do not exist are skipped and do not
        /// count as failures. The log control passed here is stored for all later LogMsg calls.
        /// </summary>
        public static bool ClearRegistryEntries(bool withAdmin, ILogControl logControl)
        {
            _logControl = logControl;
            // Reset per run, because DeleteFromRegistry only ever sets it to true.
            _someDeleteRecordsFailed = false;
            int index = 1;
            foreach (RegHelperItem regKeyItem in RegistryItems)
            {
                // Progress message, e.g. "3/49" for the third of the 49 listed items.
                LogMsg($"Czyszczenie {index}/{RegistryItems.Count}");
                switch (regKeyItem.HelperEnum)
                {
                    case RegHelperEnum.Interface:
                        ClearInterfaceEntries(regKeyItem.Guid, withAdmin);
                        break;
                    case RegHelperEnum.Class:
                        ClearClassEntries(regKeyItem.Guid, regKeyItem.AssemblyName, regKeyItem.ObjectName, withAdmin);
                        break;
                    // An unhandled kind throws out of the loop, so later items are not cleared,
                    // the type library step is skipped and no result is returned.
                    default:
                        throw new NotImplementedException(regKeyItem.HelperEnum.ToString());
                }
                index++;
            }
            // The type library keys are shared by every item, so they are cleared once after the
            // loop, and only in the admin pass.
            if (withAdmin)
            {
                LogMsg("Czyszczenie informacji o programie...");
                DeleteFromRegistry(Registry.ClassesRoot, GetSubPath($@"TypeLib", typeLibId));
                DeleteFromRegistry(Registry.ClassesRoot, GetSubPath($@"WOW6432Node\TypeLib", typeLibId));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Classes\TypeLib", typeLibId));
            }
            var result = false;
            if (!_someDeleteRecordsFailed)
            {
                LogMsg("Wyczyszczono rejestr");
                result = true;
            }
            else
            {
                LogMsg("Nie wszystkie wpisy zostały wyczyszczone z rejestru");
            }
            return result;
        }

        /// <summary>
        /// Per-user locations, including both WOW6432Node placements, are always tried;
        /// HKEY_CLASSES_ROOT and HKEY_LOCAL_MACHINE only with withAdmin. Each path is checked and
        /// deleted on its own, so one failure does not stop the rest.
        /// </summary>
        private static void ClearInterfaceEntries(string guid, bool withAdmin)
        {
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"SOFTWARE\Classes\Interface", guid));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"SOFTWARE\Classes\WOW6432Node\Interface", guid));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"SOFTWARE\WOW6432Node\Classes\Interface", guid));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"Interface", guid));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"WOW6432Node\Interface", guid));
            if (withAdmin)
            {
                DeleteFromRegistry(Registry.ClassesRoot, GetSubPath($@"Interface", guid));
                DeleteFromRegistry(Registry.ClassesRoot, GetSubPath($@"WOW6432Node\Interface", guid));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\Classes\Interface", guid));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\Classes\WOW6432Node\Interface", guid));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\WOW6432Node\Classes\Interface", guid));
            }
        }

        /// <summary>
        /// Writes per-user keys for Interface items only; Class items match their case and are
        /// passed over, so no CLSID or ProgID keys are written here. Errors are not reported back,
        /// since AddToRegistry only dumps them.
        /// </summary>
        public static void AddRegistryValues()
        {
            foreach (RegHelperItem regKeyItem in RegistryItems)
            {
                switch (regKeyItem.HelperEnum)
                {
                    case RegHelperEnum.Interface:
                        // ObjectName becomes the interface key's default value, e.g.
                        // "IQuavilorEmail" under
                        // SOFTWARE\Classes\Interface\{FDDFE6D9-1B85-4E33-9EA3-F3D756D8AA59}.
                        AddInterfaceEntries(regKeyItem.Guid, regKeyItem.ObjectName);
                        break;
                    case RegHelperEnum.Class:
                        break;
                    default:
                        throw new NotImplementedException(regKeyItem.HelperEnum.ToString());
                }
            }
        }

        /// <summary>
        /// Writes the per-user ProgID key and CLSID key for one class; ClearClassEntries removes
        /// the same two keys among others.
        /// </summary>
        private static void AddClassEntries(string guid, string assemblyName, string assembyVersion,
            string publicToken, string objName, string fullNameWithNamespace, string codeBasePath)
        {
            AddProgIdNode(Registry.CurrentUser, $@"SOFTWARE\Classes",
                guid, assemblyName, objName, fullNameWithNamespace);
            AddClsidNode(Registry.CurrentUser, $@"SOFTWARE\Classes\CLSID",
                guid, assemblyName, assembyVersion, publicToken, objName, fullNameWithNamespace, codeBasePath);
        }

        /// <summary>
        /// ProgID node named "&lt;assembly&gt;.&lt;object&gt;". For example, "DalbeRex.QuavilorEmail"
        /// gets default value "DalbeRex.Email.QuavilorEmail" and a CLSID subkey "{B2659133-...}".
        /// </summary>
        private static void AddProgIdNode(RegistryKey key, string nodeName, string guid, string assemblyName, string objName, string fullNameWithNamespace)
        {
            string subKeyPath = $"{nodeName}\\{assemblyName}.{objName}";
            AddToRegistry(key, GetSubPath(subKeyPath, string.Empty), string.Empty, fullNameWithNamespace);
            // The CLSID value is braced but keeps the case given, unlike GetSubPath, which
            // upper-cases the GUID in key names.
            AddToRegistry(key, GetSubPath($"{subKeyPath}\\CLSID", string.Empty), string.Empty, $"{{{guid}}}");
        }

        /// <summary>
        /// Builds a CLSID entry whose default value is the full class name. InprocServer32 names
        /// mscoree.dll and carries class, assembly, runtime version and code base. A subkey named
        /// after the assembly version repeats those four values, and a ProgId subkey points back to
        /// the ProgID key.
        /// </summary>
        private static void AddClsidNode(RegistryKey key, string nodeName, string guid, string assemblyName, string assembyVersion, string publicToken,
            string objName, string fullNameWithNamespace, string codeBasePath)
        {
            string subKeyPath = GetSubPath(nodeName, guid);
            AddToRegistry(key, subKeyPath, string.Empty, fullNameWithNamespace);
            // A null value creates the key with no value set; the category key below is created
            // the same way.
            AddToRegistry(key, $@"{subKeyPath}\Implemented Categories", string.Empty, null);
            AddToRegistry(key, $@"{subKeyPath}\Implemented Categories\{{62C8FE65-4EBB-45e7-B440-6E39B2CDBF29}}", string.Empty, null);
            var subInpPath = $@"{subKeyPath}\InprocServer32";
            var codeBaseWithPrefix = $"file:///{codeBasePath.Replace("\\", "/")}";
            var assemblyArgEq = $"{assemblyName}, Version={assembyVersion}, Culture=neutral, PublicKeyToken={publicToken}";
            var runtimeVersion = "v4.0.30319";
            // An empty value name writes the key's default value.
            AddToRegistry(key, $@"{subInpPath}", string.Empty, "mscoree.dll");
            AddToRegistry(key, $@"{subInpPath}", "ThreadingModel", "Both");
            AddToRegistry(key, $@"{subInpPath}", "Class", fullNameWithNamespace);
            AddToRegistry(key, $@"{subInpPath}", "Assembly", assemblyArgEq);
            AddToRegistry(key, $@"{subInpPath}", "RuntimeVersion", runtimeVersion);
            AddToRegistry(key, $@"{subInpPath}", "CodeBase", codeBaseWithPrefix);
            var assemblyPath = $@"{subInpPath}\{assembyVersion}";
            AddToRegistry(key, assemblyPath, "Class", fullNameWithNamespace);
            AddToRegistry(key, assemblyPath, "Assembly", assemblyArgEq);
            AddToRegistry(key, assemblyPath, "RuntimeVersion", runtimeVersion);
            AddToRegistry(key, assemblyPath, "CodeBase", codeBaseWithPrefix);
            // Back-link to the ProgID key written by AddProgIdNode, e.g. "DalbeRex.QuavilorEmail".
            AddToRegistry(key, $@"{subKeyPath}\ProgId", string.Empty, $"{assemblyName}.{objName}");
        }

        /// <summary>
        /// Writes only the per-user SOFTWARE\Classes\Interface location, one of the several that
        /// ClearInterfaceEntries removes.
        /// </summary>
        private static void AddInterfaceEntries(string guid, string interfaceName)
        {
            AddInterfaceNode(Registry.CurrentUser, $@"SOFTWARE\Classes\Interface", guid, interfaceName);
        }

        private static void AddInterfaceNode(RegistryKey key, string nodeName, string guid, string interfaceName)
        {
            // For IQuavilorEmail this creates ...\Interface\{FDDFE6D9-1B85-4E33-9EA3-F3D756D8AA59}
            // with default value "IQuavilorEmail", plus ProxyStubClsid32 and TypeLib subkeys, the
            // latter with Version "1.0".
            AddToRegistry(key, GetSubPath(nodeName, guid), string.Empty, interfaceName);
            AddToRegistry(key, $@"{GetSubPath(nodeName, guid)}\ProxyStubClsid32", string.Empty, "{00020420-0000-0000-C000-000000000046}");
            AddToRegistry(key, $@"{GetSubPath(nodeName, guid)}\TypeLib", string.Empty, $@"{{{typeLibId}}}");
            AddToRegistry(key, $@"{GetSubPath(nodeName, guid)}\TypeLib", @"Version", "1.0");
        }

        /// <summary>
        /// CreateSubKey opens or creates the whole path, so intermediate keys appear as needed.
        /// Every value is written as a string, and a null value leaves just the key. Failures go to
        /// Log.Dump only: they neither reach the log control nor set the failure flag.
        /// </summary>
        private static void AddToRegistry(RegistryKey key, string keyName, string valueName, object value)
        {
            string fullKeyNameWithHkey = string.Empty;
            try
            {
                using (var subKey = key.CreateSubKey(keyName))
                {
                    // Assigned only after CreateSubKey succeeds, so a failure there is dumped with
                    // an empty key name.
                    fullKeyNameWithHkey = $"{key.ToString()}\\{keyName}";
                    if (value != null)
                    {
                        subKey.SetValue(valueName, value, RegistryValueKind.String);
                        subKey.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Dump(ex, $"RegUpsert {fullKeyNameWithHkey}");
            }
        }

        /// <summary>
        /// The ProgID key is assemblyName joined to the object name, as built in AddProgIdNode. It
        /// has no guid, so GetSubPath returns that path unchanged.
        /// </summary>
        private static void ClearClassEntries(string guid, string assemblyName, string fullObjectName, bool withAdmin)
        {
            // Per-user CLSID and ProgID keys are tried in three places: plain Classes,
            // Classes\WOW6432Node and WOW6432Node\Classes.
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"Software\Classes\CLSID", guid));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"Software\Classes\{assemblyName}.{fullObjectName}", string.Empty));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"Software\Classes\WOW6432Node\CLSID", guid));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"Software\Classes\WOW6432Node\{assemblyName}.{fullObjectName}", string.Empty));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"Software\WOW6432Node\Classes\CLSID", guid));
            DeleteFromRegistry(Registry.CurrentUser, GetSubPath($@"Software\WOW6432Node\Classes\{assemblyName}.{fullObjectName}", string.Empty));
            if (withAdmin)
            {
                // The admin pass adds HKEY_CLASSES_ROOT, HKEY_LOCAL_MACHINE and one fixed subkey
                // of HKEY_USERS, in both its Software\Classes form and its _Classes form.
                DeleteFromRegistry(Registry.ClassesRoot, GetSubPath($@"CLSID", guid));
                DeleteFromRegistry(Registry.ClassesRoot, GetSubPath($@"WOW6432Node\CLSID", guid));
                DeleteFromRegistry(Registry.ClassesRoot, GetSubPath($@"{assemblyName}.{fullObjectName}", string.Empty));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\Classes\CLSID", guid));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\Classes\WOW6432Node\CLSID", guid));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\Classes\{assemblyName}.{fullObjectName}", string.Empty));
                DeleteFromRegistry(Registry.LocalMachine, GetSubPath($@"SOFTWARE\WOW6432Node\Classes\CLSID", guid));
                DeleteFromRegistry(Registry.Users, GetSubPath($@"S-1-5-21-212677864-2600112048-2717975986-1001\Software\Classes\CLSID", guid));
                DeleteFromRegistry(Registry.Users, GetSubPath($@"S-1-5-21-212677864-2600112048-2717975986-1001\Software\Classes\{assemblyName}.{fullObjectName}", string.Empty));
                DeleteFromRegistry(Registry.Users, GetSubPath($@"S-1-5-21-212677864-2600112048-2717975986-1001_Classes\CLSID", guid));
                DeleteFromRegistry(Registry.Users, GetSubPath($@"S-1-5-21-212677864-2600112048-2717975986-1001_Classes\{assemblyName}.{fullObjectName}", string.Empty));
            }
        }

        /// <summary>
        /// Opens the key first so that a missing key is skipped silently; only an existing key is
        /// deleted together with its whole subtree. Any exception sets the failure flag and is
        /// logged both to the control and to Log.Dump.
        /// </summary>
        private static void DeleteFromRegistry(RegistryKey key, string keyName)
        {
            string fullKeyNameWithHkey = string.Empty;
            try
            {
                using (var subKey = key.OpenSubKey(keyName, true))
                {
                    if (subKey != null)
                    {
                        fullKeyNameWithHkey = $"{key.ToString()}\\{keyName}";
                        // throwOnMissingSubKey is true, but the open above has already shown the
                        // key exists.
                        key.DeleteSubKeyTree(keyName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                _someDeleteRecordsFailed = true;
                LogMsg($"Wyjątek czyszczenia rejestru: {ex.Message}");
                Log.Dump(ex, $"RegCleanup {fullKeyNameWithHkey}");
            }
        }

        /// <summary>
        /// Appends the GUID upper-cased and wrapped in braces; a null or empty GUID returns the
        /// path unchanged. Example: ("CLSID", "b2659133-8d0e-4e16-8270-d8bb28b4196e") gives
        /// "CLSID\{B2659133-8D0E-4E16-8270-D8BB28B4196E}".
        /// </summary>
        private static string GetSubPath(string subKeyPath, string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                return subKeyPath;
            }
            return $@"{subKeyPath}\{{{guid.ToUpper()}}}";
        }

        #region Enum

        /// <summary>
        /// Selects the branch in the switch statements of ClearRegistryEntries and
        /// AddRegistryValues.
        /// </summary>
        private enum RegHelperEnum
        {
            Interface, Class
        }

        #endregion

        #region Class RegHelperItem

        /// <summary>
        /// One COM type to clean or register. Kind, assembly name, object name and GUID are fixed
        /// at construction; the remaining properties have public setters.
        /// </summary>
        private class RegHelperItem
        {
            public RegHelperEnum HelperEnum { get; private set; }
            public string PublicToken { get; set; }
            public string AssemblyName { get; private set; }
            public string AssembyVersion { get; set; }
            public string ObjectName { get; private set; }
            public string FullNameWithNamespace { get; set; }
            public string CodeBasePath { get; set; }
            public string Guid { get; private set; }

            /// <summary>
            /// guid is stored as given, without braces; GetSubPath adds the braces and upper case
            /// when paths are built.
            /// </summary>
            public RegHelperItem(RegHelperEnum regHelperEnum, string assemblyName, string objectName, string guid, string ns)
            {
                HelperEnum = regHelperEnum;
                AssemblyName = assemblyName;
                ObjectName = objectName;
                Guid = guid;
                // Example: ns "DalbeRex.Email" with object "QuavilorEmail" gives
                // "DalbeRex.Email.QuavilorEmail".
                FullNameWithNamespace = $"{ns}.{objectName}";
                // Every item gets the same public key token, assembly version and code-base path,
                // whatever its kind or namespace.
                PublicToken = "6a655c32d8f1613f";
                AssembyVersion = "1.0.0.24";
                CodeBasePath = @"C:\ProgramData\Nortezo Group\Quavilor\Updates\0\DalbeRex64.dll";
            }
        }

        #endregion

        #region RegistryItems

        /// <summary>
        /// List order sets the clearing order and the progress numbers. For Interface items
        /// ObjectName is the interface name. For Class items ClearClassEntries joins AssemblyName
        /// and ObjectName into the ProgID, e.g. "DalbeRex.QuavilorConnection".
        /// </summary>
        private static readonly List<RegHelperItem> RegistryItems = new List<RegHelperItem>
        {
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IConnectionEvents", "42C6B87E-98BA-4D02-AB6B-3E482AD8E982", "DalbeRex.Connection"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorConnection", "18BEE386-BD2C-4192-B77E-987FE5D34985", "DalbeRex.Connection"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorConnection", "A6571237-E6B2-4E6A-B17E-531CF4D93D96", "DalbeRex.Connection"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorKillLocksResult", "EBD925AB-5B32-46E2-B205-24E772DF54AE", "DalbeRex.Connection"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorKillLocksResult", "7C8C330E-332B-48AF-8946-B6C0BD663647", "DalbeRex.Connection"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IEmailEvents", "D0A76A1E-3BE5-4D64-B89D-B70628085F06", "DalbeRex.Email"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorEmail", "FDDFE6D9-1B85-4E33-9EA3-F3D756D8AA59", "DalbeRex.Email"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorEmail", "B2659133-8D0E-4E16-8270-D8BB28B4196E", "DalbeRex.Email"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IFilesEvents", "85D37BD8-B3B5-499D-9775-6B9E48D42291", "DalbeRex.Files"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorFiles", "6F346401-61EE-43ED-B775-E219D9B0D09A", "DalbeRex.Files"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorFilesIoResult", "061BC339-08CC-47A6-9C80-5B1C8ACF0174", "DalbeRex.Files"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorFilesResult", "5FF33680-013F-47BC-9539-695DBBB93452", "DalbeRex.Files"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorFiles", "F67DE59F-14F0-49FC-AD44-04F0791501E3", "DalbeRex.Files"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorFilesIoResult", "673E0EFA-92C4-437D-8B75-9563EB22551E", "DalbeRex.Files"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorFilesResult", "8CF5052E-DFDE-4184-946C-8C4ACAB6C7C6", "DalbeRex.Files"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IInfoEvents", "4792752D-12FC-40BC-92EF-7B7F987B5C87", "DalbeRex.Info"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorInfo", "4C937B68-BD9C-45F0-BE4C-89F48C7F8743", "DalbeRex.Info"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorInfo", "5CF0081F-E289-4BB3-89E6-4ACE515075FA", "DalbeRex.Info"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IMediaPlayerEvents", "06D5BA9F-B2B8-48E6-84C8-301E426C427F", "DalbeRex.MediaPlayer"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorMediaPlayer", "A3311B08-CE7C-4E2A-A2E6-A9858EC1133E", "DalbeRex.MediaPlayer"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorMediaPlayer", "0638DD9E-E6BD-41E6-8CC2-19A44B84BAD6", "DalbeRex.MediaPlayer"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorCallbackPolicy", "2EB94160-76C7-4033-9FD3-7237E5DA67B1", "DalbeRex.Options"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorOptions", "E8AD5FDD-477D-478D-82F5-66CA1BE81A4A", "DalbeRex.Options"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorServiceTimeouts", "1BAD6F45-F0FE-488D-B862-64A0110FC451", "DalbeRex.Options"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorCallbackPolicy", "B869ADC4-E7D1-4D4C-BBB4-163EA6B8B4DD", "DalbeRex.Options"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorOptions", "EC84D784-6EC2-402A-8C13-FE3B8A15E50F", "DalbeRex.Options"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorServiceTimeouts", "61824041-4F22-4736-A5EC-4182C68EB47A", "DalbeRex.Options"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "ISerialPortEvents", "2BC874CA-E97F-4ABF-BCE9-EF0262A9C665", "DalbeRex.SerialPortConnection"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorSerialPort", "45927B18-A884-47F5-8C1C-EA9911129212", "DalbeRex.SerialPortConnection"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorSerialPort", "A7B65EE5-546B-4CB9-B621-74E2D9FEA4A5", "DalbeRex.SerialPortConnection"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "ITcpServerEvents", "DF4F233E-B650-4D2C-8529-66E4F86B80BC", "DalbeRex.TcpServer"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorTcpServer", "A5248CD5-5852-42B1-A628-D5C30B53B0E8", "DalbeRex.TcpServer"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorTcpServer", "7D6B03BC-E290-4B11-BBA2-10009C365D1E", "DalbeRex.TcpServer"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IFtpEvents", "73B4C5BF-368B-46F4-B01F-9D944F4CA26A", "DalbeRex.Ftp"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorFtp", "436F1427-24D6-4C0E-BF87-DB1B9FD708FE", "DalbeRex.Ftp"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorFtp", "330FE7F2-FF1B-4B9A-9E42-99F500CAD05A", "DalbeRex.Ftp"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IRunnerEvents", "3CC3F59A-6B9D-4B35-B1EA-D3C8F937F6BE", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorRunner", "3B160E24-D98B-4B3C-A484-02A462931CE5", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorRunner", "0066D08B-F2F3-454C-83FE-82E33CF36B34", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorProcessParams", "50F9426F-8114-4D88-B310-03F54B3A81A1", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorProcessParams", "B48C0F57-27D8-4B80-9C4F-8B925A4B711A", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorProcessResult", "3526683C-CE93-46B9-A73A-CCB91C6AE406", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorProcessResult", "5907043B-3DFF-483A-ADA7-416116D6DAD5", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorMacroParams", "DD41069A-B15A-434D-BC89-CFD7510886A7", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorMacroParams", "B243A80C-68A9-4E86-A6F3-43C51BD937C2", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorMacroResult", "E871A609-F3CD-4E66-ABC1-E557A3598103", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorMacroResult", "B8DFA091-05DE-470C-A9A9-D8C6D95F4466", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Interface, "DalbeRex", "IQuavilorCancelToken", "F55E9AE8-2817-4CFC-86B0-397A89B75F41", "DalbeRex.Runner"),
            new RegHelperItem(RegHelperEnum.Class, "DalbeRex", "QuavilorCancelToken", "4CAD5A35-D80B-44AC-A02C-53C35C196FA8", "DalbeRex.Runner"),
        };

        #endregion

        /// <summary>
        /// Shared across calls: reset at the start of ClearRegistryEntries, set by any
        /// DeleteFromRegistry exception and read at the end to choose the result.
        /// </summary>
        private static bool _someDeleteRecordsFailed = false;
    }
}
