using System;
using System.Drawing;
using System.Windows.Forms;
using DalbeRex.Tool.Helpers;

namespace DalbeRex.Tool.Views.SharedControls
{
    /// <summary>
    /// One prompt with its colours; the bar shows only when a progress is given. Safe to call from a
    /// worker thread.
    /// </summary>
    public partial class ProgressControl : UserControl, IProgressControl
    {
        public ProgressControl()
        {
            InitializeComponent();
        }

        public void SetPrompt(bool isWorking, string text, Color foreColor, Color backColor, int progress = int.MinValue)
        {
            this.InvokeIfRequired(() =>
            {
                labelPrompt.Text = text;
                labelPrompt.ForeColor = foreColor;
                labelPrompt.BackColor = backColor;
                progressBar.Visible = progress != int.MinValue;
                if (progress != int.MinValue)
                {
                    progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, progress));
                }
                labelWorking.Visible = isWorking;
            });
        }
    }
}
