/*
 * Shows a paged, filterable grid of users, with toolbar and context-menu actions for adding,
 * editing, deleting, setting passwords and viewing privileges. The constructor loads the group
 * tree into a parent-to-children table and flattens it into an indented department list for the
 * filter combo box. It then fills the status, level and online filters, hides actions the cached
 * privileges do not allow, and runs the first search. Every reload goes through search(), which
 * counts matches, works out the page count, clamps the current page and binds one page of enriched
 * rows to the grid. The fields p, ps and total_page hold paging state shared by all navigation
 * handlers, and list holds the rows whose indexes match the grid's row indexes.
 */
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SampleDocking
{
	public class UserInfoListForm : Form
	{
		private System.ComponentModel.IContainer components;

		private DataGridView dataGridView_UserInfo;

		private ToolStrip toolStrip1;

		private ToolStripButton toolPrev;

		private Panel panel1;

		private Button searchButton;

		private TextBox searchBox;

		private Label label1;

		private ToolStripButton toolNew;

		private ToolStripButton toolDelete;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripButton toolNext;

		private Panel panel2;

		private ContextMenuStrip contextMenuStrip_UserInfo;

		private ToolStripMenuItem AddToolStripMenuItem;

		private ToolStripMenuItem DeleteToolStripMenuItem;

		private ToolStripMenuItem ModifyToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripLabel toolTotalCount;

		private ToolStripLabel toolTotalPage;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripMenuItem ToolBatDelete;

		private ToolStripButton toolDeleteMore;

		private ToolStripButton toolModify;

		private ToolStripButton toolRefresh;

		private ComboBox comboBoxGroupList;

		private ToolStripButton toolStripButtonPrivileges;

		private ToolStripMenuItem ToolStripMenuItemPrivlegesList;

		private LinkLabel linkLabelSetGroup;

		private ToolStripButton toolEnd;

		private ToolStripButton toolSetPassword;

		private ToolStripMenuItem ToolStripMenuItemSetPassword;

		private ComboBox comboBoxStatus;

		private ComboBox comboBoxLevel;

		private ComboBox comboBoxOnline;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripLabel toolStripLabel2;

		private ToolStripTextBox toolStripTextBox_page;

		private ToolStripLabel toolStripLabel3;

		private ToolStripTextBox toolStripTextBoxNumberPerPage;

		private ToolStripLabel toolStripLabel1;

		private ToolStripMenuItem ToolStripMenuItemBatAdd;

		/// <summary>
		/// Rows per page. It starts at 20 and is replaced by the per-page box whenever that box
		/// holds a positive number.
		/// </summary>
		private int ps = 20;

		/// <summary>
		/// Zero-based index of the page being shown. Handlers change it and search() pulls it back
		/// onto the last page.
		/// </summary>
		private int p = 0;

		/// <summary>
		/// Page count from the last search(), used by the next-page and last-page handlers as the
		/// upper bound for p.
		/// </summary>
		private int total_page = 0;

		/// <summary>
		/// Rows of the current page. The grid is bound directly to this list, so a grid row's Index
		/// is its position here.
		/// </summary>
		private List<UserInfoInfo> list;

		private UserInfoDB db = new UserInfoDB();

		/// <summary>
		/// Flattened, indented copies of the groups that back the department combo box, with a
		/// placeholder first.
		/// </summary>
		private List<UserGroupInfo> group_list = new List<UserGroupInfo>();

		/// <summary>
		/// Maps a parent group id to the list of its direct child groups. It is built by
		/// getGroupList() and walked by add_combobox_item() and getChildGroupList().
		/// </summary>
		public Hashtable map = new Hashtable();

		private UserGroupDB groupDB = new UserGroupDB();

		/// <summary>
		/// Holds the level placeholder plus every level read from the database, and backs both the
		/// level combo box and getLevelName().
		/// </summary>
		private List<UserLevelInfo> level_list = new List<UserLevelInfo>();

		private CommonDataCache cache = CommonDataCache.getInstance();

		/// <summary>
		/// getGroupList() must run before init(), because init() reads map to build the department
		/// list. check_privi() needs the toolbar and menu items that InitializeComponent() creates.
		/// </summary>
		public UserInfoListForm()
		{
			this.InitializeComponent();
			this.getGroupList();
			this.init();
			this.check_privi();
			this.toolStripTextBoxNumberPerPage.Text = this.ps.ToString();
			// Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
			System.IntPtr handle = this.dataGridView_UserInfo.Handle;
			this.search();
		}

		/// <summary>
		/// Linear lookup of a level's display name. An id not found in level_list gives an empty
		/// string.
		/// </summary>
		private string getLevelName(int level)
		{
			foreach (UserLevelInfo current in this.level_list)
			{
				if (current.level_id == level)
				{
					return current.level_name;
				}
			}
			return "";
		}

		/// <summary>
		/// Each group is appended under its parent_id in the order the database returns it, so
		/// child order in the combo box follows that order. Clearing first lets the table be
		/// rebuilt without duplicates.
		/// </summary>
		public void getGroupList()
		{
			this.map.Clear();
			List<UserGroupInfo> list = new List<UserGroupInfo>();
			this.groupDB.getAllRecord(list);
			foreach (UserGroupInfo current in list)
			{
				if (this.map.ContainsKey(current.parent_id))
				{
					List<UserGroupInfo> list2 = (List<UserGroupInfo>)this.map[current.parent_id];
					list2.Add(current);
					this.map.Remove(current.parent_id);
					this.map.Add(current.parent_id, list2);
				}
				else
				{
					List<UserGroupInfo> list2 = new List<UserGroupInfo>();
					list2.Add(current);
					this.map.Add(current.parent_id, list2);
				}
			}
		}

		/// <summary>
		/// Adds a copy of the group with a prefix that shows its depth, then recurses into its
		/// children, so each group appears directly above its own subtree. For example, a group at
		/// level_id 2 is shown as two spaces, the corner mark and its name, while top-level groups
		/// get no prefix. Copying keeps the prefixed name out of the objects held in map.
		/// </summary>
		private void add_combobox_item(UserGroupInfo info, int level_id)
		{
			string text = "";
			if (level_id != 0)
			{
				for (int i = 0; i < level_id; i++)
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
			foreach (UserGroupInfo current in list)
			{
				this.add_combobox_item(current, level_id + 1);
			}
		}

		/// <summary>
		/// Collects every descendant id of group_id into list, depth first. A group with no
		/// children adds nothing.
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
		/// For each privilege number the cache reports as missing, the matching toolbar button and
		/// context-menu item are hidden together, so neither path to the action stays visible.
		/// </summary>
		private void check_privi()
		{
			if (!this.cache.hasPrivi(17))
			{
				this.toolNew.Visible = false;
				this.AddToolStripMenuItem.Visible = false;
			}
			if (!this.cache.hasPrivi(16))
			{
				this.toolModify.Visible = false;
				this.ModifyToolStripMenuItem.Visible = false;
			}
			if (!this.cache.hasPrivi(14))
			{
				this.toolDelete.Visible = false;
				this.DeleteToolStripMenuItem.Visible = false;
			}
			if (!this.cache.hasPrivi(15))
			{
				this.toolDeleteMore.Visible = false;
				this.ToolBatDelete.Visible = false;
			}
			if (!this.cache.hasPrivi(78))
			{
				this.toolStripButtonPrivileges.Visible = false;
				this.ToolStripMenuItemPrivlegesList.Visible = false;
			}
			if (!this.cache.hasPrivi(3))
			{
				this.linkLabelSetGroup.Visible = false;
			}
			if (!this.cache.hasPrivi(586))
			{
				this.toolSetPassword.Visible = false;
				this.ToolStripMenuItemSetPassword.Visible = false;
			}
		}

		/// <summary>
		/// Each filter combo box begins with a placeholder whose value search() also uses as its
		/// default: group 0, status -1, level 0 and online -1. Only the groups keyed under parent 0
		/// are taken as roots of the department tree.
		/// </summary>
		private void init()
		{
			new List<UserGroupInfo>();
			UserGroupInfo userGroupInfo = new UserGroupInfo();
			userGroupInfo.group_id = 0;

            userGroupInfo.group_name = "-选择部门-";

            this.group_list.Add(userGroupInfo);
			if (this.map != null && this.map.Count > 0)
			{
				List<UserGroupInfo> list = (List<UserGroupInfo>)this.map[0];
				int level_id = 0;
				foreach (UserGroupInfo current in list)
				{
					this.add_combobox_item(current, level_id);
				}
			}
			this.comboBoxGroupList.DataSource = this.group_list;
			this.comboBoxGroupList.DisplayMember = "group_name";
			this.comboBoxGroupList.ValueMember = "group_id";
			List<AttributeInfo> list2 = new List<AttributeInfo>();
			AttributeInfo attributeInfo = new AttributeInfo();
			attributeInfo.val = -1;
            attributeInfo.name = "-状态-";
            list2.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 0;
            attributeInfo.name = "暂停";
            list2.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 1;
            attributeInfo.name = "正常";
            list2.Add(attributeInfo);
			this.comboBoxStatus.DataSource = list2;
			this.comboBoxStatus.ValueMember = "val";
			this.comboBoxStatus.DisplayMember = "name";
			// The placeholder is added before the database rows are appended, so it stays first in
			// the level list.
			UserLevelDB userLevelDB = new UserLevelDB();
			UserLevelInfo userLevelInfo = new UserLevelInfo();
			userLevelInfo.level_id = 0;
			userLevelInfo.level_name = "-员工等级-";
			this.level_list.Add(userLevelInfo);
			userLevelDB.getAllRecord(this.level_list);
			this.comboBoxLevel.DataSource = this.level_list;
			this.comboBoxLevel.DisplayMember = "level_name";
			this.comboBoxLevel.ValueMember = "level_id";
			List<AttributeInfo> list3 = new List<AttributeInfo>();
			attributeInfo = new AttributeInfo();
			attributeInfo.val = -1;
            attributeInfo.name = "-在线与否-";
            list3.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 0;
            attributeInfo.name = "离线";
            list3.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 1;
            attributeInfo.name = "在线";
            list3.Add(attributeInfo);
			this.comboBoxOnline.DataSource = list3;
			this.comboBoxOnline.DisplayMember = "name";
			this.comboBoxOnline.ValueMember = "val";
		}

		/// <summary>
		/// Reads the filters from the controls, counts matches, derives the page count and clamps
		/// p. It then updates the paging labels, fetches and enriches one page, and configures the
		/// grid columns.
		/// </summary>
		public void search()
		{
			if (this.list == null)
			{
				this.list = new List<UserInfoInfo>();
			}
			else
			{
				this.list = new List<UserInfoInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
			}
			// Blank or whitespace-only search text is passed on as null.
			string text = this.searchBox.Text;
			if (text == null || text.Trim().Equals(""))
			{
				text = null;
			}
			// Each combo value is read inside its own try. If the conversion fails, the variable
			// keeps its placeholder default.
			int num = 0;
			try
			{
				num = Convert.ToInt32(this.comboBoxGroupList.SelectedValue);
			}
			catch (Exception)
			{
			}
			UserGroupDB userGroupDB = new UserGroupDB();
			UserRoleDB userRoleDB = new UserRoleDB();
			this.dataGridView_UserInfo.DataSource = null;
			// The filter group ids are the selected group plus all its descendants, so choosing a
			// department also matches users in its sub-departments. With the placeholder selected,
			// the list stays empty.
			List<int> list = new List<int>();
			if (num > 0)
			{
				list.Add(num);
				this.getChildGroupList(num, list);
			}
			int num2 = -1;
			try
			{
				num2 = Convert.ToInt32(this.comboBoxStatus.SelectedValue);
			}
			catch (Exception)
			{
			}
			int num3 = 0;
			try
			{
				num3 = Convert.ToInt32(this.comboBoxLevel.SelectedValue);
			}
			catch (Exception)
			{
			}
			int num4 = -1;
			try
			{
				num4 = Convert.ToInt32(this.comboBoxOnline.SelectedValue);
			}
			catch (Exception)
			{
			}
			int num5 = this.db.searchCount(list, text, num2, num3, num4);
			// Ceiling division: 45 matches with ps 20 give 2 full pages plus a remainder of 5, so
			// total_page is 3.
			this.total_page = num5 / this.ps;
			if (num5 % this.ps > 0)
			{
				this.total_page++;
			}
			// Pulls p back onto the last page when it is past the end; for example, p 5 with 3
			// pages becomes 2. This also covers a last page that was emptied by deletion.
			if (this.p > this.total_page - 1)
			{
				this.p = this.total_page - 1;
			}
            this.toolTotalCount.Text = "共:" + num5 + "条记录";
			this.toolTotalPage.Text = string.Concat(new object[]
			{
				"当前第",
				this.p + 1,
				"页/共",
				this.total_page,
                "页"
			});
			this.toolStripTextBox_page.Text = (this.p + 1).ToString();
			// With no matches, the grid stays unbound because DataSource was cleared above, and no
			// row query is made.
			if (num5 == 0)
			{
				return;
			}
			this.db.search(list, text, num2, num3, num4, this.list, this.ps, this.p);
			// supply() rewrites the display fields of each row in place before binding, so the
			// grid shows names rather than ids.
			foreach (UserInfoInfo current in this.list)
			{
				this.supply(current);
			}
			// Columns are generated from UserInfoInfo's public properties, so each name used below
			// must match one of them. An unknown name makes the indexer return null, and the next
			// member access throws. Shown columns take consecutive DisplayIndex values in the
			// order they are set here.
			int displayIndex = 0;
			this.dataGridView_UserInfo.DataSource = this.list;
			this.dataGridView_UserInfo.Columns["online"].Visible = false;
			this.dataGridView_UserInfo.Columns["public_weixin_password"].Visible = false;
			this.dataGridView_UserInfo.Columns["use_private_weixin"].Visible = false;
			this.dataGridView_UserInfo.Columns["alter_user_id"].Visible = false;
			this.dataGridView_UserInfo.Columns["customer_child_source_limit"].Visible = false;
			this.dataGridView_UserInfo.Columns["order_status_limit"].Visible = false;
			this.dataGridView_UserInfo.Columns["relation_user_id"].Visible = false;
			this.dataGridView_UserInfo.Columns["user_id"].HeaderText = "用户ID";
			this.dataGridView_UserInfo.Columns["user_id"].Width = 60;
			this.dataGridView_UserInfo.Columns["user_id"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["user_name"].HeaderText = "登陆名";
			this.dataGridView_UserInfo.Columns["user_name"].Width = 60;
			this.dataGridView_UserInfo.Columns["user_name"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["real_name"].HeaderText = "真实姓名";
			this.dataGridView_UserInfo.Columns["real_name"].Width = 65;
			this.dataGridView_UserInfo.Columns["real_name"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["password"].Visible = false;
			this.dataGridView_UserInfo.Columns["answer"].Visible = false;
			this.dataGridView_UserInfo.Columns["email"].Visible = false;
			this.dataGridView_UserInfo.Columns["customer_status_limit"].Visible = false;
			this.dataGridView_UserInfo.Columns["qq"].HeaderText = "QQ/座机号";
			this.dataGridView_UserInfo.Columns["qq"].Width = 80;
			this.dataGridView_UserInfo.Columns["qq"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["telephone"].HeaderText = "电话";
			this.dataGridView_UserInfo.Columns["telephone"].Width = 90;
			this.dataGridView_UserInfo.Columns["telephone"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["role_id"].Visible = false;
			this.dataGridView_UserInfo.Columns["group_id"].Visible = false;
			this.dataGridView_UserInfo.Columns["last_login_server_id"].Visible = false;
			this.dataGridView_UserInfo.Columns["ip"].HeaderText = "限制IP";
			this.dataGridView_UserInfo.Columns["ip"].Width = 90;
			this.dataGridView_UserInfo.Columns["ip"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["role_name"].HeaderText = "角色";
			this.dataGridView_UserInfo.Columns["role_name"].Width = 70;
			this.dataGridView_UserInfo.Columns["role_name"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["group_name"].HeaderText = "部门";
			this.dataGridView_UserInfo.Columns["group_name"].Width = 110;
			this.dataGridView_UserInfo.Columns["group_name"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["level"].Visible = false;
			this.dataGridView_UserInfo.Columns["status"].Visible = false;
			this.dataGridView_UserInfo.Columns["status_name"].HeaderText = "状态";
			this.dataGridView_UserInfo.Columns["status_name"].Width = 70;
			this.dataGridView_UserInfo.Columns["status_name"].DisplayIndex = displayIndex++;
			// This column displays the level name that supply() writes into the question field.
			this.dataGridView_UserInfo.Columns["question"].HeaderText = "员工等级";
			this.dataGridView_UserInfo.Columns["question"].Width = 65;
			this.dataGridView_UserInfo.Columns["question"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["type_id"].Visible = false;
			this.dataGridView_UserInfo.Columns["reg_date"].HeaderText = "入职时间";
			this.dataGridView_UserInfo.Columns["reg_date"].Width = 80;
			this.dataGridView_UserInfo.Columns["reg_date"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["group_public_customer_kind"].HeaderText = "可看公共客户分类";
			this.dataGridView_UserInfo.Columns["group_public_customer_kind"].Width = 120;
			this.dataGridView_UserInfo.Columns["group_public_customer_kind"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["customer_source_limit"].HeaderText = "客户来源限制";
			this.dataGridView_UserInfo.Columns["customer_source_limit"].Width = 90;
			this.dataGridView_UserInfo.Columns["customer_source_limit"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["group_id_limit"].HeaderText = "访问部门ID限制";
			this.dataGridView_UserInfo.Columns["group_id_limit"].Width = 130;
			this.dataGridView_UserInfo.Columns["group_id_limit"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["public_weixin_user"].HeaderText = "微信客服名";
			this.dataGridView_UserInfo.Columns["public_weixin_user"].Width = 100;
			this.dataGridView_UserInfo.Columns["public_weixin_user"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["last_login_date"].HeaderText = "最后登陆时间";
			this.dataGridView_UserInfo.Columns["last_login_date"].Width = 110;
			this.dataGridView_UserInfo.Columns["last_login_date"].DisplayIndex = displayIndex++;
			this.dataGridView_UserInfo.Columns["last_login_ip"].HeaderText = "最后登陆IP";
			this.dataGridView_UserInfo.Columns["last_login_ip"].Width = 90;
			this.dataGridView_UserInfo.Columns["last_login_ip"].DisplayIndex = displayIndex++;
		}

		/// <summary>
		/// Fills the display fields of one user in place from group, role, level and cache data. It
		/// is called for every fetched row and again after an edit.
		/// </summary>
		private void supply(UserInfoInfo user)
		{
			UserGroupDB userGroupDB = new UserGroupDB();
			UserRoleDB userRoleDB = new UserRoleDB();
			UserGroupInfo userGroupInfo = new UserGroupInfo();
			userGroupDB.get(user.group_id, userGroupInfo);
			user.group_name = userGroupInfo.group_name;
			// Only one parent level is shown: a group under a parent reads parent/child, and
			// further ancestors are not added.
			if (userGroupInfo.parent_id != 0)
			{
				UserGroupInfo userGroupInfo2 = new UserGroupInfo();
				userGroupDB.get(userGroupInfo.parent_id, userGroupInfo2);
				user.group_name = userGroupInfo2.group_name + "/" + userGroupInfo.group_name;
			}
			// Level 0 is the placeholder id, so only positive levels are looked up.
			if (user.level > 0)
			{
				user.question = this.getLevelName(user.level);
			}
			UserRoleInfo userRoleInfo = new UserRoleInfo();
			userRoleDB.get(user.role_id, userRoleInfo);
			user.role_name = userRoleInfo.role_name;
			// Any status other than 1 gets the paused label.
			if (user.status == 1)
			{
                user.status_name = "正常";
            }
			else
			{
                user.status_name = "暂停";
            }
			// Turns a comma-separated list of customer property ids into their names from the
			// cache. For example, 3,x,5 drops the non-numeric part and becomes the names for 3 and
			// 5 joined by a comma. If an exception occurs partway through, the names gathered so
			// far are kept.
			if (!Tools.isNull(user.group_public_customer_kind))
			{
				string[] array = user.group_public_customer_kind.Split(new char[]
				{
					','
				});
				if (array.Length > 0)
				{
					user.group_public_customer_kind = "";
					try
					{
						for (int i = 0; i < array.Length; i++)
						{
							if (Tools.IsNumber(array[i]))
							{
								int val = Convert.ToInt32(array[i]);
								string customerProperty = this.cache.getCustomerProperty(val);
								if (user.group_public_customer_kind.Length > 0)
								{
									user.group_public_customer_kind += ",";
								}
								user.group_public_customer_kind += customerProperty;
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			// Keeps only the text before the first space, dropping a time part that follows the
			// date. A value without a space is left unchanged.
			int num = user.reg_date.IndexOf(" ");
			if (num != -1)
			{
				user.reg_date = user.reg_date.Substring(0, num);
			}
		}

		/// <summary>
		/// A new search always starts from the first page.
		/// </summary>
		private void searchButton_Click(object sender, EventArgs e)
		{
			this.dataGridView_UserInfo.DataSource = null;
			this.p = 0;
			this.search();
		}

		/// <summary>
		/// After the add dialog closes, the list reloads from page one so the new user can appear.
		/// </summary>
		private void toolNew_Click(object sender, EventArgs e)
		{
			new UserInfoModifyForm
			{
				Text = "添加用户"
			}.ShowDialog();
			this.toolRefresh_Click(null, null);
		}

		/// <summary>
		/// This handler is also bound to the grid's double-click, so the visibility check stops
		/// users without the edit privilege from opening the editor that way.
		/// </summary>
		private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.toolModify.Visible)
			{
				return;
			}
			DataGridViewRow currentRow = this.dataGridView_UserInfo.CurrentRow;
			if (currentRow == null)
			{
				return;
			}
			int index = currentRow.Index;
			UserInfoInfo user_info = this.list[index];
			new UserInfoModifyForm(user_info.user_id)
			{
				Text = "修改用户"
			}.ShowDialog();
			// Reloads the edited record into the same object and re-enriches it. Refresh repaints
			// without a new query, so the page and row position are kept.
			UserInfoDB userInfoDB = new UserInfoDB();
			userInfoDB.get(user_info.user_id, user_info);
			this.supply(user_info);
			this.dataGridView_UserInfo.Refresh();
		}

		/// <summary>
		/// Deletes the current row after confirmation, logs the result, then reloads the current
		/// page; if that page becomes empty, search() moves p back. For example, with 41 users, ps
		/// 20 and page 3 shown, deleting one leaves 2 pages and p drops from 2 to 1.
		/// </summary>
		private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DataGridViewRow currentRow = this.dataGridView_UserInfo.CurrentRow;
			if (currentRow == null)
			{
				return;
			}
			if (CrmMessageBox.Show("你确认要删除所选择的用户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			int index = currentRow.Index;
			UserInfoInfo userInfoInfo = this.list[index];
			int num = this.db.delete(userInfoInfo.user_id);
			LogUtils.deleteLog(num, "用户", userInfoInfo.user_id);
			this.dataGridView_UserInfo.DataSource = null;
			this.search();
		}

		private void toolPrev_Click(object sender, EventArgs e)
		{
			if (this.p > 0)
			{
				this.p--;

                this.dataGridView_UserInfo.DataSource = null;

                this.search();
			}
		}

		private void toolNext_Click(object sender, EventArgs e)
		{
			if (this.p < this.total_page - 1)
			{
				this.p++;
				this.dataGridView_UserInfo.DataSource = null;
				this.search();
			}
		}

		/// <summary>
		/// Deletes every selected row after a single confirmation, logging each deletion, and
		/// reloads once after the loop. Rows are found through list by index, so the loop must
		/// finish before search() replaces list.
		/// </summary>
		private void ToolBatDelete_Click(object sender, EventArgs e)
		{
			DataGridViewSelectedRowCollection selectedRows = this.dataGridView_UserInfo.SelectedRows;
			if (selectedRows == null)
			{
				return;
			}
			if (selectedRows.Count == 0)
			{
				return;
			}
			if (CrmMessageBox.Show("你确认要删除所选择的用户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			for (int i = 0; i < selectedRows.Count; i++)
			{
				DataGridViewRow dataGridViewRow = selectedRows[i];
				if (dataGridViewRow == null)
				{
					return;
				}
				int index = dataGridViewRow.Index;
				UserInfoInfo userInfoInfo = this.list[index];
				int num = this.db.delete(userInfoInfo.user_id);
				LogUtils.deleteLog(num, "用户", userInfoInfo.user_id);
			}
			this.dataGridView_UserInfo.DataSource = null;
			this.search();
		}

		/// <summary>
		/// Public, and also called after the add dialogs close and on Enter in the search and
		/// per-page boxes. It always returns to the first page.
		/// </summary>
		public void toolRefresh_Click(object sender, EventArgs e)
		{
			this.p = 0;
			this.dataGridView_UserInfo.DataSource = null;
			this.search();
		}

		/// <summary>
		/// Wired to both the search box and the per-page box, so Enter in either one reloads from
		/// page one using the current ps.
		/// </summary>
		private void searchBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.toolRefresh_Click(null, null);
			}
		}

		/// <summary>
		/// Opens the privilege view for the user in the current row.
		/// </summary>
		private void toolStripLabelPrivileges_Click(object sender, EventArgs e)
		{
			DataGridViewRow currentRow = this.dataGridView_UserInfo.CurrentRow;
			if (currentRow == null)
			{
				return;
			}
			int index = currentRow.Index;
			UserInfoInfo userInfoInfo = this.list[index];
			UserPrivilegeDetailForm userPrivilegeDetailForm = new UserPrivilegeDetailForm(userInfoInfo.user_id);
			userPrivilegeDetailForm.ShowDialog();
		}

		/// <summary>
		/// A right-click makes the clicked cell current, so the context menu acts on that row. When
		/// more than one row is selected, the selection is left alone so batch delete still sees
		/// it. Header clicks carry index -1 and are ignored.
		/// </summary>
		private void dataGridView_UserInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
			{
				DataGridViewSelectedRowCollection selectedRows = this.dataGridView_UserInfo.SelectedRows;
				if (selectedRows.Count > 1)
				{
					return;
				}
				this.dataGridView_UserInfo.CurrentCell = this.dataGridView_UserInfo[e.ColumnIndex, e.RowIndex];
			}
		}

		private void linkLabelSetGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			UserGroupSettingForm userGroupSettingForm = new UserGroupSettingForm();
			userGroupSettingForm.ShowDialog();
		}

		/// <summary>
		/// Jumps to the last page. With one page or none, nothing happens.
		/// </summary>
		private void toolEnd_Click(object sender, EventArgs e)
		{
			if (this.total_page > 1)
			{
				this.p = this.total_page - 1;
				this.search();
			}
		}

		/// <summary>
		/// Opens the password dialog keyed by the user's login name rather than the user id.
		/// </summary>
		private void toolSetPassword_Click(object sender, EventArgs e)
		{
			DataGridViewRow currentRow = this.dataGridView_UserInfo.CurrentRow;
			if (currentRow == null)
			{
				return;
			}
			int index = currentRow.Index;
			UserInfoInfo userInfoInfo = this.list[index];
			SetNewPasswordForm setNewPasswordForm = new SetNewPasswordForm(userInfoInfo.user_name);
			setNewPasswordForm.ShowDialog();
		}

		/// <summary>
		/// Runs after each binding, with row i matching list[i]. Paused users (status 0) are
		/// greyed, online users get blue name cells, and rows alternate between two background
		/// colours.
		/// </summary>
		private void dataGridView_UserInfo_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			for (int i = 0; i < this.list.Count; i++)
			{
				if (this.list[i].status == 0)
				{
					this.dataGridView_UserInfo.Rows[i].DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 128);
				}
				if (this.list[i].online == 1)
				{
					this.dataGridView_UserInfo.Rows[i].Cells["user_name"].Style.ForeColor = Color.Blue;
					this.dataGridView_UserInfo.Rows[i].Cells["real_name"].Style.ForeColor = Color.Blue;
				}
				if (i % 2 == 0)
				{
					this.dataGridView_UserInfo.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
				}
				else
				{
					this.dataGridView_UserInfo.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
				}
			}
		}

		/// <summary>
		/// Converts the one-based page number typed by the user into p, never below 0. search()
		/// clamps a value past the end, so typing 7 with 3 pages shows page 3. Non-numeric text
		/// leaves p unchanged and no search runs.
		/// </summary>
		private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					this.p = Math.Max(0, Convert.ToInt32(this.toolStripTextBox_page.Text) - 1);
				}
				catch (Exception)
				{
					return;
				}
				this.search();
			}
		}

		/// <summary>
		/// Only updates ps; the new size takes effect at the next search, for example on Enter,
		/// which is wired to searchBox_KeyDown. A parse failure or a size of 0 or less falls back
		/// to Config.CUSTOMER_NUMBER_PER_PAGE. Setting this box's text in the constructor also runs
		/// this handler.
		/// </summary>
		private void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs e)
		{
			if (!Tools.IsNumber(this.toolStripTextBoxNumberPerPage.Text))
			{
				return;
			}
			try
			{
				this.ps = Convert.ToInt32(this.toolStripTextBoxNumberPerPage.Text);
			}
			catch (Exception)
			{
				this.ps = Config.CUSTOMER_NUMBER_PER_PAGE;
			}
			if (this.ps <= 0)
			{
				this.ps = Config.CUSTOMER_NUMBER_PER_PAGE;
			}
		}

		/// <summary>
		/// Reloads from page one after the batch-add dialog closes, so the added users appear.
		/// </summary>
		private void ToolStripMenuItemBatAdd_Click(object sender, EventArgs e)
		{
			new UserInfoBatAddForm().ShowDialog();
			this.toolRefresh_Click(null, null);
		}

		/// <summary>
		/// Disposes the designer container, which owns the context menu, before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates, lays out and wires the controls. Several buttons and menu items share a single
		/// handler, the grid's double-click opens the editor, and the per-page box's Enter key goes
		/// to searchBox_KeyDown. The grid is read-only with full-row selection, so SelectedRows
		/// holds whole rows for batch delete.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UserInfoListForm));
			this.dataGridView_UserInfo = new DataGridView();
			this.contextMenuStrip_UserInfo = new ContextMenuStrip(this.components);
			this.AddToolStripMenuItem = new ToolStripMenuItem();
			this.DeleteToolStripMenuItem = new ToolStripMenuItem();
			this.ToolBatDelete = new ToolStripMenuItem();
			this.ModifyToolStripMenuItem = new ToolStripMenuItem();
			this.ToolStripMenuItemSetPassword = new ToolStripMenuItem();
			this.ToolStripMenuItemPrivlegesList = new ToolStripMenuItem();
			this.ToolStripMenuItemBatAdd = new ToolStripMenuItem();
			this.toolStrip1 = new ToolStrip();
			this.toolTotalCount = new ToolStripLabel();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.toolTotalPage = new ToolStripLabel();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolNew = new ToolStripButton();
			this.toolDelete = new ToolStripButton();
			this.toolModify = new ToolStripButton();
			this.toolDeleteMore = new ToolStripButton();
			this.toolSetPassword = new ToolStripButton();
			this.toolStripButtonPrivileges = new ToolStripButton();
			this.toolRefresh = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolPrev = new ToolStripButton();
			this.toolNext = new ToolStripButton();
			this.toolEnd = new ToolStripButton();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.toolStripLabel2 = new ToolStripLabel();
			this.toolStripTextBox_page = new ToolStripTextBox();
			this.toolStripLabel3 = new ToolStripLabel();
			this.toolStripTextBoxNumberPerPage = new ToolStripTextBox();
			this.toolStripLabel1 = new ToolStripLabel();
			this.panel1 = new Panel();
			this.comboBoxOnline = new ComboBox();
			this.comboBoxLevel = new ComboBox();
			this.linkLabelSetGroup = new LinkLabel();
			this.comboBoxStatus = new ComboBox();
			this.comboBoxGroupList = new ComboBox();
			this.searchButton = new Button();
			this.searchBox = new TextBox();
			this.label1 = new Label();
			this.panel2 = new Panel();
			((ISupportInitialize)this.dataGridView_UserInfo).BeginInit();
			this.contextMenuStrip_UserInfo.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			this.dataGridView_UserInfo.BackgroundColor = Color.FromArgb(239, 239, 242);
			this.dataGridView_UserInfo.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			this.dataGridView_UserInfo.ColumnHeadersHeight = 27;
			this.dataGridView_UserInfo.ContextMenuStrip = this.contextMenuStrip_UserInfo;
			this.dataGridView_UserInfo.Dock = DockStyle.Fill;
			this.dataGridView_UserInfo.Location = new Point(0, 0);
			this.dataGridView_UserInfo.Name = "dataGridView_UserInfo";
			this.dataGridView_UserInfo.ReadOnly = true;
			this.dataGridView_UserInfo.RowHeadersWidth = 25;
			this.dataGridView_UserInfo.RowTemplate.Height = 23;
			this.dataGridView_UserInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_UserInfo.Size = new Size(878, 249);
			this.dataGridView_UserInfo.TabIndex = 0;
			this.dataGridView_UserInfo.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_UserInfo_CellMouseDown);
			this.dataGridView_UserInfo.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_UserInfo_DataBindingComplete);
			this.dataGridView_UserInfo.DoubleClick += new EventHandler(this.ModifyToolStripMenuItem_Click);
			this.contextMenuStrip_UserInfo.Items.AddRange(new ToolStripItem[]
			{
				this.AddToolStripMenuItem,
				this.DeleteToolStripMenuItem,
				this.ToolBatDelete,
				this.ModifyToolStripMenuItem,
				this.ToolStripMenuItemSetPassword,
				this.ToolStripMenuItemPrivlegesList,
				this.ToolStripMenuItemBatAdd
			});
			this.contextMenuStrip_UserInfo.Name = "contextMenuStrip_UserInfo";
			this.contextMenuStrip_UserInfo.Size = new Size(137, 158);
			this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
			this.AddToolStripMenuItem.Size = new Size(136, 22);
			this.AddToolStripMenuItem.Text = "新建";
			this.AddToolStripMenuItem.Click += new EventHandler(this.toolNew_Click);
			this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
			this.DeleteToolStripMenuItem.Size = new Size(136, 22);
			this.DeleteToolStripMenuItem.Text = "删除";
			this.DeleteToolStripMenuItem.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
			this.ToolBatDelete.Name = "ToolBatDelete";
			this.ToolBatDelete.Size = new Size(136, 22);
			this.ToolBatDelete.Text = "批量删除";
			this.ToolBatDelete.Click += new EventHandler(this.ToolBatDelete_Click);
			this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
			this.ModifyToolStripMenuItem.Size = new Size(136, 22);
			this.ModifyToolStripMenuItem.Text = "修改";
			this.ModifyToolStripMenuItem.Click += new EventHandler(this.ModifyToolStripMenuItem_Click);
			this.ToolStripMenuItemSetPassword.Name = "ToolStripMenuItemSetPassword";
			this.ToolStripMenuItemSetPassword.Size = new Size(136, 22);
			this.ToolStripMenuItemSetPassword.Text = "设置密码";
			this.ToolStripMenuItemSetPassword.Click += new EventHandler(this.toolSetPassword_Click);
			this.ToolStripMenuItemPrivlegesList.Name = "ToolStripMenuItemPrivlegesList";
			this.ToolStripMenuItemPrivlegesList.Size = new Size(136, 22);
			this.ToolStripMenuItemPrivlegesList.Text = "拥有的权限";
			this.ToolStripMenuItemPrivlegesList.Click += new EventHandler(this.toolStripLabelPrivileges_Click);
			this.ToolStripMenuItemBatAdd.Name = "ToolStripMenuItemBatAdd";
			this.ToolStripMenuItemBatAdd.Size = new Size(136, 22);
			this.ToolStripMenuItemBatAdd.Text = "批量加工号";
			this.ToolStripMenuItemBatAdd.Click += new EventHandler(this.ToolStripMenuItemBatAdd_Click);
			this.toolStrip1.BackColor = Color.White;
			this.toolStrip1.Dock = DockStyle.Bottom;
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.toolTotalCount,
				this.toolStripSeparator3,
				this.toolTotalPage,
				this.toolStripSeparator2,
				this.toolNew,
				this.toolDelete,
				this.toolModify,
				this.toolDeleteMore,
				this.toolSetPassword,
				this.toolStripButtonPrivileges,
				this.toolRefresh,
				this.toolStripSeparator1,
				this.toolPrev,
				this.toolNext,
				this.toolEnd,
				this.toolStripSeparator4,
				this.toolStripLabel2,
				this.toolStripTextBox_page,
				this.toolStripLabel3,
				this.toolStripTextBoxNumberPerPage,
				this.toolStripLabel1
			});
			this.toolStrip1.Location = new Point(0, 308);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
			this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new Size(878, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			this.toolTotalCount.Name = "toolTotalCount";
			this.toolTotalCount.Size = new Size(83, 22);
			this.toolTotalCount.Text = "record count";
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 25);
			this.toolTotalPage.Name = "toolTotalPage";
			this.toolTotalPage.Size = new Size(38, 22);
			this.toolTotalPage.Text = "page";
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			this.toolNew.Name = "toolNew";
			this.toolNew.Size = new Size(36, 22);
			this.toolNew.Text = "新建";
			this.toolNew.Click += new EventHandler(this.toolNew_Click);
			this.toolDelete.Name = "toolDelete";
			this.toolDelete.Size = new Size(36, 22);
			this.toolDelete.Text = "删除";
			this.toolDelete.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
			this.toolModify.Name = "toolModify";
			this.toolModify.Size = new Size(36, 22);
			this.toolModify.Text = "修改";
			this.toolModify.Click += new EventHandler(this.ModifyToolStripMenuItem_Click);
			this.toolDeleteMore.Name = "toolDeleteMore";
			this.toolDeleteMore.Size = new Size(60, 22);
			this.toolDeleteMore.Text = "批量删除";
			this.toolDeleteMore.Click += new EventHandler(this.ToolBatDelete_Click);
			this.toolSetPassword.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolSetPassword.Image = (Image)resources.GetObject("toolSetPassword.Image");
			this.toolSetPassword.ImageTransparentColor = Color.Magenta;
			this.toolSetPassword.Name = "toolSetPassword";
			this.toolSetPassword.Size = new Size(60, 22);
			this.toolSetPassword.Text = "设置密码";
			this.toolSetPassword.Click += new EventHandler(this.toolSetPassword_Click);
			this.toolStripButtonPrivileges.Name = "toolStripButtonPrivileges";
			this.toolStripButtonPrivileges.Size = new Size(72, 22);
			this.toolStripButtonPrivileges.Text = "拥有的权限";
			this.toolStripButtonPrivileges.Click += new EventHandler(this.toolStripLabelPrivileges_Click);
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new Size(36, 22);
			this.toolRefresh.Text = "刷新";
			this.toolRefresh.Click += new EventHandler(this.toolRefresh_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			this.toolPrev.Name = "toolPrev";
			this.toolPrev.Size = new Size(36, 22);
			this.toolPrev.Text = "上页";
			this.toolPrev.Click += new EventHandler(this.toolPrev_Click);
			this.toolNext.Name = "toolNext";
			this.toolNext.Size = new Size(36, 22);
			this.toolNext.Text = "下页";
			this.toolNext.Click += new EventHandler(this.toolNext_Click);
			this.toolEnd.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolEnd.Image = (Image)resources.GetObject("toolEnd.Image");
			this.toolEnd.ImageTransparentColor = Color.Magenta;
			this.toolEnd.Name = "toolEnd";
			this.toolEnd.Size = new Size(36, 22);
			this.toolEnd.Text = "末页";
			this.toolEnd.Click += new EventHandler(this.toolEnd_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new Size(6, 25);
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new Size(20, 22);
			this.toolStripLabel2.Text = "第";
			this.toolStripTextBox_page.BorderStyle = BorderStyle.FixedSingle;
			this.toolStripTextBox_page.Name = "toolStripTextBox_page";
			this.toolStripTextBox_page.Size = new Size(30, 25);
			this.toolStripTextBox_page.KeyDown += new KeyEventHandler(this.toolStripTextBox_page_KeyDown);
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new Size(20, 22);
			this.toolStripLabel3.Text = "页";
			this.toolStripTextBoxNumberPerPage.BorderStyle = BorderStyle.FixedSingle;
			this.toolStripTextBoxNumberPerPage.MaxLength = 6;
			this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
			this.toolStripTextBoxNumberPerPage.Size = new Size(30, 25);
			this.toolStripTextBoxNumberPerPage.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
			this.toolStripTextBoxNumberPerPage.TextChanged += new EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new Size(37, 22);
			this.toolStripLabel1.Text = "条/页";
			this.panel1.Controls.Add(this.comboBoxOnline);
			this.panel1.Controls.Add(this.comboBoxLevel);
			this.panel1.Controls.Add(this.linkLabelSetGroup);
			this.panel1.Controls.Add(this.comboBoxStatus);
			this.panel1.Controls.Add(this.comboBoxGroupList);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.searchBox);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(878, 59);
			this.panel1.TabIndex = 3;
			this.comboBoxOnline.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxOnline.FormattingEnabled = true;
			this.comboBoxOnline.Location = new Point(517, 20);
			this.comboBoxOnline.Name = "comboBoxOnline";
			this.comboBoxOnline.Size = new Size(78, 20);
			this.comboBoxOnline.TabIndex = 5;
			this.comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxLevel.FormattingEnabled = true;
			this.comboBoxLevel.Location = new Point(417, 20);
			this.comboBoxLevel.Name = "comboBoxLevel";
			this.comboBoxLevel.Size = new Size(92, 20);
			this.comboBoxLevel.TabIndex = 4;
			this.linkLabelSetGroup.AutoSize = true;
			this.linkLabelSetGroup.Location = new Point(680, 24);
			this.linkLabelSetGroup.Name = "linkLabelSetGroup";
			this.linkLabelSetGroup.Size = new Size(53, 12);
			this.linkLabelSetGroup.TabIndex = 6;
			this.linkLabelSetGroup.TabStop = true;
			this.linkLabelSetGroup.Text = "设置部门";
			this.linkLabelSetGroup.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSetGroup_LinkClicked);
			this.comboBoxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxStatus.FormattingEnabled = true;
			this.comboBoxStatus.Location = new Point(325, 20);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new Size(83, 20);
			this.comboBoxStatus.TabIndex = 3;
			this.comboBoxGroupList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxGroupList.FormattingEnabled = true;
			this.comboBoxGroupList.Location = new Point(196, 20);
			this.comboBoxGroupList.Name = "comboBoxGroupList";
			this.comboBoxGroupList.Size = new Size(119, 20);
			this.comboBoxGroupList.TabIndex = 2;
			this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
			this.searchButton.FlatStyle = FlatStyle.Popup;
			this.searchButton.ForeColor = Color.White;
			this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
			this.searchButton.Location = new Point(602, 19);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new Size(75, 23);
			this.searchButton.TabIndex = 7;
			this.searchButton.Text = "搜索";
			this.searchButton.UseVisualStyleBackColor = false;
			this.searchButton.Click += new EventHandler(this.searchButton_Click);
			this.searchBox.BorderStyle = BorderStyle.FixedSingle;
			this.searchBox.Location = new Point(91, 20);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new Size(96, 21);
			this.searchBox.TabIndex = 1;
			this.searchBox.WordWrap = false;
			this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "搜索用户：";
			this.panel2.Controls.Add(this.dataGridView_UserInfo);
			this.panel2.Dock = DockStyle.Fill;
			this.panel2.Location = new Point(0, 59);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(878, 249);
			this.panel2.TabIndex = 4;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(239, 239, 242);
			this.ClientSize = new Size(878, 333);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "UserInfoListForm";
			this.Tag = "61";
			this.Text = "UserInfo List";
			((ISupportInitialize)this.dataGridView_UserInfo).EndInit();
			this.contextMenuStrip_UserInfo.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
