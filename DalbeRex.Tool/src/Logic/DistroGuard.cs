/*
 * Keeps the list of installed distributions and answers questions about it: whether both required
 * applications are present, which versions were recorded, and how to show them. SetResults writes
 * into the same list the guard was given, so the list's owner sees the added entries and new
 * versions. The two required entries are looked up by application on every call rather than
 * cached.
 */
using System;
using System.Linq;
using Quavilor.Shared;
using Quavilor.Shared.Apps.LicenseSystem.External;
using DalbeRex.Tool.Model;

namespace DalbeRex.Tool.Logic
{
    class DistroGuard
    {
        public InstalledDistros InstalledDistros { get; private set; }

        public DistroGuard(InstalledDistros installedDistros)
        {
            InstalledDistros = installedDistros;
        }

        /// <summary>
        /// SingleOrDefault gives null for a missing application and throws
        /// InvalidOperationException if the list holds two entries for the same application.
        /// </summary>
        private void QueryRequieredDistros(out InstalledDistroInfo quavilorCom, out InstalledDistroInfo quavilorXlAddIn)
        {
            var dists = InstalledDistros.Infos;
            quavilorCom = dists.SingleOrDefault(i => i.ApplicationEnum == ApplicationEnum.QuavilorComDll);
            quavilorXlAddIn = dists.SingleOrDefault(i => i.ApplicationEnum == ApplicationEnum.QuavilorExcelAddIn);
        }

        /// <summary>
        /// Matches each request to an entry by its raw Enum byte and adds an entry when none
        /// matches. It then stamps the entry with the request's version and the current local time.
        /// </summary>
        public void SetResults(ExternalValidationResult results)
        {
            foreach (var request in results.Requests)
            {
                var installedDistroInfo = InstalledDistros.Infos.SingleOrDefault(i => i.Enum == request.Enum);
                if (installedDistroInfo == null)
                {
                    installedDistroInfo = new InstalledDistroInfo();
                    installedDistroInfo.Enum = request.Enum;
                    InstalledDistros.Infos.Add(installedDistroInfo);
                }

                installedDistroInfo.Version = request.Version; 
                installedDistroInfo.ModifyTime = DateTime.Now;
            }
        }

        /// <summary>
        /// True when entries for both the COM DLL and the Excel add-in exist; their versions are
        /// not checked.
        /// </summary>
        public bool IsInstallationComplete
        {
            get
            {
                InstalledDistroInfo quavilorCom, quavilorXlAddIn;
                QueryRequieredDistros(out quavilorCom, out quavilorXlAddIn);
                return quavilorCom != null && quavilorXlAddIn != null;
            }
        }

        private string GetInstalledText(InstalledDistroInfo info)
        {
            return EnumHelper.GetApplicationName(info.ApplicationEnum) + ": wersja " + info.Version + ", data instalacji: " + info.ModifyTime.ToString("dd-MMM-yy HH:mm") + Environment.NewLine;
        }

        /// <summary>
        /// An empty list gives the not-installed text. Otherwise the result is always two lines:
        /// [1] for the COM DLL and [2] for the add-in, each showing either its version and install
        /// time or BRAK.
        /// </summary>
        public string GetInstallationSummary()
        {
            string rv = "Nie zainstalowane";
            if (InstalledDistros.Infos.Count == 0)
            {
                return rv;
            }

            InstalledDistroInfo quavilorCom, quavilorXlAddIn;
            QueryRequieredDistros(out quavilorCom, out quavilorXlAddIn);

            if (quavilorCom != null)
            {
                rv = "[1] " + GetInstalledText(quavilorCom);
            }
            else
            {
                rv = "[1] " + "BRAK" + Environment.NewLine;
            }

            if (quavilorXlAddIn != null)
            {
                rv += "[2] " + GetInstalledText(quavilorXlAddIn);
            }
            else
            {
                rv += "[2] " + "BRAK" + Environment.NewLine;
            }

            return rv;
        }

        public string GetInstalledVersionSimple()
        {
            if (InstalledDistros.Infos.Count == 0)
            {
                return "Nie zainstalowane";
            }

            InstalledDistroInfo quavilorCom, quavilorXlAddIn;
            QueryRequieredDistros(out quavilorCom, out quavilorXlAddIn);
            int v1 = quavilorCom != null ? quavilorCom.Version : 0;
            int v2 = quavilorXlAddIn != null ? quavilorXlAddIn.Version : 0;
            int v0 = Program.Logic.RuntimeInfo.Version;

            string version = "Wersja " + "1." + v1 + "." + v2 + "." + v0;
            return version;
        }
    }
}
