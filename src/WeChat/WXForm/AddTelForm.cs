/*
 * Dialog that lets the user pick one telephone number found in a message text. The constructor
 * that takes the text extracts numbers with Tools.foundTelephone and binds them to a drop-down
 * list. OK stores the chosen raw number in tel and closes the dialog, while Cancel leaves tel
 * empty. Callers read tel after the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Crownwood;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;

using com.solvetec.crm.objs;

namespace Wechat.WXForm
{
    /// <summary>
    /// 添加电话
    /// </summary>
    public class AddTelForm : DotNetMagicForm
    {
        private ComboBox comboBoxTel;
        private Label label1;
        private Button buttonSURE;
        private Button buttonCANCEL;

        private string mMsg = "";

        private List<String> mTelLst = new List<String>();
        private string _tel = "";

        private IContainer components = null;

        public AddTelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor fills the list; the parameterless one leaves the drop-down empty,
        /// so OK then yields an empty tel.
        /// </summary>
        public AddTelForm(string msg)
        {
            InitializeComponent();
            mMsg = msg;
            setSearchBox();
        }

        private void setSearchBox()
        {
            _tel = "";
            DataTable dt = new DataTable();
            dt.Columns.Add("id",typeof(string));
            dt.Columns.Add("value", typeof(string));
            List<string> telLst = com.solvetec.crm.util.Tools.foundTelephone(mMsg);
            DataRow dr = null;
            // Each row keeps the raw number in id and the shown text in value. Users without the
            // view privilege see the Tools.encodeTel form, yet ValueMember still returns the raw
            // number on OK.
            if (com.solvetec.crm.util.RunContext.getInstance().has_view_telephone_priv)
            {
                foreach (string s in telLst)
                {
                    dr = dt.NewRow();
                    dr[0] = s;
                    dr[1] = s;
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                string n2 = "";
                foreach (string s in telLst)
                {
                    n2 = com.solvetec.crm.util.Tools.encodeTel(s);
                    dr = dt.NewRow();
                    dr[0] = s;
                    dr[1] = n2;
                    dt.Rows.Add(dr);
                }
                
            }
            comboBoxTel.DataSource = dt;
            comboBoxTel.DisplayMember = "value";
            comboBoxTel.ValueMember = "id";
        }
        private void buttonCANCEL_Click(object sender, EventArgs e)
        {
            _tel = "";
            Close();
        }

        private void buttonSURE_Click(object sender, EventArgs e)
        {
            string s = "";
            try
            {
                // SelectedValue is null when the list is empty or nothing is chosen; the resulting
                // exception is swallowed and tel stays empty.
                s = comboBoxTel.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
            }
            _tel = s;
            Close();
        }

        public string tel
        {
            get { return _tel; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTelForm));
            this.comboBoxTel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSURE = new System.Windows.Forms.Button();
            this.buttonCANCEL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxTel
            // 
            this.comboBoxTel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTel.FormattingEnabled = true;
            this.comboBoxTel.Location = new System.Drawing.Point(76, 26);
            this.comboBoxTel.Name = "comboBoxTel";
            this.comboBoxTel.Size = new System.Drawing.Size(121, 20);
            this.comboBoxTel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "电话号码：";
            // 
            // buttonSURE
            // 
            this.buttonSURE.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonSURE.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSURE.ForeColor = System.Drawing.Color.White;
            this.buttonSURE.Location = new System.Drawing.Point(42, 74);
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
            this.buttonCANCEL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCANCEL.ForeColor = System.Drawing.Color.White;
            this.buttonCANCEL.Location = new System.Drawing.Point(123, 74);
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.Size = new System.Drawing.Size(75, 23);
            this.buttonCANCEL.TabIndex = 3;
            this.buttonCANCEL.Text = "取消";
            this.buttonCANCEL.UseVisualStyleBackColor = false;
            this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
            // 
            // AddTelForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(219, 109);
            this.Controls.Add(this.buttonCANCEL);
            this.Controls.Add(this.buttonSURE);
            this.Controls.Add(this.comboBoxTel);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddTelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = VisualStyle.IDE2005;
            this.Text = "AddTelForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
