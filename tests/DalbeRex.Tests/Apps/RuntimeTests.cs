/*
 * Checks the shared Program.Logic object after ToolRuntime.Start: its identity as the running
 * program, the options store, start-up parameter parsing, the quiet-validation indicator, the
 * configuration file and licence automation data. The file-backed parts are tested the same way:
 * delete the file and expect the empty result, then write, read back and delete the file again so
 * other tests find it absent.
 */
using System.IO;
using System.Threading.Tasks;
using DalbeRex.Tool;
using Quavilor.Shared;
using Quavilor.Shared.Apps;
using Quavilor.Shared.Apps.LicenseSystem.Logic;
using Quavilor.Shared.Apps.Tools;
using Xunit;

namespace DalbeRex.Tests.Apps
{
    public class RuntimeTests
    {
        /// <summary>
        /// Runs before each test, since xUnit creates a new instance per test.
        /// </summary>
        public RuntimeTests()
        {
            ToolRuntime.Start();
        }

        [Fact]
        public void InitKnowsTheRunningProgram()
        {
            Assert.Equal(ApplicationEnum.QuavilorTool, Program.Logic.Application);
            Assert.Equal(@"SOFTWARE\Nortezo Group\Quavilor\DalbeRex Tool", Program.Logic.RuntimeInfo.RegistryPath);
            Assert.Equal(1, Program.Logic.RuntimeInfo.Version);
        }

        [Fact]
        public async Task SavedOptionsRoundTripAndEmptyWhenNone()
        {
            var options = Program.Logic.OptionsManager;
            // The options for AccMgmt_Win are kept in this file under the root path; deleting it
            // first makes the empty case certain.
            var path = Path.Combine(PathProvider.RootPath, "5.opt");
            File.Delete(path);
            // With no file the result is an empty string, not null.
            Assert.Equal(string.Empty, await options.GetOptionsAsync(ApplicationEnum.AccMgmt_Win));
            Assert.True(await options.SetOptionsAsync(ApplicationEnum.AccMgmt_Win, "{\"a\":1}"));
            Assert.Equal("{\"a\":1}", await options.GetOptionsAsync(ApplicationEnum.AccMgmt_Win));
            File.Delete(path);
        }

        [Fact]
        public void InstallParameterIsParsed()
        {
            // Only the first '=' separates key from value, so Install is the key and the later '='
            // in App=1.exe stays part of the path.
            var param = Program.Logic.DistroStartup.StringToParam("Install=/opt/app/App=1.exe");
            Assert.Equal(DistroStartupParam.Install, param.Key);
            Assert.Equal("/opt/app/App=1.exe", param.Value);
            string parameter;
            Assert.False(Program.Logic.DistroStartup.ReadToolParameters(out parameter));
        }

        [Fact]
        public void QuietValidationCreatesAndRemovesTheIndicatorFile()
        {
            var runtime = Program.Logic.RuntimeInfo;
            // Setting true creates the indicator file and setting false removes it, and the
            // property reads back each state.
            runtime.IsQuietValidation = true;
            Assert.True(File.Exists(PathProvider.IndicatiorQuietValidation));
            Assert.True(runtime.IsQuietValidation);
            runtime.IsQuietValidation = false;
            Assert.False(File.Exists(PathProvider.IndicatiorQuietValidation));
            Assert.False(runtime.IsQuietValidation);
        }

        [Fact]
        public void ConfigurationIsReadAndNullWhenAbsent()
        {
            var runtime = Program.Logic.RuntimeInfo;
            File.Delete(RuntimeInfo.ConfigurationPath);
            // With no configuration file the result is null, not an empty object.
            Assert.Null(runtime.GetConfiguration());
            // MacroWarningOption is given as the string Low and VbomOption is left out, so the
            // test also checks that enum names are read from strings and that the missing option
            // comes back as DoNothing.
            File.WriteAllText(RuntimeInfo.ConfigurationPath, "{\"ConfigTool\":{\"ForceAdminMode\":true,\"MacroWarningOption\":\"Low\",\"TrustedLocations\":{\"SetTrustedLocations\":true,\"TrustedLocationStr\":\"/tmp/a\"}}}");
            try
            {
                var tool = runtime.GetConfiguration().ConfigTool;
                Assert.True(tool.ForceAdminMode);
                Assert.Equal(Quavilor.Shared.Apps.Configuration.MacroWarningOptionEnum.Low, tool.MacroWarningOption);
                Assert.Equal(Quavilor.Shared.Apps.Configuration.VbomOptionEnum.DoNothing, tool.VbomOption);
                Assert.Equal("/tmp/a", tool.TrustedLocations.TrustedLocationStr);
            }
            finally
            {
                File.Delete(RuntimeInfo.ConfigurationPath);
            }
        }

        [Fact]
        public void AutomationDataIsWrittenAndReadBack()
        {
            File.Delete(LicenseAutomationHelper.AutomationDataPath);
            // No automation file yields null.
            Assert.Null(LicenseAutomationHelper.ReadAutomationData());
            LicenseAutomationHelper.SetAutomationData(new LicenseAutomationData { Param = "auto", RestartPath = "/opt/app.exe" });
            try
            {
                var data = LicenseAutomationHelper.ReadAutomationData();
                Assert.Equal("auto", data.Param);
                Assert.Equal("/opt/app.exe", data.RestartPath);
            }
            finally
            {
                File.Delete(LicenseAutomationHelper.AutomationDataPath);
            }
        }
    }
}
