/*
 * Checks DistroGuard's summaries over an InstalledDistros record and how SetResults merges
 * validation results into it. The constructor calls ToolRuntime.Start because xUnit makes a new
 * instance for each test, so Program.Logic is set before any guard is built. The tests then edit
 * guard.InstalledDistros.Infos directly and read the summaries back.
 */
using System;
using DalbeRex.Tool.Logic;
using DalbeRex.Tool.Model;
using Quavilor.Shared;
using Quavilor.Shared.Apps.LicenseSystem.External;
using Xunit;

namespace DalbeRex.Tests.Tool
{
    public class DistroGuardTests
    {
        public DistroGuardTests()
        {
            ToolRuntime.Start();
        }

        [Fact]
        public void SummariesFollowTheRecordedDistributions()
        {
            var guard = new DistroGuard(new InstalledDistros());
            Assert.Equal("Nie zainstalowane", guard.GetInstallationSummary());
            Assert.Equal("Nie zainstalowane", guard.GetInstalledVersionSimple());
            Assert.False(guard.IsInstallationComplete);

            var time = new DateTime(2026, 12, 1, 10, 30, 0);
            guard.InstalledDistros.Infos.Add(new InstalledDistroInfo(ApplicationEnum.QuavilorComDll, 24, time));
            // Each slot is listed as [n]. The present one shows its version and its install time
            // in dd-MMM-yy HH:mm, formatted here with the same culture, and the missing one shows
            // a fixed marker.
            Assert.Equal("[1] DalbeRex COM: wersja 24, data instalacji: " + time.ToString("dd-MMM-yy HH:mm") + Environment.NewLine +
                "[2] BRAK" + Environment.NewLine, guard.GetInstallationSummary());
            Assert.Equal("Wersja 1.24.0.1", guard.GetInstalledVersionSimple());
            Assert.False(guard.IsInstallationComplete);
        }

        [Fact]
        public void SetResultsUpdatesInPlaceAndAddsNewDistributions()
        {
            var guard = new DistroGuard(new InstalledDistros());
            guard.InstalledDistros.Infos.Add(new InstalledDistroInfo(ApplicationEnum.QuavilorComDll, 24, DateTime.MinValue));
            var result = new ExternalValidationResult();
            result.Requests.Add(new ExternalValidationRequest { Enum = 0, Version = 25 });
            result.Requests.Add(new ExternalValidationRequest { Enum = 1, Version = 37 });
            // Enum 0 matches the existing COM entry and updates it at index 0 with version 25 and
            // a new modify time, while Enum 1 has no entry and is appended as the add-in.
            guard.SetResults(result);

            Assert.Equal(2, guard.InstalledDistros.Infos.Count);
            Assert.Equal(25, guard.InstalledDistros.Infos[0].Version);
            Assert.NotEqual(DateTime.MinValue, guard.InstalledDistros.Infos[0].ModifyTime);
            Assert.Equal(ApplicationEnum.QuavilorExcelAddIn, guard.InstalledDistros.Infos[1].ApplicationEnum);
            Assert.True(guard.IsInstallationComplete);
            Assert.Equal("Wersja 1.25.37.1", guard.GetInstalledVersionSimple());
        }
    }
}
