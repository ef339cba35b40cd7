namespace SampleDocking
{
    partial class PositionsModifyForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionsModifyForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPOSITION = new System.Windows.Forms.TextBox();
            this.buttonSURE = new System.Windows.Forms.Button();
            this.buttonCANCEL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "仓位情况:";
            // 
            // textBoxPOSITION
            // 
            this.textBoxPOSITION.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPOSITION.Location = new System.Drawing.Point(87, 26);
            this.textBoxPOSITION.Name = "textBoxPOSITION";
            this.textBoxPOSITION.Size = new System.Drawing.Size(124, 21);
            this.textBoxPOSITION.TabIndex = 1;
            // 
            // buttonSURE
            // 
            this.buttonSURE.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonSURE.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSURE.ForeColor = System.Drawing.Color.White;
            this.buttonSURE.Location = new System.Drawing.Point(48, 69);
            this.buttonSURE.Name = "buttonSURE";
            this.buttonSURE.Size = new System.Drawing.Size(75, 23);
            this.buttonSURE.TabIndex = 2;
            this.buttonSURE.Text = "确定";
            this.buttonSURE.UseVisualStyleBackColor = false;
            this.buttonSURE.Click += new System.EventHandler(this.buttonSURE_Click);
            // 
            // buttonCANCEL
            // 
            this.buttonCANCEL.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCANCEL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCANCEL.ForeColor = System.Drawing.Color.White;
            this.buttonCANCEL.Location = new System.Drawing.Point(136, 69);
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.Size = new System.Drawing.Size(75, 23);
            this.buttonCANCEL.TabIndex = 3;
            this.buttonCANCEL.Text = "取消";
            this.buttonCANCEL.UseVisualStyleBackColor = false;
            this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
            // 
            // PositionsModifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCANCEL;
            this.ClientSize = new System.Drawing.Size(233, 114);
            this.Controls.Add(this.buttonCANCEL);
            this.Controls.Add(this.buttonSURE);
            this.Controls.Add(this.textBoxPOSITION);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PositionsModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = ((Crownwood.DotNetMagic.Common.VisualStyle)(4));
            this.Text = "PositionsModifyForm";
            this.Load += new System.EventHandler(this.PositionsModifyForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPOSITION;
        private System.Windows.Forms.Button buttonSURE;
        private System.Windows.Forms.Button buttonCANCEL;
    }
}
