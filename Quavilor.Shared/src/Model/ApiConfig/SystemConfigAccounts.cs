/*
 * Holds account and session limits plus per-app configs and validates them as a whole. IsValid
 * checks the limits in a fixed order, then each AppCfg through IsValidAppCfg, and returns at the
 * first failure with a message in msg. Validation also changes data: each AppCfg that passes has
 * its NotAfter moved to 23:59:59 of the same day, so calling IsValid alters AppConfigs even when a
 * later entry fails. At least one app must have MaxClients above zero.
 */
using System;
using System.Collections.Generic;

namespace Quavilor.Shared.Model.ApiConfig
{
    public class SystemConfigAccounts
    {
        public bool Captcha { get; set; }

        /// <summary>
        /// These defaults pass the product check in IsValid: 15 active sessions is at most 10 * 3 =
        /// 30.
        /// </summary>
        public int MaxAccounts { get; set; } = 10;
        public int MaxSessions { get; set; } = 3;
        public int MaxActiveSessions { get; set; } = 15;
        public bool IsWhitelistMode { get; set; }

        public List<AppCfg> AppConfigs { get; set; }

        public bool IsValid(out string msg)
        {
            if (MaxAccounts <= 0)
            {
                msg = "Ilość kont musi być większa niż 0";
                return false;
            }
            if (MaxSessions <= 0)
            {
                msg = "Ilość sesji per konto musi być większa niż 0";
                return false;
            }
            if (MaxActiveSessions <= 0)
            {
                msg = "Maksymalna ilość aktywnych sesji musi być większa niż 0";
                return false;
            }
            // With 10 accounts and 3 sessions per account the cap is 30, so a MaxActiveSessions of
            // 31 fails.
            if (MaxActiveSessions > MaxAccounts * MaxSessions)
            {
                msg = $"Maksymalna ilość aktywnych sesji nie może być większa niż ilość kont * ilość sesji per konto ({MaxAccounts} * {MaxSessions})";
                return false;
            }

            if (AppConfigs == null)
            {
                msg = "Nie przydzielono uprawnień do żadnej z aplikacji";
                return false;
            }

            int numOfEmptyApps = 0;
            foreach (var appCfg in AppConfigs)
            {
                if (!IsValidAppCfg(appCfg, out msg))
                {
                    return false;
                }

                if (appCfg.IsEmpty())
                {
                    numOfEmptyApps++;
                }
            }

            // Also true for an empty list, since 0 equals a Count of 0, so an empty AppConfigs
            // fails the same way as a null one.
            if (numOfEmptyApps == AppConfigs.Count)
            {
                msg = "Nie przydzielono uprawnień do żadnej z aplikacji";
                return false;
            }

            msg = string.Empty;
            return true;
        }

        public static DateTime SanitizeNotAfter(DateTime notAfter)
        {
            // Keeps only the date part and sets the time to 23:59:59, so any time on a day moves
            // to the last second of that day; the result's Kind is Unspecified.
            return new DateTime(notAfter.Year, notAfter.Month, notAfter.Day, 23, 59, 59);
        }

        private bool IsValidAppCfg(AppCfg appCfg, out string msg)
        {
            // appText is null when appCfg is null, so the message that follows shows no app name.
            var appText = appCfg?.AppText();
            if (appCfg == null)
            {
                msg = $"Konfiguracja uprawnień aplikacji {appText} jest pusta";
                return false;
            }

            // Compared with MaxAccounts, not MaxActiveSessions, e.g. 11 clients fail when
            // MaxAccounts is 10.
            if (appCfg.MaxClients > MaxAccounts)
            {
                msg = $"Ilość uprawnień do aplikacji {appText} ({appCfg.MaxClients}) nie może być większa niż maksymalna liczba kont ({MaxAccounts})";
                return false;
            }
            if (appCfg.MaxClients > 0 && appCfg.NotAfter == DateTime.MinValue)
            {
                msg = $"Wprowadź maksymalny czas logowania do aplikacji {appText} (po tej dacie konto nie możne się logować)";
                return false;
            }

            // Runs even when MaxClients is 0, so an unset NotAfter becomes the first day of year 1
            // at 23:59:59.
            appCfg.NotAfter = SanitizeNotAfter(appCfg.NotAfter);
            msg = string.Empty;
            return true;
        }
    }
}
