using System;
using System.Windows.Forms;
using DalbeRex.Tool.Helpers;

namespace DalbeRex.Tool.Views.SharedControls
{
    /// <summary>
    /// Log lines in a read-only text box, with a marquee bar while work runs. Safe to call from a
    /// worker thread.
    /// </summary>
    public partial class LogControl : UserControl, ILogControl
    {
        public LogControl()
        {
            InitializeComponent();
        }

        public void SetIsWorking(bool isWorking)
        {
            this.InvokeIfRequired(() => progressBarWorking.Visible = isWorking);
        }

        public void LogMsg(string msg)
        {
            this.InvokeIfRequired(() => textBoxLog.AppendText(msg + Environment.NewLine));
        }

        public void ClearLog()
        {
            this.InvokeIfRequired(() => textBoxLog.Clear());
        }
    }
}
