/*
 * Pins the shared EnumHelper mappings between application enums and their display names, groupings
 * and API types. Also pins the per-application file paths from PathProvider and the console logo
 * printer. Each test calls the static helpers directly and compares the results with fixed values,
 * so renaming or renumbering an enum shows up here.
 */
using System;
using System.IO;
using Quavilor.Shared;
using Xunit;

namespace DalbeRex.Tests.Shared
{
    public class EnumAndPathTests
    {
        [Fact]
        public void NamesAndGroupings()
        {
            Assert.Equal("DalbeRex Tool", EnumHelper.GetApplicationName(ApplicationEnum.QuavilorTool));
            Assert.Equal("DalbeRex", EnumHelper.GetApplicationNameInProgramsAndFunctions(ApplicationEnum.QuavilorExcelAddIn));
            // QuavilorTool has no Programs and Features name, and the helper throws for it instead
            // of returning a default.
            Assert.Throws<NotImplementedException>(() => EnumHelper.GetApplicationNameInProgramsAndFunctions(ApplicationEnum.QuavilorTool));
            // The byte overload takes raw ids: 0, which the path test below shows is
            // QuavilorComDll's number, is version controlled, while an id with no mapping throws.
            Assert.True(EnumHelper.IsVersionControlled((byte)0));
            Assert.False(EnumHelper.IsVersionControlled(ApplicationEnum.QuavilorTool));
            Assert.Throws<NotImplementedException>(() => EnumHelper.IsVersionControlled((byte)99));
            Assert.True(EnumHelper.IsHybridApp(ApplicationEnum.AccMgmt_Web));
            // Child enums collapse onto their license parent, and an enum without a parent maps to
            // itself.
            Assert.Equal(ApplicationEnum.AccMgmt_Win, EnumHelper.MatchLicenseChildEnum(ApplicationEnum.AccMgmt_Droid));
            Assert.Equal(ApplicationEnum.AdminApp, EnumHelper.MatchLicenseChildEnum(ApplicationEnum.AdminApp));
            Assert.Equal(ApiTypeEnum.NortezoAccounts, EnumHelper.MatchApiTypeEnum(ApplicationEnum.AccMgmt_Win));
            Assert.Null(EnumHelper.MatchHybridApp(ApplicationEnum.QuavilorTool));
        }

        [Fact]
        public void AppTextOfUndefinedIdIsUnknown()
        {
            Assert.Equal("Plan produkcji", EnumHelper.GetAppText(3));
            // Ids outside the known set fall back to a fixed text instead of throwing.
            Assert.Equal("nieznana", EnumHelper.GetAppText(99));
        }

        [Fact]
        public void PerAppFilesAreNamedByNumber()
        {
            // File names are the enum's number plus an extension: QuavilorTool is 2, giving 2.lic
            // under RootPath, and the install path has no extension.
            Assert.Equal(Path.Combine(PathProvider.RootPath, "2.lic"), PathProvider.GetActTokenPath(ApplicationEnum.QuavilorTool));
            Assert.Equal(Path.Combine(PathProvider.UpdatesPath, "1.zip"), PathProvider.GetDistroDownloadZipPath(ApplicationEnum.QuavilorExcelAddIn));
            Assert.Equal(Path.Combine(PathProvider.UpdatesPath, "0"), PathProvider.GetDistroInstallPath(ApplicationEnum.QuavilorComDll));
            Assert.Equal(Path.Combine(PathProvider.PreinstallPath, "0.zip"), PathProvider.GetDistroPreinstallZipPath(ApplicationEnum.QuavilorComDll));
            Assert.Equal(Path.Combine(PathProvider.LogPath, "2.txt"), PathProvider.GetRuntimeLogPath(ApplicationEnum.QuavilorTool));
        }

        [Fact]
        public void LogoIsPrintedToTheConsole()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Console output goes to a StringWriter and is restored in finally, so later tests
            // keep writing to the real console even if printing throws.
            Console.SetOut(output);
            try
            {
                NortezoLogo.PrintLogoSmall_ToConsole();
            }
            finally
            {
                Console.SetOut(console);
            }
            // The logo lines joined with the platform newline must open the output, with the
            // footer text somewhere after them.
            Assert.StartsWith(string.Join(Environment.NewLine, NortezoLogo.LogoSmall), output.ToString());
            Assert.Contains("Nortezo Group Sp. z o.o.", output.ToString());
        }
    }
}
