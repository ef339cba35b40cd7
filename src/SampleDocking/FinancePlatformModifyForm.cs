/*
 * Edits one finance platform name in a fixed-size dialog. The id-taking constructor loads the
 * stored record through FinancePlatformDB.get and shows its name in the text box. The Enter
 * handler checks the name, then either adds a new record or reloads, renames and updates the
 * existing one, and closes the form. Which branch runs depends only on platform_id.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using ZedGraph;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public class FinancePlatformModifyForm : DotNetMagicForm
    {
        /// <summary>
        /// Zero, the default left by the parameterless constructor, means add mode; any other value
        /// picks the stored record to update.
        /// </summary>
        int platform_id;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelplatform_name;
        private System.Windows.Forms.TextBox FinancePlatformTextBox_platform_name;
        private System.Windows.Forms.Button FinancePlatformButton_Enter;
        private System.Windows.Forms.Button FinancePlatformButton_Cancel;

        public FinancePlatformModifyForm()
        {
            InitializeComponent();
        }
        public FinancePlatformModifyForm( int  platform_id)
        {
            this.platform_id = platform_id;
            // InitializeComponent has to run before read, because read writes into the text box it
            // creates.
            InitializeComponent();
            read(platform_id);
        }

        private void read(int platform_id) {
            FinancePlatformDB fpDB = new FinancePlatformDB();
            FinancePlatformInfo info = new FinancePlatformInfo();
            fpDB.get(platform_id, info);
            FinancePlatformTextBox_platform_name.Text = info.platform_name.ToString();
            this .Refresh ();
        }
        private void FinancePlatformButton_Enter_Click(object sender, EventArgs e)
        {
            // When Tools.isNull rejects the name, a message is shown and the form stays open with
            // nothing saved.
            if (Tools.isNull(FinancePlatformTextBox_platform_name.Text))
            {
                CrmMessageBox.Show("平台名称不能为空", "提醒窗口");
                return;
            }

            FinancePlatformDB fpDB = new FinancePlatformDB();
            FinancePlatformInfo info = new FinancePlatformInfo();

            //判断是否是添加页面如果是则id为0
            if (platform_id == 0)
            {
                info.platform_name = FinancePlatformTextBox_platform_name.Text;
                fpDB.add(info);
            }
            else
            {   //修改
                // Reloading the stored record first means update sends its other stored values
                // back unchanged rather than the defaults of a fresh info.
                fpDB.get(platform_id, info);
                info.platform_name = FinancePlatformTextBox_platform_name.Text;
                fpDB.update(platform_id, info);
            }
            this.Close();
        }

        /// <summary>
        /// Esc also closes the form, since the designer sets this button as the form's
        /// CancelButton.
        /// </summary>
        private void FinancePlatformButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinancePlatformModifyForm));
            this.labelplatform_name = new System.Windows.Forms.Label();
            this.FinancePlatformTextBox_platform_name = new System.Windows.Forms.TextBox();
            this.FinancePlatformButton_Enter = new System.Windows.Forms.Button();
            this.FinancePlatformButton_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelplatform_name
            // 
            this.labelplatform_name.AutoSize = true;
            this.labelplatform_name.Location = new System.Drawing.Point(30, 30);
            this.labelplatform_name.Name = "labelplatform_name";
            this.labelplatform_name.Size = new System.Drawing.Size(65, 12);
            this.labelplatform_name.TabIndex = 0;
            this.labelplatform_name.Text = "平台名称：";
            // 
            // FinancePlatformTextBox_platform_name
            // 
            this.FinancePlatformTextBox_platform_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FinancePlatformTextBox_platform_name.Location = new System.Drawing.Point(92, 26);
            this.FinancePlatformTextBox_platform_name.Name = "FinancePlatformTextBox_platform_name";
            this.FinancePlatformTextBox_platform_name.Size = new System.Drawing.Size(119, 21);
            this.FinancePlatformTextBox_platform_name.TabIndex = 1;
            // 
            // FinancePlatformButton_Enter
            // 
            this.FinancePlatformButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.FinancePlatformButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FinancePlatformButton_Enter.ForeColor = System.Drawing.Color.White;
            this.FinancePlatformButton_Enter.Location = new System.Drawing.Point(30, 64);
            this.FinancePlatformButton_Enter.Name = "FinancePlatformButton_Enter";
            this.FinancePlatformButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.FinancePlatformButton_Enter.TabIndex = 2;
            this.FinancePlatformButton_Enter.Text = "确定";
            this.FinancePlatformButton_Enter.UseVisualStyleBackColor = false;
            this.FinancePlatformButton_Enter.Click += new System.EventHandler(this.FinancePlatformButton_Enter_Click);
            // 
            // FinancePlatformButton_Cancel
            // 
            this.FinancePlatformButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.FinancePlatformButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FinancePlatformButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FinancePlatformButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.FinancePlatformButton_Cancel.Location = new System.Drawing.Point(136, 64);
            this.FinancePlatformButton_Cancel.Name = "FinancePlatformButton_Cancel";
            this.FinancePlatformButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.FinancePlatformButton_Cancel.TabIndex = 2;
            this.FinancePlatformButton_Cancel.Text = "取消";
            this.FinancePlatformButton_Cancel.UseVisualStyleBackColor = false;
            this.FinancePlatformButton_Cancel.Click += new System.EventHandler(this.FinancePlatformButton_Cancel_Click);
            // 
            // FinancePlatformModifyForm
            // 
            this.AcceptButton = this.FinancePlatformButton_Enter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.FinancePlatformButton_Cancel;
            this.ClientSize = new System.Drawing.Size(247, 105);
            this.Controls.Add(this.FinancePlatformTextBox_platform_name);
            this.Controls.Add(this.FinancePlatformButton_Cancel);
            this.Controls.Add(this.FinancePlatformButton_Enter);
            this.Controls.Add(this.labelplatform_name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FinancePlatformModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "交易平台定义";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
