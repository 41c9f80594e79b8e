/*
 * Builds real WinForms windows from the tool's stored setup and checks what they show at start,
 * and checks that a corrupt settings file ends the read with an error. SetupHelper keeps its setup
 * in a static cache, so each test restores what it changed and writes the setup back in finally,
 * leaving a valid file for the next test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Model;
using DalbeRex.Tool.Views;
using DalbeRex.Tool.Views.DatabaseManager;
using Quavilor.Shared;
using Xunit;

namespace DalbeRex.Tests.Tool
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            ToolRuntime.Start();
        }

        [Fact]
        public async Task StartShowsTheRecordedInstallation()
        {
            // Edits the shared cached setup, writes it and reads it back, so the form is built
            // from what was stored: COM 24 and add-in 37 give 1.24.37.1.
            var infos = SetupHelper.Setup.InstalledDistros.Infos;
            infos.Clear();
            infos.Add(new InstalledDistroInfo(ApplicationEnum.QuavilorComDll, 24, DateTime.Now));
            infos.Add(new InstalledDistroInfo(ApplicationEnum.QuavilorExcelAddIn, 37, DateTime.Now));
            Assert.True(await SetupHelper.WriteSetupAsync());
            try
            {
                Assert.True(await SetupHelper.ReadSetupAsync());
                using (var form = new MainForm())
                {
                    Assert.Equal("Wersja 1.24.37.1", form.Controls.Find("labelVersion", true)[0].Text);
                    Assert.Equal("Przeinstaluj", form.Controls.Find("buttonInstall", true)[0].Text);
                    var tabs = (TabControl)form.Controls.Find("tabControlMain", true)[0];
                    Assert.Equal("tabPageMainMenu", tabs.SelectedTab.Name);
                }
            }
            finally
            {
                SetupHelper.Setup.InstalledDistros.Infos.Clear();
                await SetupHelper.WriteSetupAsync();
            }
        }

        [Fact]
        public async Task UnreadableSettingsEndInAnErrorInsteadOfAHang()
        {
            // The static _dto field caches the setup; clearing it forces the Setup getter to read
            // the file again.
            var cache = typeof(SetupHelper).GetField("_dto", BindingFlags.NonPublic | BindingFlags.Static);
            var setup = cache.GetValue(null);
            // 2.opt is the tool's settings file named by its number, cut off mid-object here so it
            // cannot be parsed.
            File.WriteAllText(Path.Combine(PathProvider.RootPath, "2.opt"), "{ \"InstalledDistros\": ");
            cache.SetValue(null, null);
            try
            {
                var read = Task.Run(() => SetupHelper.Setup);
                // Wait with a timeout throws AggregateException when the task faults but returns
                // false on a hang, so a read that never ends fails the assertion after 10 s
                // instead of blocking.
                Assert.Throws<AggregateException>(() => read.Wait(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                // Putting the old object back and writing it overwrites the broken file.
                cache.SetValue(null, setup);
                await SetupHelper.WriteSetupAsync();
            }
        }

        [Fact]
        public void DatabaseManagerShowsTheBrowseButtonImage()
        {
            using (var form = new UFDatabaseManager())
            {
                // The designer must load the image for the browse button.
                Assert.NotNull(((Button)form.Controls.Find("buttonBrowseDbScript", true)[0]).Image);
            }
        }
    }
}
