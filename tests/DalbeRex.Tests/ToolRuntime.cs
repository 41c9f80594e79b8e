/*
 * Initialises the tool's static Program.Logic once per test process, the way the program's entry
 * point does, from the ClickOnce info of the tool assembly. Logic has no public setter, so it is
 * set by reflection.
 */
using System.IO;
using System.Reflection;
using DalbeRex.Tool;
using Quavilor.Shared;
using Quavilor.Shared.Apps.Win;
using Quavilor.Shared.Apps.Win.LicenseSystem.Distributions.Clickonce;

namespace DalbeRex.Tests
{
    /// <summary>
    /// Sets Program.Logic to what QuavilorWinLogicProvider.Init returns, as Program.Main does.
    /// </summary>
    internal static class ToolRuntime
    {
        public static void Start()
        {
            // Created on every call, before the early return, so the updates folder exists for
            // each test.
            Directory.CreateDirectory(PathProvider.UpdatesPath);
            // Logic is static, so later calls from other test constructors return here and share
            // the first instance.
            if (Program.Logic != null)
            {
                return;
            }
            var clickonceInfo = ClickonceApp.GetClickonceInfo(typeof(Program).Assembly);
            var logic = QuavilorWinLogicProvider.Init(clickonceInfo, ToolUpdateService.Create(clickonceInfo));
            typeof(Program).GetProperty("Logic", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, logic);
        }
    }
}
