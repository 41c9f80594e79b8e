using Microsoft.Win32;

namespace Quavilor.Shared.Apps.Win.Tools.TrustCenter
{
    public static class TrustCenterHelper
    {
        /// <summary>
        /// Excel's security key for the version of the given application, for example "16.0".
        /// </summary>
        internal static string GetSecurityKeyPath(dynamic app)
        {
            string version = app.Version;
            return $@"Software\Microsoft\Office\{version}\Excel\Security";
        }

        /// <summary>
        /// Writes the values that are not null as DWORDs where Excel reads them.
        /// </summary>
        public static bool TrySetMacrosTrustSettings(VbaMacrosTrustSettings settings, dynamic app)
        {
            string keyPath = GetSecurityKeyPath(app);
            using (var key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                if (settings.MacroWarnings.HasValue)
                {
                    key.SetValue("VBAWarnings", (int)settings.MacroWarnings.Value, RegistryValueKind.DWord);
                }
                if (settings.AccessVbom.HasValue)
                {
                    key.SetValue("AccessVBOM", settings.AccessVbom.Value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
            return true;
        }
    }
}
