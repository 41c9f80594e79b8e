/*
 * Collects the DisplayName of each subkey of the current user's Uninstall key and skips subkeys
 * with no nonempty string name. Duplicates are kept, and the list is empty when the key is absent.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace Quavilor.Shared.Apps.Win.Tools
{
    public static class InstalledPrograms
    {
        /// <summary>
        /// Display names of the programs installed for the current user, where a ClickOnce Excel
        /// add-in registers.
        /// </summary>
        public static List<string> GetInstalledExcelAddins()
        {
            var names = new List<string>();
            // Only HKCU is read, so programs installed for all users do not appear.
            using (var uninstall = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall"))
            {
                if (uninstall == null)
                {
                    return names;
                }
                foreach (var subKeyName in uninstall.GetSubKeyNames())
                {
                    using (var program = uninstall.OpenSubKey(subKeyName))
                    {
                        // program is null for a subkey removed after listing; the as-cast drops
                        // non-string values.
                        var displayName = program?.GetValue("DisplayName") as string;
                        if (!string.IsNullOrEmpty(displayName))
                        {
                            names.Add(displayName);
                        }
                    }
                }
            }
            return names;
        }
    }
}
