namespace SampleDocking
{
    partial class GreetDetailForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelTypeValue;
        private System.Windows.Forms.Label labelParent;
        private System.Windows.Forms.Label labelParentValue;
        private System.Windows.Forms.Label labelContent;
        private System.Windows.Forms.TextBox textBoxContent;
        private System.Windows.Forms.Button buttonClose;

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
            this.labelType = new System.Windows.Forms.Label();
            this.labelTypeValue = new System.Windows.Forms.Label();
            this.labelParent = new System.Windows.Forms.Label();
            this.labelParentValue = new System.Windows.Forms.Label();
            this.labelContent = new System.Windows.Forms.Label();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 15);
            this.labelType.Name = "labelType";
            this.labelType.Text = "类型：";
            // 
            // labelTypeValue
            // 
            this.labelTypeValue.AutoSize = true;
            this.labelTypeValue.Location = new System.Drawing.Point(80, 15);
            this.labelTypeValue.Name = "labelTypeValue";
            // 
            // labelParent
            // 
            this.labelParent.AutoSize = true;
            this.labelParent.Location = new System.Drawing.Point(12, 40);
            this.labelParent.Name = "labelParent";
            this.labelParent.Text = "归属目录：";
            // 
            // labelParentValue
            // 
            this.labelParentValue.AutoSize = true;
            this.labelParentValue.Location = new System.Drawing.Point(80, 40);
            this.labelParentValue.Name = "labelParentValue";
            // 
            // labelContent
            // 
            this.labelContent.AutoSize = true;
            this.labelContent.Location = new System.Drawing.Point(12, 65);
            this.labelContent.Name = "labelContent";
            this.labelContent.Text = "内    容：";
            // 
            // textBoxContent
            // 
            this.textBoxContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxContent.Location = new System.Drawing.Point(80, 62);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxContent.Size = new System.Drawing.Size(260, 120);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(265, 192);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // GreetDetailForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(356, 226);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelTypeValue);
            this.Controls.Add(this.labelParent);
            this.Controls.Add(this.labelParentValue);
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GreetDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
            this.Text = "常用语详情";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
