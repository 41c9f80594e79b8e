namespace DalbeRex.Tool.Views.SharedControls
{
    partial class ProgressControl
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
            this.labelPrompt = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelWorking = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Name = "progressBar";
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // labelWorking
            // 
            this.labelWorking.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelWorking.Name = "labelWorking";
            this.labelWorking.TabIndex = 2;
            this.labelWorking.Text = "Proszę czekać...";
            this.labelWorking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelWorking.Visible = false;
            // 
            // ProgressControl
            // 
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelWorking);
            this.Name = "ProgressControl";
            this.Size = new System.Drawing.Size(480, 300);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelPrompt;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelWorking;
    }
}
