namespace SampleDocking
{
    partial class FileUploadingForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFile;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelFile
            // 
            this.labelFile.AutoEllipsis = true;
            this.labelFile.Location = new System.Drawing.Point(12, 20);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(276, 20);
            this.labelFile.TabIndex = 0;
            this.labelFile.Text = "正在上传";
            // 
            // FileUploadingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.Controls.Add(this.labelFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileUploadingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "文件上传";
            this.Shown += new System.EventHandler(this.FileUploadingForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
