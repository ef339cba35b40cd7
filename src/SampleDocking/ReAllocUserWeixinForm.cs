/*
 * Lets the user reassign one weixin account to a department and a staff member. The constructor
 * first builds a map from each parent group id to its child groups, using the cache. It then
 * flattens that map into an indented department list and loads the account. Choosing a department,
 * or ticking the online-only box, reloads the staff list with users from that department and every
 * department below it. On confirm, the reassignment is saved through the account DAO. A background
 * thread then writes the new group and user ids into seven tables for the account's uin, and the
 * form closes without waiting for it.
 */
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace SampleDocking
{
	public class ReAllocUserWeixinForm : DotNetMagicForm
	{
		private int weixin_id;
		private int old_user_id;
		private CommonDataCache cache = CommonDataCache.getInstance();
		/// <summary>
		/// Parent group id mapped to the list of its child groups; filled by getGroupList and read
		/// by setSearchBox, add_combobox_item and getChildGroupList.
		/// </summary>
		private Hashtable old_map = new Hashtable();
		private UserWeixinDB weixinDB = new UserWeixinDB();
		private UserInfoDB userDB = new UserInfoDB();
		private UserWeixinInfo weixin = new UserWeixinInfo();
		/// <summary>
		/// Flattened department list bound to comboBoxGroup, in depth-first order with indented
		/// names, plus one entry inserted at index 0.
		/// </summary>
		private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
		private Hashtable map = new Hashtable();
		private IContainer components;
		private Label labelUserWeixin;
		private Label label2;
		private ComboBox comboBoxUser;
		private Button CityInfoButton_Cancel;
		private Button CityInfoButton_Enter;
		private Label label1;
		private LinkLabel linkLabelSearch;
		private ComboBox comboBoxGroup;
		private ToolTip toolTip1;
		private Label label5;
		private CheckBox checkBoxOnlyOnline;
		private Label label3;
		public ReAllocUserWeixinForm()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// getGroupList must run before setSearchBox, because setSearchBox walks the map it fills.
		/// read then loads the account and replaces the staff list with every valid user.
		/// </summary>
		public ReAllocUserWeixinForm(int weixin_id)
		{
			this.InitializeComponent();
			this.getGroupList();
			this.setSearchBox();
			this.weixin_id = weixin_id;
			this.read();
		}
		/// <summary>
		/// Flattens the tree from key 0, the children of parent id 0, through add_combobox_item
		/// starting at depth 0. A placeholder with group_id 0 is put in front of the list. If the
		/// map is empty, the run context's own group goes first instead.
		/// </summary>
		private void setSearchBox()
		{
			UserGroupInfo userGroupInfo = new UserGroupInfo();
			userGroupInfo.group_id = 0;
			userGroupInfo.group_name = "-部门-";
			if (this.map != null && this.map.Count > 0)
			{
				List<UserGroupInfo> list = null;
				list = (List<UserGroupInfo>)this.map[0];
				int num = 0;
				foreach (UserGroupInfo current in list)
				{
					this.add_combobox_item(current, num);
				}
				this.group_list.Insert(0, userGroupInfo);
			}
			else
			{
				this.group_list.Insert(0, RunContext.getInstance().group);
			}
			this.comboBoxGroup.DataSource = this.group_list;
			this.comboBoxGroup.DisplayMember = "group_name";
			this.comboBoxGroup.ValueMember = "group_id";
		}
		/// <summary>
		/// The placeholder user carries id -1. If the user confirms without picking someone, the id
		/// check in CityInfoButton_Enter_Click rejects it.
		/// </summary>
		private void read()
		{
			List<UserInfoInfo> list = new List<UserInfoInfo>();
			UserInfoInfo userInfoInfo = new UserInfoInfo();
			userInfoInfo.user_id = -1;
			userInfoInfo.real_name = "-用户-";
			list.Add(userInfoInfo);
			CommonDataCache cache = CommonDataCache.getInstance();
			list.AddRange(cache.all_valid_user_list);
			this.comboBoxUser.DataSource = list;
			this.comboBoxUser.DisplayMember = "real_name";
			this.comboBoxUser.ValueMember = "user_id";
			this.weixinDB.get(this.weixin_id, this.weixin);
			// Copies the account's current owner id so it is kept alongside the loaded record.
			this.old_user_id = this.weixin.user_id;
			this.labelUserWeixin.Text = this.weixin.nick_name;
			this.Refresh();
		}
		private void CityInfoButton_Enter_Click(object sender, EventArgs e)
		{
			// A group value of 0 or less means the department placeholder is selected. The
			// department is then taken from the chosen user's cached record.
			int num = Convert.ToInt32(this.comboBoxGroup.SelectedValue);
			int num2 = Convert.ToInt32(this.comboBoxUser.SelectedValue);
			// Both user placeholders, -1 from read and 0 from the group handler, stop here with a
			// prompt.
			if (num2 <= 0)
			{
				CrmMessageBox.Show("请选择部门和工号", "提醒窗口");
				return;
			}
			if (num <= 0)
			{
				UserInfoInfo userInfoInfo = new UserInfoInfo();
				this.cache.getUserInfo(num2, userInfoInfo);
				num = userInfoInfo.group_id;
			}
			// Re-checked because the cached user record may still give a group id of 0 or less. In
			// that case nothing is saved and the form just closes.
			if (num > 0 && num2 > 0)
			{
				this.weixinDB.reAllocate(this.weixin_id, num, num2);
				// The seven table updates run off the UI thread, so Close does not wait for them.
				new System.Threading.Thread(() =>
				{
                    this.updateWeixin(num, num2);
				}).Start();
			}
			base.Close();
		}
        
        private void CityInfoButton_Cancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			UserSelectMoreForm userSelectMoreForm = new UserSelectMoreForm();
			userSelectMoreForm.ShowDialog();
			if (userSelectMoreForm.change && userSelectMoreForm.selected_user_list.Count > 0)
			{
				int num = userSelectMoreForm.selected_user_list[0];
				// The group is set before the user because changing the group reloads
				// comboBoxUser. Setting the user first would lose the selection. Only the first
				// user picked in the search dialog is used.
				this.comboBoxGroup.SelectedValue = this.userDB.getGroupId(num);
				this.comboBoxUser.SelectedValue = num;
			}
		}
		public void getGroupList()
		{
			List<UserGroupInfo> list = new List<UserGroupInfo>();
			list.AddRange(this.cache.valid_group_list);
			using (List<UserGroupInfo>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					UserGroupInfo current = enumerator.Current;
					// Groups are bucketed under their parent_id. For example, groups 5 and 6 with
					// parent 2 end up as map[2] = [5, 6], in cache order.
					if (this.map.ContainsKey(current.parent_id))
					{
						List<UserGroupInfo> list2 = (List<UserGroupInfo>)this.map[current.parent_id];
						list2.Add(current);
						// Removing and re-adding stores the same list object back under its key.
						this.map.Remove(current.parent_id);
						this.map.Add(current.parent_id, list2);
					}
					else
					{
						List<UserGroupInfo> list3 = new List<UserGroupInfo>();
						list3.Add(current);
						this.map.Add(current.parent_id, list3);
					}
				}
			}
		}
		/// <summary>
		/// Appends every descendant id depth-first, excluding group_id itself. If group_id has no
		/// entry in the map, nothing is added.
		/// </summary>
		public void getChildGroupList(int group_id, List<int> list)
		{
			if (!this.map.ContainsKey(group_id))
			{
				return;
			}
			List<UserGroupInfo> list2 = (List<UserGroupInfo>)this.map[group_id];
			foreach (UserGroupInfo current in list2)
			{
				list.Add(current.group_id);
				this.getChildGroupList(current.group_id, list);
			}
		}
		/// <summary>
		/// Adds a copy of the group with its name prefixed by level_id spaces and "∟", then
		/// recurses into its children at level_id + 1. At level 2 the prefix is two spaces followed
		/// by "∟". The copy keeps the undecorated names in the map unchanged.
		/// </summary>
		private void add_combobox_item(UserGroupInfo info, int level_id)
		{
			string text = "";
			int i;
			if (level_id != 0)
			{
				for (i = 0; i < level_id; i++)
				{
					text += " ";
				}
				text += "∟";
			}
			UserGroupInfo userGroupInfo = new UserGroupInfo();
			userGroupInfo.group_id = info.group_id;
			userGroupInfo.is_stat_score = info.is_stat_score;
			userGroupInfo.only_first_deal = info.only_first_deal;
			userGroupInfo.order_kind_id = info.order_kind_id;
			userGroupInfo.order_kind_name = info.order_kind_name;
			userGroupInfo.parent_id = info.parent_id;
			userGroupInfo.group_name = text + info.group_name;
			this.group_list.Add(userGroupInfo);
			if (!this.map.ContainsKey(info.group_id))
			{
				return;
			}
			List<UserGroupInfo> list = (List<UserGroupInfo>)this.map[info.group_id];
			using (List<UserGroupInfo>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					UserGroupInfo current = enumerator.Current;
					this.add_combobox_item(current, level_id + 1);
				}
			}
		}
		/// <summary>
		/// A value that cannot be converted leaves group_id at 0, and 0 lists every valid user. The
		/// placeholder here uses user id 0.
		/// </summary>
		private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			int group_id = 0;
			try
			{
				group_id = Convert.ToInt32(this.comboBoxGroup.SelectedValue);
			}
			catch (Exception)
			{
			}
			List<UserInfoInfo> list = new List<UserInfoInfo>();
			UserInfoInfo userInfoInfo = new UserInfoInfo();
			userInfoInfo.user_id = 0;
			userInfoInfo.real_name = "-用户-";
			list.Add(userInfoInfo);
			if (group_id > 0)
			{
				this.getUserList(group_id, list);
			}
			else
			{
				list.AddRange(this.cache.all_valid_user_list);
			}
			this.comboBoxUser.DataSource = list;
			this.comboBoxUser.DisplayMember = "real_name";
			this.comboBoxUser.ValueMember = "user_id";
			this.comboBoxUser.Refresh();
		}
		/// <summary>
		/// The chosen group is added after its descendants, so its own users are included. When
		/// online-only is checked, the database query replaces the cache lookup.
		/// </summary>
		private void getUserList(int group_id, List<UserInfoInfo> user_list)
		{
			List<int> list = new List<int>();
			this.getChildGroupList(group_id, list);
			list.Add(group_id);
			if (this.checkBoxOnlyOnline.Checked)
			{
				UserInfoDB userInfoDB = new UserInfoDB();
				userInfoDB.searchOnline(list, user_list);
				return;
			}
			this.cache.getUserListByGroup(list, user_list);
		}
		private void checkBoxOnlyOnline_CheckedChanged(object sender, EventArgs e)
		{
			// The sender and args are not used, so passing null just reloads the staff list for
			// the current department.
			this.comboBoxGroup_SelectedIndexChanged(null, null);
		}
        /// <summary>
        /// Each statement sets group_id and user_id on one table, matching rows on OWNER_UIN or UIN
        /// against the account's uin. Single quotes in the uin are doubled before it is embedded.
        /// </summary>
        private void updateWeixin(int group_id, int user_id)
        {
            SqlTools sql_tool = new SqlTools();
            string uin = ("" + this.weixin.uin).Replace("'", "''");
            sql_tool.execute("update weixin_rcontact set group_id =" + group_id + ",user_id =" + user_id + " where OWNER_UIN ='" + uin + "'");
            sql_tool.execute("update warn_message set group_id =" + group_id + ",user_id =" + user_id + " where UIN ='" + uin + "'");
            sql_tool.execute("update weixin_message set group_id =" + group_id + ",user_id =" + user_id + " where UIN ='" + uin + "'");
            sql_tool.execute("update weixin_money set group_id =" + group_id + ",user_id =" + user_id + " where OWNER_UIN ='" + uin + "'");
            sql_tool.execute("update weixin_record set group_id =" + group_id + ",user_id =" + user_id + " where UIN ='" + uin + "'");
            sql_tool.execute("update wx_add_quest_history set group_id =" + group_id + ",user_id =" + user_id + " where UIN ='" + uin + "'");
            sql_tool.execute("update wx_delete_history set group_id =" + group_id + ",user_id =" + user_id + " where OWNER_UIN ='" + uin + "'");
        }
        protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout. CancelButton maps Esc to the cancel button, and there is no
		/// AcceptButton, so Enter does not confirm.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ReAllocUserWeixinForm));
			this.labelUserWeixin = new Label();
			this.label2 = new Label();
			this.comboBoxUser = new ComboBox();
			this.CityInfoButton_Cancel = new Button();
			this.CityInfoButton_Enter = new Button();
			this.label1 = new Label();
			this.linkLabelSearch = new LinkLabel();
			this.comboBoxGroup = new ComboBox();
			this.toolTip1 = new ToolTip(this.components);
			this.label5 = new Label();
			this.checkBoxOnlyOnline = new CheckBox();
			this.label3 = new Label();
			base.SuspendLayout();
			this.labelUserWeixin.AutoSize = true;
			this.labelUserWeixin.Location = new Point(72, 21);
			this.labelUserWeixin.Name = "labelUserWeixin";
			this.labelUserWeixin.Size = new Size(65, 12);
			this.labelUserWeixin.TabIndex = 0;
			this.labelUserWeixin.Text = "客户名称：";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 52);
			this.label2.Name = "label2";
			this.label2.Size = new Size(53, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "部  门：";
			this.comboBoxUser.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxUser.FormattingEnabled = true;
			this.comboBoxUser.Location = new Point(72, 79);
			this.comboBoxUser.Name = "comboBoxUser";
			this.comboBoxUser.Size = new Size(126, 20);
			this.comboBoxUser.TabIndex = 4;
			this.CityInfoButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
			this.CityInfoButton_Cancel.DialogResult = DialogResult.Cancel;
			this.CityInfoButton_Cancel.FlatStyle = FlatStyle.Popup;
			this.CityInfoButton_Cancel.ForeColor = Color.White;
			this.CityInfoButton_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
			this.CityInfoButton_Cancel.Location = new Point(166, 140);
			this.CityInfoButton_Cancel.Name = "CityInfoButton_Cancel";
			this.CityInfoButton_Cancel.Size = new Size(70, 23);
			this.CityInfoButton_Cancel.TabIndex = 6;
			this.CityInfoButton_Cancel.Text = "取消";
			this.CityInfoButton_Cancel.UseVisualStyleBackColor = false;
			this.CityInfoButton_Cancel.Click += new EventHandler(this.CityInfoButton_Cancel_Click);
			this.CityInfoButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
			this.CityInfoButton_Enter.FlatStyle = FlatStyle.Popup;
			this.CityInfoButton_Enter.ForeColor = Color.White;
			this.CityInfoButton_Enter.ImageAlign = ContentAlignment.MiddleLeft;
			this.CityInfoButton_Enter.Location = new Point(72, 140);
			this.CityInfoButton_Enter.Name = "CityInfoButton_Enter";
			this.CityInfoButton_Enter.Size = new Size(70, 23);
			this.CityInfoButton_Enter.TabIndex = 5;
			this.CityInfoButton_Enter.Text = "确定";
			this.CityInfoButton_Enter.UseVisualStyleBackColor = false;
			this.CityInfoButton_Enter.Click += new EventHandler(this.CityInfoButton_Enter_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 21);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "微信号：";
			this.linkLabelSearch.AutoSize = true;
			this.linkLabelSearch.Location = new Point(249, 21);
			this.linkLabelSearch.Name = "linkLabelSearch";
			this.linkLabelSearch.Size = new Size(53, 12);
			this.linkLabelSearch.TabIndex = 1;
			this.linkLabelSearch.TabStop = true;
			this.linkLabelSearch.Text = "搜索工号";
			this.linkLabelSearch.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
			this.comboBoxGroup.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxGroup.FormattingEnabled = true;
			this.comboBoxGroup.Location = new Point(72, 48);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new Size(126, 20);
			this.comboBoxGroup.TabIndex = 2;
			this.comboBoxGroup.SelectedIndexChanged += new EventHandler(this.comboBoxGroup_SelectedIndexChanged);
			this.label5.AutoSize = true;
			this.label5.Location = new Point(21, 114);
			this.label5.Name = "label5";
			this.label5.Size = new Size(281, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "注：如果你的权限列不出分配的工号，请联系管理员";
			this.checkBoxOnlyOnline.AutoSize = true;
			this.checkBoxOnlyOnline.Location = new Point(206, 50);
			this.checkBoxOnlyOnline.Name = "checkBoxOnlyOnline";
			this.checkBoxOnlyOnline.Size = new Size(96, 16);
			this.checkBoxOnlyOnline.TabIndex = 3;
			this.checkBoxOnlyOnline.Text = "只列在线工号";
			this.checkBoxOnlyOnline.UseVisualStyleBackColor = true;
			this.checkBoxOnlyOnline.CheckedChanged += new EventHandler(this.checkBoxOnlyOnline_CheckedChanged);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 83);
			this.label3.Name = "label3";
			this.label3.Size = new Size(53, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "工  号：";
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(239, 239, 242);
			base.CancelButton = this.CityInfoButton_Cancel;
			base.ClientSize = new Size(320, 175);
			base.Controls.Add(this.CityInfoButton_Enter);
			base.Controls.Add(this.checkBoxOnlyOnline);
			base.Controls.Add(this.comboBoxGroup);
			base.Controls.Add(this.linkLabelSearch);
			base.Controls.Add(this.comboBoxUser);
			base.Controls.Add(this.CityInfoButton_Cancel);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.labelUserWeixin);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ReAllocUserWeixinForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
			this.Text = "分配微信号";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
