/*
 * Implements the log and progress control interfaces by recording log lines and prompt texts in
 * lists for tests to assert on. The busy flag, colors and progress value are dropped. ClearLog
 * empties Lines, so indexes count from the last clear.
 */
using System.Collections.Generic;
using System.Drawing;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tests
{
    /// <summary>
    /// Records what the tool's logic reports to its log and progress controls.
    /// </summary>
    internal class TestControls : ILogControl, IProgressControl
    {
        public List<string> Lines { get; } = new List<string>();
        public List<string> Prompts { get; } = new List<string>();

        public void SetIsWorking(bool isWorking)
        {
        }

        public void LogMsg(string msg)
        {
            Lines.Add(msg);
        }

        public void ClearLog()
        {
            Lines.Clear();
        }

        public void SetPrompt(bool isWorking, string text, Color foreColor, Color backColor, int progress = int.MinValue)
        {
            Prompts.Add(text);
        }
    }
}
