/*
 * Shows a passed-in value in an editable text box and hands the edited text back to the caller.
 * The constructor builds the controls, then fills the box. The confirm button has DialogResult.OK,
 * so its click handler runs first and the form then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

namespace SampleDocking
{
    public class IsLossModifyForm : DotNetMagicForm
    {
        private IContainer components;
        private Label label1;
        private Button buttonSure;
        private Button buttonCancel;
        private TextBox textBoxIsLoss;

        private String mLoss = "";

        public IsLossModifyForm(String isLoss)
        {
            InitializeComponent();
            set(isLoss);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="isLoss"></param>
        private void set(String isLoss)
        {
            try
            {
                textBoxIsLoss.Text = isLoss;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the text captured at confirm, or an empty string if the form was cancelled or
        /// closed another way.
        /// </summary>
        public String getSelectValue()
        {
            return mLoss;
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            // Read at click time, so edits made after opening are what the caller receives.
            mLoss = textBoxIsLoss.Text;
        }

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
            this.label1 = new Label();
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.textBoxIsLoss = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "盈亏情况：";
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.DialogResult = DialogResult.OK;
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(26, 62);
            this.buttonSure.Name = "buttonSure";
            this.buttonSure.Size = new Size(75, 23);
            this.buttonSure.TabIndex = 2;
            this.buttonSure.Text = "确定";
            this.buttonSure.UseVisualStyleBackColor = false;
            this.buttonSure.Click += new EventHandler(this.buttonSure_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.FlatStyle = FlatStyle.Popup;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Location = new Point(111, 62);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // textBoxIsLoss
            // 
            this.textBoxIsLoss.Location = new Point(86, 21);
            this.textBoxIsLoss.Name = "textBoxIsLoss";
            this.textBoxIsLoss.Size = new Size(100, 21);
            this.textBoxIsLoss.TabIndex = 4;
            // 
            // IsLossModifyForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(198, 98);
            this.Controls.Add(this.textBoxIsLoss);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IsLossModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Silver;
            this.Text = "IsLossModifyForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
