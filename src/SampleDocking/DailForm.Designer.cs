namespace SampleDocking
{
    partial class DailForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxTelephone = new System.Windows.Forms.ComboBox();
            this.buttonDail = new System.Windows.Forms.Button();
            this.buttonCanel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.Text = "电话号码：";
            // 
            // comboBoxTelephone
            // 
            this.comboBoxTelephone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTelephone.FormattingEnabled = true;
            this.comboBoxTelephone.Location = new System.Drawing.Point(75, 26);
            this.comboBoxTelephone.Name = "comboBoxTelephone";
            this.comboBoxTelephone.Size = new System.Drawing.Size(200, 20);
            this.comboBoxTelephone.TabIndex = 0;
            // 
            // buttonDail
            // 
            this.buttonDail.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonDail.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonDail.ForeColor = System.Drawing.Color.White;
            this.buttonDail.UseVisualStyleBackColor = false;
            this.buttonDail.Location = new System.Drawing.Point(40, 69);
            this.buttonDail.Name = "buttonDail";
            this.buttonDail.Size = new System.Drawing.Size(75, 23);
            this.buttonDail.TabIndex = 1;
            this.buttonDail.Text = "拨打";
            this.buttonDail.Click += new System.EventHandler(this.buttonDail_Click);
            // 
            // buttonCanel
            // 
            this.buttonCanel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCanel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCanel.ForeColor = System.Drawing.Color.White;
            this.buttonCanel.UseVisualStyleBackColor = false;
            this.buttonCanel.Location = new System.Drawing.Point(180, 69);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new System.Drawing.Size(75, 23);
            this.buttonCanel.TabIndex = 2;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCanel.Click += new System.EventHandler(this.buttonCanel_Click);
            // 
            // DailForm
            // 
            this.AcceptButton = this.buttonDail;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new System.Drawing.Size(298, 114);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxTelephone);
            this.Controls.Add(this.buttonDail);
            this.Controls.Add(this.buttonCanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
            this.Text = "拨打电话";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxTelephone;
        private System.Windows.Forms.Button buttonDail;
        private System.Windows.Forms.Button buttonCanel;
    }
}
