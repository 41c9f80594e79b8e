namespace DalbeRex.Tool.Views.SharedControls
{
    partial class LogControl
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.progressBarWorking = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.Font = new System.Drawing.Font("Consolas", 9F);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.TabIndex = 0;
            // 
            // progressBarWorking
            // 
            this.progressBarWorking.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarWorking.Height = 8;
            this.progressBarWorking.Name = "progressBarWorking";
            this.progressBarWorking.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarWorking.TabIndex = 1;
            this.progressBarWorking.Visible = false;
            // 
            // LogControl
            // 
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.progressBarWorking);
            this.Name = "LogControl";
            this.Size = new System.Drawing.Size(480, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.ProgressBar progressBarWorking;
    }
}
