/*
 * Checks that Log.Dump appends each caption and exception to the tool's runtime log file in call
 * order, and that Log.Clear empties the file. The first Clear keeps earlier output out of the text
 * read back. The exception appears as type name, colon and message, the start of
 * Exception.ToString.
 */
using System;
using System.IO;
using DalbeRex.Tool.Helpers;
using Quavilor.Shared;
using Xunit;

namespace DalbeRex.Tests.Tool
{
    public class LogTests
    {
        [Fact]
        public void DumpAppendsCaptionAndExceptionAndClearEmpties()
        {
            var path = PathProvider.GetRuntimeLogPath(ApplicationEnum.QuavilorTool);
            Log.Clear();
            Log.Dump(new InvalidOperationException("pierwszy"), "Sprawdzanie");
            Log.Dump(new InvalidOperationException("drugi"), "RegUpsert");
            var text = File.ReadAllText(path);
            Assert.Contains("Sprawdzanie", text);
            Assert.Contains("System.InvalidOperationException: pierwszy", text);
            Assert.True(text.IndexOf("pierwszy") < text.IndexOf("drugi"));
            Log.Clear();
            Assert.Equal(string.Empty, File.ReadAllText(path));
        }
    }
}
