/*
 * Splits a ';'-separated text into trimmed paths and writes each one as an Excel trusted location
 * under the current user's Security key for the given Excel's version. Keys are named Quavilor0,
 * Quavilor1 and so on by array position, so a later, shorter list overwrites the first keys and
 * leaves the higher-numbered ones from before in place.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace Quavilor.Shared.Apps.Win.Tools.TrustCenter
{
    public static class TrustedLocationsHelper
    {
        /// <summary>
        /// Paths separated by ';', for example "C:\a; C:\b" gives "C:\a" and "C:\b".
        /// </summary>
        public static string[] GetTrustedLocationsFromStr(string trustedLocationStr)
        {
            // Null gives an empty array; in "a; ;b" the " " part survives RemoveEmptyEntries but
            // is dropped once trimmed, which gives "a" and "b".
            return (trustedLocationStr ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Trim())
                .Where(l => l.Length > 0)
                .ToArray();
        }

        /// <summary>
        /// One key per path under Excel's Trusted Locations; returns how many were written.
        /// </summary>
        public static int SetExcelTrustedLocation(dynamic app, string[] locations, bool createDirectories)
        {
            string keyPath = TrustCenterHelper.GetSecurityKeyPath(app) + @"\Trusted Locations";
            int upserted = 0;
            for (int i = 0; i < locations.Length; i++)
            {
                if (createDirectories && !Directory.Exists(locations[i]))
                {
                    Directory.CreateDirectory(locations[i]);
                }
                using (var key = Registry.CurrentUser.CreateSubKey($@"{keyPath}\Quavilor{i}"))
                {
                    key.SetValue("Path", locations[i], RegistryValueKind.String);
                    key.SetValue("AllowSubfolders", 1, RegistryValueKind.DWord);
                }
                upserted++;
            }
            return upserted;
        }
    }
}
