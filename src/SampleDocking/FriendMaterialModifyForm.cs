/*
 * Edits one material record: a title kept in notes, a source, the content and a single
 * customer-property category. Both constructors fill the category drop-down from CommonDataCache,
 * placing a placeholder entry with id -1 first. The id-taking constructor then loads the record
 * and selects its category. Enter checks the title, the content and the category, wraps the chosen
 * category id in a one-element list and saves it. With friend_id 0 it adds a new record stamped
 * with the current user; otherwise it reloads, updates and closes the form.
 */
using System;
using System.Collections.Generic;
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
    public class FriendMaterialModifyForm : DotNetMagicForm
    {
        private CommonDataCache cache;
        /// <summary>
        /// Rebuilt on every save, this list holds the selected property id passed to addIntList or
        /// updateIntList.
        /// </summary>
        private List<int> mListStatus;
        /// <summary>
        /// Zero means add mode; any other value is the id of the record to load and update.
        /// </summary>
        int friend_id;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelcontent;
        private System.Windows.Forms.TextBox FriendMaterialTextBox_content;
        private System.Windows.Forms.Label labellabel_list;
        private System.Windows.Forms.Label labelsource;
        private System.Windows.Forms.TextBox FriendMaterialTextBox_source;
        private System.Windows.Forms.Label labelnotes;
        private System.Windows.Forms.TextBox FriendMaterialTextBox_notes;
        private System.Windows.Forms.Button FriendMaterialButton_Enter;
        private System.Windows.Forms.Button FriendMaterialButton_Cancel;
        private System.Windows.Forms.ComboBox comboBox_Status;

        public FriendMaterialModifyForm()
        {
            InitializeComponent();
            cache = CommonDataCache.getInstance();
            setBox();
        }
        public FriendMaterialModifyForm(int friend_id)
        {
            this.friend_id = friend_id;
            InitializeComponent();
            cache = CommonDataCache.getInstance();
            // setBox must bind the combo before read sets SelectedValue; without the bound list
            // there is no item to match.
            setBox();
            read(friend_id);
        }
       
        private void read(int friend_id)
        {
            mListStatus = new List<int>();
            FriendMaterialDB fmDB = new FriendMaterialDB();
            FriendMaterialInfo info = new FriendMaterialInfo();
            fmDB.get(friend_id, info);
            FriendMaterialTextBox_content.Text = info.content.ToString();
            try
            {
                // label_list is parsed as one integer, and the item whose property_id equals it
                // becomes selected; for example, "3" selects the property with id 3.
                comboBox_Status.SelectedValue = int .Parse( info.label_list.ToString());
            }
            catch {
                // Any failure, such as an empty string, "3,5" or a null label_list, falls back to
                // the -1 placeholder.
                comboBox_Status.SelectedValue =-1;
            }
            FriendMaterialTextBox_source.Text = info.source.ToString();
            FriendMaterialTextBox_notes.Text = info.notes.ToString();

            this.Refresh();
        }

        private void FriendMaterialButton_Enter_Click(object sender, EventArgs e)
        {
            // Checks run in this order: title, then content, then category inside each branch, and
            // the first failure returns without saving. Only an exactly empty string is rejected,
            // so whitespace passes.
            if (this.FriendMaterialTextBox_notes.Text.Equals(""))
            {
                CrmMessageBox.Show("素材的标题不能为空", "提醒窗口");
                return;
            }

            if (this.FriendMaterialTextBox_content.Text.Equals(""))
            {
                CrmMessageBox.Show("素材的内容不能为空", "提醒窗口");
                return;
            }
            mListStatus = new List<int>();

            FriendMaterialDB fmDB = new FriendMaterialDB();
            FriendMaterialInfo info = new FriendMaterialInfo();
            //判断是否是添加页面如果是则id为0
            if (friend_id == 0)
            {
                info.content = FriendMaterialTextBox_content.Text;
                // Only new records take the logged-in user's id; updates keep the user_id loaded
                // by get.
                info.user_id = RunContext.getInstance().user.user_id;
                // The placeholder's id is -1, so any value of 0 or below means no category was
                // chosen. The return comes before any write, so nothing is stored.
                if (Convert .ToInt32 (comboBox_Status.SelectedValue ) <= 0)
                {
                    CrmMessageBox.Show("请选择对应的分类", "提醒窗口");
                    return;
                }
                mListStatus.Add(Convert.ToInt32(comboBox_Status.SelectedValue));
                info.source = FriendMaterialTextBox_source.Text;
                info.notes = FriendMaterialTextBox_notes.Text;
                fmDB.addIntList(info, mListStatus);
            }
            else
            {   //修改
                // Reloading first keeps the stored fields that this form does not show in the
                // update.
                fmDB.get(friend_id, info);
                info.content = FriendMaterialTextBox_content.Text;
                if (Convert.ToInt32(comboBox_Status.SelectedValue) <= 0)
                {
                    CrmMessageBox.Show("请选择对应的分类", "提醒窗口");
                    return;
                }
                mListStatus.Add(Convert.ToInt32(comboBox_Status.SelectedValue));
                info.source = FriendMaterialTextBox_source.Text;
                info.notes = FriendMaterialTextBox_notes.Text;
                fmDB.updateIntList(friend_id, info, mListStatus);
            }
            this.Close();
        }

        private void FriendMaterialButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void setBox()
        {
            // The placeholder is added first, so it sits at index 0 and the cached properties
            // follow in the cache's order.
            List<CustomerPropertyInfo> listStatus = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo info = new CustomerPropertyInfo();
            info.property_id = -1;
            info.property_name = "-" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
            listStatus.Add(info);
            listStatus.AddRange(CommonDataCache.getInstance().customer_property_list);
            comboBox_Status.DataSource = listStatus;
            // The combo shows property_name, and its SelectedValue is property_id, which both read
            // and the Enter handler depend on.
            comboBox_Status.DisplayMember = "property_name";
            comboBox_Status.ValueMember = "property_id";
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FriendMaterialModifyForm));
            this.labelcontent = new System.Windows.Forms.Label();
            this.FriendMaterialTextBox_content = new System.Windows.Forms.TextBox();
            this.labellabel_list = new System.Windows.Forms.Label();
            this.labelsource = new System.Windows.Forms.Label();
            this.FriendMaterialTextBox_source = new System.Windows.Forms.TextBox();
            this.labelnotes = new System.Windows.Forms.Label();
            this.FriendMaterialTextBox_notes = new System.Windows.Forms.TextBox();
            this.FriendMaterialButton_Enter = new System.Windows.Forms.Button();
            this.FriendMaterialButton_Cancel = new System.Windows.Forms.Button();
            this.comboBox_Status = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelcontent
            // 
            this.labelcontent.AutoSize = true;
            this.labelcontent.Location = new System.Drawing.Point(13, 77);
            this.labelcontent.Name = "labelcontent";
            this.labelcontent.Size = new System.Drawing.Size(41, 12);
            this.labelcontent.TabIndex = 0;
            this.labelcontent.Text = "内容：";
            // 
            // FriendMaterialTextBox_content
            // 
            this.FriendMaterialTextBox_content.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FriendMaterialTextBox_content.Location = new System.Drawing.Point(55, 75);
            this.FriendMaterialTextBox_content.Multiline = true;
            this.FriendMaterialTextBox_content.Name = "FriendMaterialTextBox_content";
            this.FriendMaterialTextBox_content.Size = new System.Drawing.Size(342, 167);
            this.FriendMaterialTextBox_content.TabIndex = 4;
            // 
            // labellabel_list
            // 
            this.labellabel_list.AutoSize = true;
            this.labellabel_list.Location = new System.Drawing.Point(214, 49);
            this.labellabel_list.Name = "labellabel_list";
            this.labellabel_list.Size = new System.Drawing.Size(89, 12);
            this.labellabel_list.TabIndex = 0;
            this.labellabel_list.Text = "适合客户标签：";
            // 
            // labelsource
            // 
            this.labelsource.AutoSize = true;
            this.labelsource.Location = new System.Drawing.Point(13, 49);
            this.labelsource.Name = "labelsource";
            this.labelsource.Size = new System.Drawing.Size(41, 12);
            this.labelsource.TabIndex = 0;
            this.labelsource.Text = "来源：";
            // 
            // FriendMaterialTextBox_source
            // 
            this.FriendMaterialTextBox_source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FriendMaterialTextBox_source.Location = new System.Drawing.Point(55, 45);
            this.FriendMaterialTextBox_source.Name = "FriendMaterialTextBox_source";
            this.FriendMaterialTextBox_source.Size = new System.Drawing.Size(153, 21);
            this.FriendMaterialTextBox_source.TabIndex = 2;
            // 
            // labelnotes
            // 
            this.labelnotes.AutoSize = true;
            this.labelnotes.Location = new System.Drawing.Point(13, 19);
            this.labelnotes.Name = "labelnotes";
            this.labelnotes.Size = new System.Drawing.Size(41, 12);
            this.labelnotes.TabIndex = 0;
            this.labelnotes.Text = "标题：";
            // 
            // FriendMaterialTextBox_notes
            // 
            this.FriendMaterialTextBox_notes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FriendMaterialTextBox_notes.Location = new System.Drawing.Point(55, 15);
            this.FriendMaterialTextBox_notes.Name = "FriendMaterialTextBox_notes";
            this.FriendMaterialTextBox_notes.Size = new System.Drawing.Size(342, 21);
            this.FriendMaterialTextBox_notes.TabIndex = 1;
            // 
            // FriendMaterialButton_Enter
            // 
            this.FriendMaterialButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.FriendMaterialButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FriendMaterialButton_Enter.ForeColor = System.Drawing.Color.White;
            this.FriendMaterialButton_Enter.Location = new System.Drawing.Point(55, 249);
            this.FriendMaterialButton_Enter.Name = "FriendMaterialButton_Enter";
            this.FriendMaterialButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.FriendMaterialButton_Enter.TabIndex = 5;
            this.FriendMaterialButton_Enter.Text = "确定";
            this.FriendMaterialButton_Enter.UseVisualStyleBackColor = false;
            this.FriendMaterialButton_Enter.Click += new System.EventHandler(this.FriendMaterialButton_Enter_Click);
            // 
            // FriendMaterialButton_Cancel
            // 
            this.FriendMaterialButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.FriendMaterialButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FriendMaterialButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FriendMaterialButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.FriendMaterialButton_Cancel.Location = new System.Drawing.Point(153, 249);
            this.FriendMaterialButton_Cancel.Name = "FriendMaterialButton_Cancel";
            this.FriendMaterialButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.FriendMaterialButton_Cancel.TabIndex = 6;
            this.FriendMaterialButton_Cancel.Text = "取消";
            this.FriendMaterialButton_Cancel.UseVisualStyleBackColor = false;
            this.FriendMaterialButton_Cancel.Click += new System.EventHandler(this.FriendMaterialButton_Cancel_Click);
            // 
            // comboBox_Status
            // 
            this.comboBox_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Status.FormattingEnabled = true;
            this.comboBox_Status.Location = new System.Drawing.Point(299, 45);
            this.comboBox_Status.Name = "comboBox_Status";
            this.comboBox_Status.Size = new System.Drawing.Size(98, 20);
            this.comboBox_Status.TabIndex = 3;
            // 
            // FriendMaterialModifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.FriendMaterialButton_Cancel;
            this.ClientSize = new System.Drawing.Size(415, 276);
            this.Controls.Add(this.comboBox_Status);
            this.Controls.Add(this.FriendMaterialButton_Cancel);
            this.Controls.Add(this.FriendMaterialButton_Enter);
            this.Controls.Add(this.labelcontent);
            this.Controls.Add(this.FriendMaterialTextBox_content);
            this.Controls.Add(this.labellabel_list);
            this.Controls.Add(this.labelsource);
            this.Controls.Add(this.FriendMaterialTextBox_source);
            this.Controls.Add(this.labelnotes);
            this.Controls.Add(this.FriendMaterialTextBox_notes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FriendMaterialModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "FriendMaterialModifyForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
