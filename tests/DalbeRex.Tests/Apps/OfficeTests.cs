/*
 * Drives the Office helpers against the current user's registry, with a small ExcelApplication
 * object in place of Excel whose Version decides the Office key written under. Each test that
 * writes deletes the keys it checks first and again in finally, so the values it reads come from
 * that test alone. The trust-setting tests cover two paths: explicit VbaMacrosTrustSettings, and
 * settings that MainLogic builds from a tool configuration swapped in for the test.
 */
using System.IO;
using Microsoft.Win32;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Views;
using Quavilor.Shared.Apps.Configuration;
using Quavilor.Shared.Apps.Win.Tools;
using Quavilor.Shared.Apps.Win.Tools.TrustCenter;
using Xunit;

namespace DalbeRex.Tests.Apps
{
    public class OfficeTests
    {
        /// <summary>
        /// Stands for Excel's application object, of which the helpers read Version.
        /// </summary>
        public class ExcelApplication
        {
            public string Version { get; set; } = "99.0";
        }

        /// <summary>
        /// Agrees with the default ExcelApplication.Version of 99.0, a number no Office release
        /// uses, so the tests stay clear of an installed Excel's own settings.
        /// </summary>
        private const string SecurityKeyPath = @"Software\Microsoft\Office\99.0\Excel\Security";

        [Fact]
        public void InstalledAddInsAreReadFromTheUserUninstallKey()
        {
            var keyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\DalbeRexTest";
            // A made-up uninstall entry under HKCU whose DisplayName the helper should list;
            // finally removes it whether or not the assert passes.
            using (var key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                key.SetValue("DisplayName", "DalbeRex");
            }
            try
            {
                Assert.Contains("DalbeRex", InstalledPrograms.GetInstalledExcelAddins());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath);
            }
        }

        [Fact]
        public void OnlyNonNullTrustValuesAreWritten()
        {
            // Passing false lets the delete go through when the key is absent, as on a first run.
            Registry.CurrentUser.DeleteSubKeyTree(SecurityKeyPath, false);
            try
            {
                Assert.True(TrustCenterHelper.TrySetMacrosTrustSettings(new VbaMacrosTrustSettings { MacroWarnings = VbaMacroWarnings.Vh }, new ExcelApplication()));
                using (var key = Registry.CurrentUser.OpenSubKey(SecurityKeyPath))
                {
                    // MacroWarnings = Vh is stored as 3, and AccessVbom was left null, so no
                    // AccessVBOM value is written.
                    Assert.Equal(3, key.GetValue("VBAWarnings"));
                    Assert.Null(key.GetValue("AccessVBOM"));
                }
                // Only AccessVbom is set this time, yet VBAWarnings still reads 3 from the first
                // call: null settings leave existing values in place rather than clearing them.
                Assert.True(TrustCenterHelper.TrySetMacrosTrustSettings(new VbaMacrosTrustSettings { AccessVbom = true }, new ExcelApplication()));
                using (var key = Registry.CurrentUser.OpenSubKey(SecurityKeyPath))
                {
                    Assert.Equal(3, key.GetValue("VBAWarnings"));
                    Assert.Equal(1, key.GetValue("AccessVBOM"));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(SecurityKeyPath, false);
            }
        }

        [Theory]
        [InlineData(VbomOptionEnum.Enable, MacroWarningOptionEnum.BlockAll, 1, 4)]
        [InlineData(VbomOptionEnum.Disable, MacroWarningOptionEnum.NoWarnings, 0, 1)]
        public void ConfiguredTrustOptionsAreWrittenAsConfigured(VbomOptionEnum vbom, MacroWarningOptionEnum macroWarnings, int accessVbom, int vbaWarnings)
        {
            ToolRuntime.Start();
            // Configuration is a static property, read and replaced through reflection; the saved
            // value goes back in finally so later tests see the real configuration.
            var configuration = typeof(ConfigurationHelper).GetProperty("Configuration");
            var saved = configuration.GetValue(null);
            configuration.SetValue(null, new DtoConfigTool { VbomOption = vbom, MacroWarningOption = macroWarnings });
            Registry.CurrentUser.DeleteSubKeyTree(SecurityKeyPath, false);
            try
            {
                // First row: Enable and BlockAll become AccessVBOM 1 and VBAWarnings 4; second
                // row: Disable and NoWarnings become 0 and 1.
                Assert.True(TrustCenterHelper.TrySetMacrosTrustSettings(new MainLogic().GetVbaMacrosTrustSettings(), new ExcelApplication()));
                using (var key = Registry.CurrentUser.OpenSubKey(SecurityKeyPath))
                {
                    Assert.Equal(accessVbom, key.GetValue("AccessVBOM"));
                    Assert.Equal(vbaWarnings, key.GetValue("VBAWarnings"));
                }
            }
            finally
            {
                configuration.SetValue(null, saved);
                Registry.CurrentUser.DeleteSubKeyTree(SecurityKeyPath, false);
            }
        }

        [Fact]
        public void TrustedLocationsAreSplitAndWrittenWithTheirFolders()
        {
            var folder = Path.Combine(Path.GetTempPath(), "DalbeRexTrusted");
            // Removed first so that the later Directory.Exists check proves the helper created the
            // folder.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder);
            }
            // The input is split on semicolons, each part is trimmed and the empty parts are
            // dropped, leaving exactly two locations in their given order.
            var locations = TrustedLocationsHelper.GetTrustedLocationsFromStr(" /opt/szablony ;;" + folder + ";");
            Assert.Equal(new[] { "/opt/szablony", folder }, locations);
            try
            {
                // One folder is given and 1 is expected back; the folder must then exist and
                // appear under the subkey Quavilor0 with AllowSubfolders 1.
                Assert.Equal(1, TrustedLocationsHelper.SetExcelTrustedLocation(new ExcelApplication(), new[] { folder }, true));
                Assert.True(Directory.Exists(folder));
                using (var key = Registry.CurrentUser.OpenSubKey(SecurityKeyPath + @"\Trusted Locations\Quavilor0"))
                {
                    Assert.Equal(folder, key.GetValue("Path"));
                    Assert.Equal(1, key.GetValue("AllowSubfolders"));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(SecurityKeyPath, false);
                Directory.Delete(folder);
            }
        }
    }
}
