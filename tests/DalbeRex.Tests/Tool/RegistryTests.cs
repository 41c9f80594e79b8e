/*
 * Checks RegistryHelper against the current user's hive. A COM interface entry written by
 * registration must be removed by a reset, and the factory mode value must read back per mode and
 * disappear when cleared. ToolRuntime.Start runs first because the mode lives under
 * Program.Logic.RuntimeInfo.RegistryPath.
 */
using DalbeRex.Tool;
using DalbeRex.Tool.Helpers;
using Microsoft.Win32;
using Xunit;

namespace DalbeRex.Tests.Tool
{
    public class RegistryTests
    {
        private const string InterfaceKey = @"SOFTWARE\Classes\Interface\{42C6B87E-98BA-4D02-AB6B-3E482AD8E982}";

        public RegistryTests()
        {
            ToolRuntime.Start();
        }

        [Fact]
        public void ResetRemovesTheEntriesRegistrationWrote()
        {
            RegistryHelper.AddRegistryValues();
            using (var key = Registry.CurrentUser.OpenSubKey(InterfaceKey + @"\TypeLib"))
            {
                // string.Empty reads the key's default value.
                Assert.Equal("{3A5E429D-67AB-4269-B76F-3AAC4E75DA09}", key.GetValue(string.Empty));
            }
            var controls = new TestControls();
            // The call must return true, remove the whole interface key, and log a counter line
            // first and a done message last.
            Assert.True(RegistryHelper.ClearRegistryEntries(false, controls));
            Assert.Null(Registry.CurrentUser.OpenSubKey(InterfaceKey));
            Assert.Equal("Czyszczenie 1/49", controls.Lines[0]);
            Assert.Equal("Wyczyszczono rejestr", controls.Lines[controls.Lines.Count - 1]);
        }

        [Fact]
        public void FactoryModeIsReadBackAndClearedToMinusOne()
        {
            RegistryHelper.SetFactoryMode(FactoryMode.User);
            Assert.Equal(1, RegistryHelper.GetFactoryMode());
            RegistryHelper.SetFactoryMode(FactoryMode.GPO);
            Assert.Equal(0, RegistryHelper.GetFactoryMode());
            RegistryHelper.ClearMode();
            // ClearMode deletes the value rather than writing one, and reading a missing mode
            // gives -1.
            Assert.Equal(-1, RegistryHelper.GetFactoryMode());
            using (var key = Registry.CurrentUser.OpenSubKey(Program.Logic.RuntimeInfo.RegistryPath))
            {
                Assert.Null(key.GetValue("FactoryMode"));
            }
        }
    }
}
