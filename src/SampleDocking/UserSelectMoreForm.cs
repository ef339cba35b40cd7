/*
 * Shows a dialog for ticking several employees from a list, filtered by search text, employee
 * level and online state, and hands the ticked user ids back to the caller. Both constructors
 * build the controls and then call read(). read() fills the level combo box and runs the first
 * search(). search() rebuilds the list from UserInfoDB and re-ticks rows whose id is already
 * selected. listViewList_ItemChecked keeps _selected_user_list in step with the ticks, but only
 * while _change is true. After the dialog closes, the caller reads change and selected_user_list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Docking;

namespace SampleDocking
{
    /// <summary>
    /// Multi-select employee picker. selected_user_list is the result and holds user ids that stay
    /// ticked across searches.
    /// </summary>
    public class UserSelectMoreForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Kept false while search() rebuilds the list, so listViewList_ItemChecked ignores the
        /// check events raised while items are being added.
        /// </summary>
        private bool _change = false;

        /// <summary>
        /// Doubles as the gate for the check handler. While the dialog is open, DialogResult is not
        /// Cancel, so this simply mirrors _change.
        /// </summary>
        public bool change
        {
            get { return _change && DialogResult != DialogResult.Cancel; }
        }

        /// <summary>
        /// Starts with an empty selection.
        /// </summary>
        public UserSelectMoreForm()
        {
            InitializeComponent();
            read();
        }

        private PrivilegeResourceInfo privilege = new PrivilegeResourceInfo();

        /// <summary>
        /// Ids that are filtered out of the current list stay in here, because the check handler
        /// only adds or removes ids of rows that are listed.
        /// </summary>
        private List<int> _selected_user_list = new List<int>();

        /// <summary>
        /// Returns the live list, not a copy, so the caller sees later ticks and can alter what the
        /// form treats as selected.
        /// </summary>
        public List<int> selected_user_list
        {
            get { return _selected_user_list; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id_list">已选中用户编号集合</param>
        public UserSelectMoreForm(List<int> id_list)
        {
            InitializeComponent();
            // Copies the ids so the caller's list is never changed by ticking. A null id_list
            // throws here.
            foreach (int id in id_list) {
                _selected_user_list.Add(id);
            }
            read();
        }

        private void search()
        {
            String search_value = searchBox.Text;
            // Blank or whitespace-only text is passed on as null rather than as an empty string.
            if (search_value == null || search_value.Trim().Equals(""))
            {
                search_value = null;
            }

            int user_level=0;
            // If SelectedValue is missing or not numeric, level 0 is used, the same id as the
            // placeholder entry.
            try{user_level=Convert.ToInt32(comboBoxLevel.SelectedValue);}catch(Exception){}

            // -1 unless only online users are wanted, then 1.
            int state = -1;//用户状态
            if (checkBoxOnlyOnline.Checked) { state = 1; }

            // The DAO fills list in place from the three filters. Each later search reads the same
            // selection, so ticks survive a change of filter.
            UserInfoDB db = new UserInfoDB();
            List<com.solvetec.crm.bean.UserInfoInfo> list = new List<UserInfoInfo>();
            db.getAllValidRecord(search_value,user_level,state, list);

            listViewList.Items.Clear();
            int i = 1;
            // Set after Clear and before any Add. Rows added below with Checked already true must
            // not run the handler's rescan against a half-built list.
            _change = false;
            foreach (UserInfoInfo info in list)
            {
                ListViewItem item = new ListViewItem();
                // Numbering restarts at 1 for each result. For example, the second match for user
                // "u2" with real name "Li" shows as "2.u2/Li".
                item.Text = i + "." + info.user_name + "/" + info.real_name;
                // The check handler reads the user id back from Tag.
                item.Tag = info.user_id;
                // Checked is set before Add, so a row arrives already ticked and needs no user
                // event.
                if (_selected_user_list.IndexOf(info.user_id) == -1)
                {
                    item.Checked = false;
                }
                else
                {
                    item.Checked = true;
                }
                listViewList.Items.Add(item);
                i++;
            }

            // Re-enabled only once the list is complete, so from now on ticks made by the user are
            // recorded.
            _change = true;
        }

        private void read()
        {
            List<UserLevelInfo> list = new List<UserLevelInfo>();

            UserLevelDB db = new UserLevelDB();
            UserLevelInfo info = new UserLevelInfo();
            // The placeholder goes first so index 0 of the combo box always carries level_id 0.
            info.level_id = 0;
            info.level_name = "-员工等级-";
            list.Add(info);
            // getAllRecord appends the stored levels after the placeholder, which stays at index
            // 0.
            db.getAllRecord(list);

            comboBoxLevel.DataSource = list;
            comboBoxLevel.DisplayMember = "level_name";
            comboBoxLevel.ValueMember = "level_id";
            // Runs after ValueMember is set, so SelectedValue is a level_id and not a
            // UserLevelInfo.
            search();
            this.Refresh();
        }        

        private void UserPrivilegeButton_Enter_Click(object sender, EventArgs e)
        {
            // Makes change report true once OK is used, and DialogResult.OK is not Cancel.
            _change = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void UserPrivilegeButton_Cancel_Click(object sender, EventArgs e)
        {
            // The Cancel button's DialogResult is set to Cancel in InitializeComponent, so after
            // this close change returns false.
            Close();
        }        

        private void checkBoxAllRole_CheckedChanged(object sender, EventArgs e)
        {
            // Only affects rows currently listed. Each row change raises ItemChecked, which
            // rescans the whole list.
            for (int i = 0; i < listViewList.Items.Count; i++)
            {
                ListViewItem litem = listViewList.Items[i];
                litem.Checked = checkBoxAllRole.Checked;
            }
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reruns the query with the current filters. Ticks on rows filtered out stay in
            // _selected_user_list.
            if (e.KeyCode == Keys.Return)
            {
                search();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            search();
        }        

        private void listViewList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // change also checks DialogResult, so ticks are ignored once the form is marked as
            // cancelled.
            if (!change) { return; }
            // Reconciles every listed row, not just e.Item. This keeps the list correct even when
            // several rows change together.
            for (int i = 0; i < listViewList.Items.Count; i++)
            {
                ListViewItem litem = listViewList.Items[i];

                int user_id = 0;
                // Tag holds the int user_id stored by search().
                try { user_id = Convert.ToInt32(litem.Tag); }
                catch (Exception) { }
                // Rows whose Tag is missing or not numeric map to 0 and are skipped.
                if (user_id != 0)
                {
                    if (litem.Checked)
                    {
                        // Guards against adding the same id twice. Remove then drops its only
                        // copy.
                        if (selected_user_list.IndexOf(user_id) == -1)
                        {
                            selected_user_list.Add(user_id);
                        }
                    }
                    else
                    {
                        // Remove on an id that is not in the list leaves it unchanged.
                        selected_user_list.Remove(user_id);
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The level combo box and the online check box have no event handlers, so changing them
        /// takes effect only on the next button click or Enter. The list uses check boxes and
        /// raises ItemChecked to the handler above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSelectMoreForm));
            this.UserPrivilegeButton_Enter = new System.Windows.Forms.Button();
            this.UserPrivilegeButton_Cancel = new System.Windows.Forms.Button();
            this.labeluser_id = new System.Windows.Forms.Label();
            this.listViewList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.checkBoxAllRole = new System.Windows.Forms.CheckBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.checkBoxOnlyOnline = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // UserPrivilegeButton_Enter
            // 
            this.UserPrivilegeButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.UserPrivilegeButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UserPrivilegeButton_Enter.ForeColor = System.Drawing.Color.White;
            this.UserPrivilegeButton_Enter.Location = new System.Drawing.Point(87, 244);
            this.UserPrivilegeButton_Enter.Name = "UserPrivilegeButton_Enter";
            this.UserPrivilegeButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.UserPrivilegeButton_Enter.TabIndex = 6;
            this.UserPrivilegeButton_Enter.Text = "确定";
            this.UserPrivilegeButton_Enter.UseVisualStyleBackColor = false;
            this.UserPrivilegeButton_Enter.Click += new System.EventHandler(this.UserPrivilegeButton_Enter_Click);
            // 
            // UserPrivilegeButton_Cancel
            // 
            this.UserPrivilegeButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.UserPrivilegeButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.UserPrivilegeButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UserPrivilegeButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.UserPrivilegeButton_Cancel.Location = new System.Drawing.Point(199, 244);
            this.UserPrivilegeButton_Cancel.Name = "UserPrivilegeButton_Cancel";
            this.UserPrivilegeButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.UserPrivilegeButton_Cancel.TabIndex = 7;
            this.UserPrivilegeButton_Cancel.Text = "取消";
            this.UserPrivilegeButton_Cancel.UseVisualStyleBackColor = false;
            this.UserPrivilegeButton_Cancel.Click += new System.EventHandler(this.UserPrivilegeButton_Cancel_Click);
            // 
            // labeluser_id
            // 
            this.labeluser_id.AutoSize = true;
            this.labeluser_id.Location = new System.Drawing.Point(17, 52);
            this.labeluser_id.Name = "labeluser_id";
            this.labeluser_id.Size = new System.Drawing.Size(65, 12);
            this.labeluser_id.TabIndex = 0;
            this.labeluser_id.Text = "选择用户：";
            // 
            // listViewList
            // 
            this.listViewList.CheckBoxes = true;
            this.listViewList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewList.FullRowSelect = true;
            this.listViewList.Location = new System.Drawing.Point(88, 48);
            this.listViewList.MultiSelect = false;
            this.listViewList.Name = "listViewList";
            this.listViewList.Size = new System.Drawing.Size(311, 162);
            this.listViewList.TabIndex = 3;
            this.listViewList.TileSize = new System.Drawing.Size(230, 18);
            this.listViewList.UseCompatibleStateImageBehavior = false;
            this.listViewList.View = System.Windows.Forms.View.Details;
            this.listViewList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewList_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "工号/姓名";
            this.columnHeader1.Width = 147;
            // 
            // checkBoxAllRole
            // 
            this.checkBoxAllRole.AutoSize = true;
            this.checkBoxAllRole.Location = new System.Drawing.Point(88, 221);
            this.checkBoxAllRole.Name = "checkBoxAllRole";
            this.checkBoxAllRole.Size = new System.Drawing.Size(96, 16);
            this.checkBoxAllRole.TabIndex = 5;
            this.checkBoxAllRole.Text = "全选所有用户";
            this.checkBoxAllRole.UseVisualStyleBackColor = true;
            this.checkBoxAllRole.CheckedChanged += new System.EventHandler(this.checkBoxAllRole_CheckedChanged);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(330, 16);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(69, 23);
            this.searchButton.TabIndex = 4;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(90, 17);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(72, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "工号姓名：";
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Location = new System.Drawing.Point(244, 17);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new System.Drawing.Size(80, 20);
            this.comboBoxLevel.TabIndex = 3;
            // 
            // checkBoxOnlyOnline
            // 
            this.checkBoxOnlyOnline.AutoSize = true;
            this.checkBoxOnlyOnline.Location = new System.Drawing.Point(168, 19);
            this.checkBoxOnlyOnline.Name = "checkBoxOnlyOnline";
            this.checkBoxOnlyOnline.Size = new System.Drawing.Size(72, 16);
            this.checkBoxOnlyOnline.TabIndex = 2;
            this.checkBoxOnlyOnline.Text = "只列在线";
            this.checkBoxOnlyOnline.UseVisualStyleBackColor = true;
            // 
            // UserSelectMoreForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.UserPrivilegeButton_Cancel;
            this.ClientSize = new System.Drawing.Size(427, 278);
            this.Controls.Add(this.comboBoxLevel);
            this.Controls.Add(this.checkBoxOnlyOnline);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxAllRole);
            this.Controls.Add(this.listViewList);
            this.Controls.Add(this.UserPrivilegeButton_Cancel);
            this.Controls.Add(this.UserPrivilegeButton_Enter);
            this.Controls.Add(this.labeluser_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserSelectMoreForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "选择工号";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent and read by the search and event handlers.
        /// </summary>
        private System.Windows.Forms.Button UserPrivilegeButton_Enter;
        private System.Windows.Forms.Button UserPrivilegeButton_Cancel;
        private System.Windows.Forms.Label labeluser_id;
        private System.Windows.Forms.ListView listViewList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.CheckBox checkBoxAllRole;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxLevel;
        private System.Windows.Forms.CheckBox checkBoxOnlyOnline;
    }
}
