namespace SampleDocking
{
    partial class AlertModifyForm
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
            this.dateTimePickerAlert = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCanel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.Text = "提醒时间：";
            // 
            // dateTimePickerAlert
            // 
            this.dateTimePickerAlert.Location = new System.Drawing.Point(80, 19);
            this.dateTimePickerAlert.Name = "dateTimePickerAlert";
            this.dateTimePickerAlert.Size = new System.Drawing.Size(170, 21);
            this.dateTimePickerAlert.TabIndex = 0;
            this.dateTimePickerAlert.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerAlert.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.Text = "提醒内容：";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(80, 52);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Size = new System.Drawing.Size(290, 100);
            this.richTextBoxContent.TabIndex = 1;
            this.richTextBoxContent.Text = "";
            this.richTextBoxContent.MaxLength = 200;
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonEnter.ForeColor = System.Drawing.Color.White;
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Location = new System.Drawing.Point(90, 165);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.TabIndex = 2;
            this.buttonEnter.Text = "确认";
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonCanel
            // 
            this.buttonCanel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCanel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCanel.ForeColor = System.Drawing.Color.White;
            this.buttonCanel.UseVisualStyleBackColor = false;
            this.buttonCanel.Location = new System.Drawing.Point(230, 165);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new System.Drawing.Size(75, 23);
            this.buttonCanel.TabIndex = 3;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCanel.Click += new System.EventHandler(this.buttonCanel_Click);
            // 
            // AlertModifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new System.Drawing.Size(398, 204);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerAlert);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonCanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlertModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
            this.Text = "设置客户的提醒";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerAlert;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCanel;
    }
}
