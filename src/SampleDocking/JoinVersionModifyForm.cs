/*
 * Creates or edits one join-version record with a name, a note and an effective flag, through
 * JoinVersionDB. The id passed in chooses the mode. Zero (the parameterless constructor) means a
 * new record. Any other value loads that record into the controls. On confirm, the handler checks
 * the name, copies the controls into a JoinVersionInfo, and calls add or update before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

namespace SampleDocking
{
    public class JoinVersionModifyForm : DotNetMagicForm
    {
        /// <summary>
        /// Zero means a new record. Any other value is the key passed to get and update.
        /// </summary>
        private int id;

        private IContainer components;
        private Label labelname;
        private TextBox JoinVersionTextBox_name;
        private Label labelnote;
        private TextBox JoinVersionTextBox_note;
        private Button JoinVersionButton_Enter;
        private Button JoinVersionButton_Cancel;
        private CheckBox checkBoxEFFECTIVE;

        public JoinVersionModifyForm()
        {

            InitializeComponent();
            // New records start out marked effective.
            checkBoxEFFECTIVE.Checked = true;
        }

        public JoinVersionModifyForm(int id)
        {
            this.id = id;
            
            InitializeComponent();

            // Must follow InitializeComponent, since read writes into the controls it creates.
            read(id);
        }

        private void read(int id)
        {
            JoinVersionDB JoinVersionDB = new JoinVersionDB();
            JoinVersionInfo JoinVersionInfo = new JoinVersionInfo();

            // get fills the passed-in object rather than returning a new one.
            JoinVersionDB.get(id, JoinVersionInfo);

            JoinVersionTextBox_name.Text = JoinVersionInfo.name.ToString();
            JoinVersionTextBox_note.Text = JoinVersionInfo.note.ToString();
            // Only a stored 1 shows as checked. Any other value, for example 0 or 2, leaves the
            // box unchecked.
            if (JoinVersionInfo.is_effective == 1)
            {
                this.checkBoxEFFECTIVE.Checked = true;
            }
            else
            {
                this.checkBoxEFFECTIVE.Checked = false;
            }
            
            this.Refresh();
        }

        private void JoinVersionButton_Enter_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name stops the save and leaves the form open for
            // correction.
            if (JoinVersionTextBox_name.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("请输入名称", "提醒窗口");
                return;
            }

            JoinVersionDB JoinVersionDB = new JoinVersionDB();
            JoinVersionInfo JoinVersionInfo = new JoinVersionInfo();

            if (id == 0)
            {
               
                JoinVersionInfo.name = JoinVersionTextBox_name.Text;
                JoinVersionInfo.note = JoinVersionTextBox_note.Text;
                if (this.checkBoxEFFECTIVE.Checked)
                {
                    JoinVersionInfo.is_effective = 1;
                }
                else
                {
                    JoinVersionInfo.is_effective = 0;
                }
                JoinVersionDB.add(JoinVersionInfo);
                
            }
            else
            {
                // Loads the stored record first, so fields this form doesn't show keep their
                // loaded values when passed to update.
                JoinVersionDB.get(id, JoinVersionInfo);

                JoinVersionInfo.name = JoinVersionTextBox_name.Text;
                JoinVersionInfo.note = JoinVersionTextBox_note.Text;
                if (this.checkBoxEFFECTIVE.Checked)
                {
                    JoinVersionInfo.is_effective = 1;
                }
                else
                {
                    JoinVersionInfo.is_effective = 0;
                }
                JoinVersionDB.update(id, JoinVersionInfo);
            }
            // The confirm button has no DialogResult, so the form is closed here, and only after a
            // successful save.
            this.Close();
        }

        private void JoinVersionButton_Cancel_Click(object sender, EventArgs e)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(JoinVersionModifyForm));
            this.labelname = new Label();
            this.JoinVersionTextBox_name = new TextBox();
            this.labelnote = new Label();
            this.JoinVersionTextBox_note = new TextBox();
            this.JoinVersionButton_Enter = new Button();
            this.JoinVersionButton_Cancel = new Button();
            this.checkBoxEFFECTIVE = new CheckBox();
            this.SuspendLayout();
            // 
            // labelname
            // 
            this.labelname.AutoSize = true;
            this.labelname.Location = new Point(15, 22);
            this.labelname.Name = "labelname";
            this.labelname.Size = new Size(41, 12);
            this.labelname.TabIndex = 0;
            this.labelname.Text = "名称：";
            // 
            // JoinVersionTextBox_name
            // 
            this.JoinVersionTextBox_name.BorderStyle = BorderStyle.FixedSingle;
            this.JoinVersionTextBox_name.Location = new Point(56, 18);
            this.JoinVersionTextBox_name.Name = "JoinVersionTextBox_name";
            this.JoinVersionTextBox_name.Size = new Size(158, 21);
            this.JoinVersionTextBox_name.TabIndex = 1;
            // 
            // labelnote
            // 
            this.labelnote.AutoSize = true;
            this.labelnote.Location = new Point(15, 52);
            this.labelnote.Name = "labelnote";
            this.labelnote.Size = new Size(41, 12);
            this.labelnote.TabIndex = 0;
            this.labelnote.Text = "备注：";
            // 
            // JoinVersionTextBox_note
            // 
            this.JoinVersionTextBox_note.BorderStyle = BorderStyle.FixedSingle;
            this.JoinVersionTextBox_note.Location = new Point(56, 48);
            this.JoinVersionTextBox_note.Multiline = true;
            this.JoinVersionTextBox_note.Name = "JoinVersionTextBox_note";
            this.JoinVersionTextBox_note.Size = new Size(212, 67);
            this.JoinVersionTextBox_note.TabIndex = 2;
            // 
            // JoinVersionButton_Enter
            // 
            this.JoinVersionButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
            this.JoinVersionButton_Enter.FlatStyle = FlatStyle.Popup;
            this.JoinVersionButton_Enter.ForeColor = Color.White;
            this.JoinVersionButton_Enter.Location = new Point(103, 125);
            this.JoinVersionButton_Enter.Name = "JoinVersionButton_Enter";
            this.JoinVersionButton_Enter.Size = new Size(75, 23);
            this.JoinVersionButton_Enter.TabIndex = 2;
            this.JoinVersionButton_Enter.Text = "确定";
            this.JoinVersionButton_Enter.UseVisualStyleBackColor = false;
            this.JoinVersionButton_Enter.Click += new EventHandler(this.JoinVersionButton_Enter_Click);
            // 
            // JoinVersionButton_Cancel
            // 
            this.JoinVersionButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
            this.JoinVersionButton_Cancel.DialogResult = DialogResult.Cancel;
            this.JoinVersionButton_Cancel.FlatStyle = FlatStyle.Popup;
            this.JoinVersionButton_Cancel.ForeColor = Color.White;
            this.JoinVersionButton_Cancel.Location = new Point(193, 125);
            this.JoinVersionButton_Cancel.Name = "JoinVersionButton_Cancel";
            this.JoinVersionButton_Cancel.Size = new Size(75, 23);
            this.JoinVersionButton_Cancel.TabIndex = 2;
            this.JoinVersionButton_Cancel.Text = "取消";
            this.JoinVersionButton_Cancel.UseVisualStyleBackColor = false;
            this.JoinVersionButton_Cancel.Click += new EventHandler(this.JoinVersionButton_Cancel_Click);
            // 
            // checkBoxEFFECTIVE
            // 
            this.checkBoxEFFECTIVE.AutoSize = true;
            this.checkBoxEFFECTIVE.Location = new Point(220, 20);
            this.checkBoxEFFECTIVE.Name = "checkBoxEFFECTIVE";
            this.checkBoxEFFECTIVE.Size = new Size(48, 16);
            this.checkBoxEFFECTIVE.TabIndex = 3;
            this.checkBoxEFFECTIVE.Text = "有效";
            this.checkBoxEFFECTIVE.UseVisualStyleBackColor = true;
            // 
            // JoinVersionModifyForm
            // 
            this.AcceptButton = this.JoinVersionButton_Enter;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.JoinVersionButton_Cancel;
            this.ClientSize = new Size(282, 152);
            this.Controls.Add(this.JoinVersionTextBox_note);
            this.Controls.Add(this.JoinVersionTextBox_name);
            this.Controls.Add(this.checkBoxEFFECTIVE);
            this.Controls.Add(this.JoinVersionButton_Cancel);
            this.Controls.Add(this.JoinVersionButton_Enter);
            this.Controls.Add(this.labelname);
            this.Controls.Add(this.labelnote);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JoinVersionModifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Silver;
            this.Text = "JoinVersionModifyForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
