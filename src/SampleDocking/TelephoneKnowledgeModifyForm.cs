/*
 * Adds a new telephone knowledge entry or edits an existing one, chosen by know_id: 0 means add
 * and any other value is the id to update. The category combo box is filled with a flattened
 * two-level list from TelephoneKnowledgeKindDB, and the edit constructor then loads the record so
 * that its kind can be selected from that list. On confirm, the title, answer, selected kind and
 * the current user's id are written through TelephoneKnowledgeDB and the form closes.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using System.Drawing.Printing;

namespace SampleDocking
{
    public class TelephoneKnowledgeModifyForm : DotNetMagicForm
    {

        /// <summary>
        /// 0 selects add on confirm; only the constructor that takes an id sets another value.
        /// </summary>
        private int know_id=0;

        private System.ComponentModel.IContainer components;
        private Label labeltitle;
        private TextBox TelephoneKnowledgeTextBox_title;
        private Label labelanswer;
        private Button TelephoneKnowledgeButton_Enter;
        private Button TelephoneKnowledgeButton_Cancel;
        private RichTextBox TelephoneKnowledgeTextBox_answer;
        private ComboBox comboBoxDocKind;
        private Label label1;

        public TelephoneKnowledgeModifyForm()
        {
            InitializeComponent();

            InitCombox();
        }

        public TelephoneKnowledgeModifyForm(int know_id)
        {
            this.know_id = know_id;

            InitializeComponent();

            InitCombox();

            // read must follow InitCombox, because SelectedValue can only match a kind once the
            // DataSource is set; it also overrides any kind preselected by the group limit while
            // the box stays disabled.
            read(know_id);
            
        }



        private void InitCombox()
        {
            TelephoneKnowledgeKindDB kdb = new TelephoneKnowledgeKindDB();
            TelephoneKnowledgeKindInfo info = new TelephoneKnowledgeKindInfo();

            info.kind_id = 0;
            info.kind_name = "-选择分类-";

            List<TelephoneKnowledgeKindInfo> infoList = new List<TelephoneKnowledgeKindInfo>();
            List<TelephoneKnowledgeKindInfo> infoListGet = new List<TelephoneKnowledgeKindInfo>();
            
            // A placeholder with kind_id 0 is put first, before any stored kind.
            infoListGet.Add(info);
            
            // Top-level kinds (parent 0) are queried once, then each one's children, giving a list
            // in tree order: a parent, its children, then the next parent.
            kdb.getAllRecord(0, infoList);
            foreach (TelephoneKnowledgeKindInfo el in infoList)
            {
                List<TelephoneKnowledgeKindInfo> subInfoList = new List<TelephoneKnowledgeKindInfo>();
                kdb.getAllRecord(el.kind_id, subInfoList);

                infoListGet.Add(el);

                if (subInfoList.Count > 0)
                {
                    foreach (TelephoneKnowledgeKindInfo el2 in subInfoList)
                    {

                        // Children are marked by an indented prefix added to their own name; these
                        // objects are fetched fresh on each call and only fed to the list, so the
                        // prefix does not accumulate.
                        el2.kind_name = "    ∟" + el2.kind_name;

                        infoListGet.Add(el2);
                    }
                }
            }


            comboBoxDocKind.DataSource = infoListGet;
            comboBoxDocKind.ValueMember = "kind_id";
            comboBoxDocKind.DisplayMember = "kind_name";

            // A positive document_kind_id_limit on the user's group pins the combo box to that
            // kind and disables it, so a new entry is saved under that kind.
            if (RunContext.getInstance().group.document_kind_id_limit > 0)
            {
                comboBoxDocKind.SelectedValue = RunContext.getInstance().group.document_kind_id_limit;
                comboBoxDocKind.Enabled = false;
            }
        }


        private void read(int know_id)
        {
            TelephoneKnowledgeDB dao = new TelephoneKnowledgeDB();
            TelephoneKnowledgeInfo info = new TelephoneKnowledgeInfo();
            dao.get(know_id, info);

            // ToString is called on both title and answer, so dao.get must leave them non-null.
            TelephoneKnowledgeTextBox_title.Text = info.title.ToString();
            TelephoneKnowledgeTextBox_answer.Text = info.answer.ToString();
            comboBoxDocKind.SelectedValue =info.kind_id;

           


            this.Refresh();
        }




        private void TelephoneKnowledgeButton_Enter_Click(object sender, EventArgs e)
        {
            // Both title and answer are required, checked through Tools.isNull; focus moves to the
            // first field that fails.
            if (Tools.isNull(TelephoneKnowledgeTextBox_title.Text))
            {
                CrmMessageBox.Show("话术适应场合不能为空！", "提醒窗口", MessageBoxButtons.OK);
                TelephoneKnowledgeTextBox_title.Focus();
                return;
            }
            if (Tools.isNull(TelephoneKnowledgeTextBox_answer.Text))
            {
                CrmMessageBox.Show("话术内容不能为空！", "提醒窗口", MessageBoxButtons.OK);
                TelephoneKnowledgeTextBox_answer.Focus();
                return;
            }

            TelephoneKnowledgeDB dao = new TelephoneKnowledgeDB();
            TelephoneKnowledgeInfo mInst = new TelephoneKnowledgeInfo();
            // Both branches fill the same fields, with user_id taken from the current user; only
            // the final call differs: add for a new entry, update for know_id.
            if (know_id == 0)
            {

                mInst.title = TelephoneKnowledgeTextBox_title.Text;
                mInst.answer = TelephoneKnowledgeTextBox_answer.Text;
                mInst.user_id = RunContext.getInstance().user.user_id;

                try
                {
                    // If the conversion throws, kind_id keeps whatever default the new
                    // TelephoneKnowledgeInfo has.
                    mInst.kind_id = Convert.ToInt32(comboBoxDocKind.SelectedValue);
                }
                catch (Exception ex)
                {
                }


                dao.add(mInst);

            }
            else
            {
                mInst.title = TelephoneKnowledgeTextBox_title.Text;
                mInst.answer = TelephoneKnowledgeTextBox_answer.Text;
                mInst.user_id = RunContext.getInstance().user.user_id;

                try
                {
                    mInst.kind_id = Convert.ToInt32(comboBoxDocKind.SelectedValue);
                }
                catch (Exception ex)
                {
                }

                dao.update(know_id,mInst);
            }
         

            // The form closes right after the store call; DialogResult is not set here.
            this.Close();
        }

        private void TelephoneKnowledgeButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the disposing path and only when the designer created
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelephoneKnowledgeModifyForm));
            this.labeltitle = new System.Windows.Forms.Label();
            this.TelephoneKnowledgeTextBox_title = new System.Windows.Forms.TextBox();
            this.labelanswer = new System.Windows.Forms.Label();
            this.TelephoneKnowledgeButton_Enter = new System.Windows.Forms.Button();
            this.TelephoneKnowledgeButton_Cancel = new System.Windows.Forms.Button();
            this.TelephoneKnowledgeTextBox_answer = new System.Windows.Forms.RichTextBox();
            this.comboBoxDocKind = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
           
           
            // 
            // labeltitle
            // 
            this.labeltitle.AutoSize = true;
            this.labeltitle.Location = new System.Drawing.Point(23, 24);
            this.labeltitle.Name = "labeltitle";
            this.labeltitle.Size = new System.Drawing.Size(65, 12);
            this.labeltitle.TabIndex = 0;
            this.labeltitle.Text = "适合场合：";
            // 
            // TelephoneKnowledgeTextBox_title
            // 
            this.TelephoneKnowledgeTextBox_title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TelephoneKnowledgeTextBox_title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TelephoneKnowledgeTextBox_title.Location = new System.Drawing.Point(85, 21);
            this.TelephoneKnowledgeTextBox_title.MaxLength = 90;
            this.TelephoneKnowledgeTextBox_title.Name = "TelephoneKnowledgeTextBox_title";
            this.TelephoneKnowledgeTextBox_title.Size = new System.Drawing.Size(238, 21);
            this.TelephoneKnowledgeTextBox_title.TabIndex = 1;
            // 
            // labelanswer
            // 
            this.labelanswer.AutoSize = true;
            this.labelanswer.Location = new System.Drawing.Point(23, 60);
            this.labelanswer.Name = "labelanswer";
            this.labelanswer.Size = new System.Drawing.Size(65, 12);
            this.labelanswer.TabIndex = 0;
            this.labelanswer.Text = "回复内容：";
            // 
            // TelephoneKnowledgeButton_Enter
            // 
            this.TelephoneKnowledgeButton_Enter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TelephoneKnowledgeButton_Enter.BackColor = System.Drawing.Color.FromArgb(42,86,155);
            this.TelephoneKnowledgeButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TelephoneKnowledgeButton_Enter.ForeColor = System.Drawing.Color.White;
            this.TelephoneKnowledgeButton_Enter.Location = new System.Drawing.Point(85, 294);
            this.TelephoneKnowledgeButton_Enter.Name = "TelephoneKnowledgeButton_Enter";
            this.TelephoneKnowledgeButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.TelephoneKnowledgeButton_Enter.TabIndex = 4;
            this.TelephoneKnowledgeButton_Enter.Text = "确定";
            this.TelephoneKnowledgeButton_Enter.UseVisualStyleBackColor = false;
            this.TelephoneKnowledgeButton_Enter.Click += new System.EventHandler(this.TelephoneKnowledgeButton_Enter_Click);
            // 
            // TelephoneKnowledgeButton_Cancel
            // 
            this.TelephoneKnowledgeButton_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TelephoneKnowledgeButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42,86,155);
            this.TelephoneKnowledgeButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.TelephoneKnowledgeButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TelephoneKnowledgeButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.TelephoneKnowledgeButton_Cancel.Location = new System.Drawing.Point(197, 294);
            this.TelephoneKnowledgeButton_Cancel.Name = "TelephoneKnowledgeButton_Cancel";
            this.TelephoneKnowledgeButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.TelephoneKnowledgeButton_Cancel.TabIndex = 5;
            this.TelephoneKnowledgeButton_Cancel.Text = "取消";
            this.TelephoneKnowledgeButton_Cancel.UseVisualStyleBackColor = false;
            this.TelephoneKnowledgeButton_Cancel.Click += new System.EventHandler(this.TelephoneKnowledgeButton_Cancel_Click);
            // 
            // TelephoneKnowledgeTextBox_answer
            // 
            this.TelephoneKnowledgeTextBox_answer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TelephoneKnowledgeTextBox_answer.Location = new System.Drawing.Point(85, 61);
            this.TelephoneKnowledgeTextBox_answer.MaxLength = 30000;
            this.TelephoneKnowledgeTextBox_answer.Name = "TelephoneKnowledgeTextBox_answer";
            this.TelephoneKnowledgeTextBox_answer.Size = new System.Drawing.Size(387, 221);
            this.TelephoneKnowledgeTextBox_answer.TabIndex = 3;
            this.TelephoneKnowledgeTextBox_answer.Text = "";
            // 
            // comboBoxDocKind
            // 
            this.comboBoxDocKind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDocKind.FormattingEnabled = true;
            this.comboBoxDocKind.Location = new System.Drawing.Point(368, 21);
            this.comboBoxDocKind.Name = "comboBoxDocKind";
            this.comboBoxDocKind.Size = new System.Drawing.Size(104, 20);
            this.comboBoxDocKind.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(329, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "类别：";
            // 
            // TelephoneKnowledgeModifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239,239,242);
            this.CancelButton = this.TelephoneKnowledgeButton_Cancel;
            this.ClientSize = new System.Drawing.Size(490, 325);
            this.Controls.Add(this.comboBoxDocKind);
            this.Controls.Add(this.TelephoneKnowledgeTextBox_title);
            this.Controls.Add(this.TelephoneKnowledgeTextBox_answer);
            this.Controls.Add(this.TelephoneKnowledgeButton_Cancel);
            this.Controls.Add(this.TelephoneKnowledgeButton_Enter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labeltitle);
            this.Controls.Add(this.labelanswer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TelephoneKnowledgeModifyForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = VisualStyle.IDE2005;
            this.Text = "增加话术";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
