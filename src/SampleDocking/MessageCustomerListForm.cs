/*
 * Shows a paged, filterable list of customer records in a grid on the left of a split panel, and
 * loads a chat-history form into the right panel when a row is clicked. On construction,
 * getGroupList builds map, an index from parent id to child groups of the department tree,
 * restricted by the user's group limit when one is set. setSeachBox then turns that index into an
 * indented department dropdown and fills the user and property dropdowns, and search runs the
 * first query. search reads every filter control, asks CustomerNewDB for a total count and then
 * for one page into mList, fills display fields through supply, and binds mList to the grid. The
 * page index p, page size ps and total_page are shared by search and the toolbar handlers, which
 * set p and then call search again.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using com.solvetec.crm;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
	/// <summary>
	/// Keeps all search state in fields, so the grid, mList and the paging counters stay in step
	/// only while every reload goes through search.
	/// </summary>
	public class MessageCustomerListForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows per page; toolStripTextBox_Number_TextChanged changes it and falls back to 20 for
		/// any value that is not positive.
		/// </summary>
		private int ps = 20;
		/// <summary>
		/// Zero-based current page, clamped by search into 0..total_page-1 before the page query
		/// runs.
		/// </summary>
		private int p = 0;
		/// <summary>
		/// Page count from the last search; toolNext_Click reads it to decide whether a next page
		/// exists.
		/// </summary>
		private int total_page = 0;
		/// <summary>
		/// Items bound to comboBoxGroup: a placeholder with id 0 followed by the tree in
		/// depth-first order with indented names. setSeachBox replaces the list each time it runs.
		/// </summary>
		private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
		private CommonDataCache mCache = CommonDataCache.getInstance();
		private CustomerNewDB mCusDB = new CustomerNewDB();
		/// <summary>
		/// Ids of every group the user's limit allows, filled by getGroupList only when a limit is
		/// set; search uses them when no department is chosen.
		/// </summary>
		private List<int> all_call_select_group_id_list = new List<int>();
		private List<int> mCustomerIdList = new List<int>();
		/// <summary>
		/// Current page of results. The grid is bound to this same list, so grid row i is mList[i]
		/// for the row-click and shading handlers.
		/// </summary>
		private List<WeixinMsgCustomerInfo> mList = new List<WeixinMsgCustomerInfo>();
		/// <summary>
		/// Maps a parent group id to the List&lt;UserGroupInfo&gt; of its direct children; key 0
		/// holds the top level.
		/// </summary>
		private Hashtable map = new Hashtable();
		private Hashtable mMap = new Hashtable();
		
		/// <summary>
		/// Chat-history form docked in the right panel, created on the first row click and reused
		/// for later clicks.
		/// </summary>
		private Form mHistoryForm;
		/// <summary>
		/// Set once the history form is built, switching showMsg from building the form to
		/// reloading it.
		/// </summary>
		private bool mHasShowHistory = false;
		
		public MessageCustomerListForm()
		{
			// Must run first, since every later step reads or fills the controls it creates.
			InitializeComponent();
			// The group tree must be built before the search box, since setSeachBox fills the
			// department dropdown from map.
			getGroupList();
			setSeachBox();
			// Mono: the grid needs its handle before the first binding
			System.IntPtr grid_handle = this.dataGridView_Message.Handle;
			// The first query uses the defaults set above: today's date range and every dropdown
			// on its placeholder.
			search();
		}
		
		private void check_privi()
		{
		}
		
		/// <summary>
		/// Runs the current filters against the database: a count query sets the page counters and
		/// toolbar labels, then a page query fills mList, which is enriched and bound with its
		/// columns arranged. Owner text that matches no account ends the call with an empty grid
		/// before either query.
		/// </summary>
		private void search()
		{
			// Cleared first so an early return leaves no stale rows for the row-click and shading
			// handlers.
			mList.Clear();
			string ownerWx = textBoxOwnerWx.Text;
			List<string> ownerUinList = new List<string>();
			if (!ownerWx.Trim().Equals("")) {
				// Resolves the typed owner text to matching account ids through the cache; the
				// filled list goes to both queries.
				mCache.getUinListByStr(ownerWx, ownerUinList);
				// 没有该员工微信时不再列出所有客户
				if (ownerUinList.Count == 0) { dataGridView_Message.DataSource = null; toolTotalCount.Text = "共:0条"; return; }
			}
			string customer = textBoxCustomerWx.Text;
			// Dates go to the queries as text in the same minute-precision format the pickers
			// display.
			string begin = this.dateTimeBegin.Value.ToString("yyyy-MM-dd HH:mm");
			string end = this.dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm");
			
			int selectGroupId = 0;
			try {
				// A failed conversion, such as a null SelectedValue, leaves 0, meaning no
				// department filter.
				selectGroupId = System.Convert.ToInt32(comboBoxGroup.SelectedValue);
			} catch (Exception) {
			}
			int selectUserId = 0;
			try {
				selectUserId = System.Convert.ToInt32(comboBoxUserId.SelectedValue);
			} catch (Exception) {
			}
			List<int> groupIdList = new List<int>();
			// A chosen department also covers all its sub-departments; with none chosen the search
			// uses the departments allowed by the user's limit list, which stays empty when the
			// user has no limit.
			if (selectGroupId > 0)
			{
				groupIdList.Add(selectGroupId);
				getChildGroupList(selectGroupId, groupIdList);
			}
			else
			{
				groupIdList.AddRange(all_call_select_group_id_list);
			}
			
			int customerId = 0;
			// A numeric entry is treated as a customer ID. An ID that does not exist becomes -1
			// and the text is kept for the name search, while a found ID clears the text so only
			// the ID is matched.
			if (Tools.IsNumber(customer))
			{
				// IsNumber accepted the text, but a value beyond int range still throws here and
				// leaves customerId at 0 before the existence check.
				try { customerId = System.Convert.ToInt32(customer); } catch (Exception) { }
				CustomerNewDB db = new CustomerNewDB();
				if (!db.exist(customerId))
					customerId = -1;
				else
					customer = "";
			}
			int propertyId = -1;
			try {
				// Stays -1, the placeholder's value, when the conversion fails.
				propertyId = System.Convert.ToInt32(comboBoxProperty.SelectedValue);
			} catch (Exception) {
			}
			// Both queries get the same filter arguments, so the count and the fetched page agree
			// on which rows match.
			int total_count = mCusDB.searchCount(groupIdList, selectUserId, customerId, customer, ownerUinList, begin, end, propertyId);
			// Page count rounds up: 45 rows at 20 per page gives 45/20 = 2 plus one for the
			// remainder 5, so 3 pages.
			total_page = total_count / ps;
			if (total_count % ps > 0)
				total_page++;
			// Clamp the current page into 0..total_page-1; with no rows total_page is 0, so the
			// first check sets p to -1 and the second brings it back to 0.
			if (p > (total_page - 1))
				p = total_page - 1;
			if (p < 0)
				p = 0;
			
			toolTotalCount.Visible = true;
			toolTotalPage.Visible = true;
			
			// Labels show one-based page numbers; with no matches they read 0 rows and page 1 of
			// 0.
			toolTotalCount.Text = "共:" + total_count + "条";
			toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";
			toolStripTextBox_page.Text = (p + 1) + "";
			
			// Unbinding before the early return below clears the previous page from the grid when
			// nothing matches.
			dataGridView_Message.DataSource = null;
			toolStripTextBox_page.Text = (p + 1) + "";
			toolStripTextBox_Number.Text = ps + "";
			if (total_count == 0)
				return;
			// mList was cleared at the start, so after this call it holds only the page fetched
			// here.
			mCusDB.searchCustomer(groupIdList, selectUserId, customerId, customer, ownerUinList, begin, end, propertyId, mList, ps, p);
			if (mList == null || mList.Count == 0)
				return;
			foreach (var info in mList) {
				// supply rewrites fields in place, so it must run before binding for the grid to
				// show the display names.
				supply(info);
			}
			// Binding generates the grid's columns from the item's properties; the column calls
			// below look columns up by those property names and rely on them existing.
			dataGridView_Message.DataSource = mList;
			
			{
				int j = 0;
				
				// These columns hold raw ids and codes already turned into names by supply(), so
				// they stay hidden.
				setVisableFalse("PropertyId");
				setVisableFalse("OwnerUin");
				setVisableFalse("RcontactType");
				setVisableFalse("CurrentUserId");
				setVisableFalse("GroupId");
				
				// j counts visible columns, so DisplayIndex stays contiguous when a privileged
				// column is skipped.
				setVisableTrue("CustomerId", "编号", 60, j++);
				setVisableTrue("CustomerName", "姓名", 70, j++);
				setVisableTrue("NickName", "客户昵称", 90, j++);
				setVisableTrue("RemarkName", "客户备注", 90, j++);
				
				// Only holders of these privileges see the column; otherwise it is hidden
				// outright.
				if (mCache.hasPrivi(2468))
					setVisableTrue("Alias", "微信号", 100, j++);
				else
					setVisableFalse("Alias");
				
				if (mCache.hasPrivi(2199))
					setVisableTrue("Telephone", "联系电话", 100, j++);
				else
					setVisableFalse("Telephone");
				setVisableTrue("PropertyName", "客户分类", 80, j++);
				setVisableTrue("RcontactTypeName", "客户类型", 80, j++);
				setVisableTrue("OwnerWeixin", "归属微信", 100, j++);
				setVisableTrue("CurrentUserName", "归属人", 100, j++);
				setVisableTrue("RegDate", "创建时间", 128, j++);
				// Repaints so the new headers, widths and order show at once.
				this.Refresh();
			}
		}
		/// <summary>
		/// Hides one generated column; field must match a property name of the bound item.
		/// </summary>
		private void setVisableFalse(string field)
		{
			dataGridView_Message.Columns[field].Visible = false;
		}
		/// <summary>
		/// Sets header text, width and display position of one column; Visible is not touched, so
		/// the column keeps the visibility binding gave it.
		/// </summary>
		private void setVisableTrue(string field, string name, int width, int index)
		{
			dataGridView_Message.Columns[field].HeaderText = name;
			dataGridView_Message.Columns[field].Width = width;
			dataGridView_Message.Columns[field].DisplayIndex = index;
		}
		
		/// <summary>
		/// A new search always starts again on the first page.
		/// </summary>
		private void searchButton_Click(object sender, EventArgs e)
		{
			dataGridView_Message.DataSource = null;
			p = 0;
			search();
		}
		
		/// <summary>
		/// Does nothing on the first page; otherwise steps back one page and reloads.
		/// </summary>
		private void toolPrev_Click(object sender, EventArgs e)
		{
			if (p > 0)
			{
				p--;
				dataGridView_Message.DataSource = null;
				search();
			}
		}
		
		private void toolNext_Click(object sender, EventArgs e)
		{
			// Only moves forward while another page exists; total_page is the value computed by
			// the last search, so a change in page size takes effect on the next page count only
			// after a search.
			if (p < total_page - 1)
			{
				p++;
				dataGridView_Message.DataSource = null;
				search();
			}
		}
		
		/// <summary>
		/// Reloads from page 1 rather than the current page, with the filters as they now stand.
		/// </summary>
		private void toolRefresh_Click(object sender, EventArgs e)
		{
			dataGridView_Message.DataSource = null;
			p = 0;
			search();
		}
		
		/// <summary>
		/// Sets the default filter values and binds the three dropdowns, each starting with a
		/// placeholder entry; the department list depends on map having been built by getGroupList.
		/// </summary>
		private void setSeachBox()
		{
			try {
				// Default range is today from 00:00 to 23:59.
				dateTimeBegin.Value = DateTime.Now.Date;
				dateTimeEnd.Value = DateTime.Now.Date.AddHours(23).AddMinutes(59);
			} catch (Exception) {
			}
			group_list = new List<UserGroupInfo>();
			{
				UserGroupInfo info = new UserGroupInfo();
				info.group_id = 0;
				info.group_name = "-部门-";
				group_list.Add(info);
			}
			// Key 0 holds the top-level groups. If no group has parent 0, such as when the limit
			// leaves out the root departments, no groups are added beyond the placeholder.
			if (map != null && map.Count > 0 && map.ContainsKey(0))
			{
				List<UserGroupInfo> list = (List<UserGroupInfo>)map[0];
				// j is never changed, so every top-level group starts at indent level 0.
				int j = 0;
				foreach (UserGroupInfo one in list) {
					add_combobox_item(one, j);
				}
			}
			
			// Setting DataSource can raise SelectedIndexChanged, which rebuilds comboBoxUserId;
			// the user list bound below then replaces that result.
			comboBoxGroup.DataSource = group_list;
			comboBoxGroup.DisplayMember = "group_name";
			comboBoxGroup.ValueMember = "group_id";
			
			{
				List<UserInfoInfo> list_user_info = new List<UserInfoInfo>();
				UserInfoInfo info_user_info = new UserInfoInfo();
				info_user_info.user_id = -1;
				info_user_info.real_name = "-用户-";
				list_user_info.Add(info_user_info);
				comboBoxUserId.DataSource = list_user_info;
				comboBoxUserId.DisplayMember = "real_name";
				comboBoxUserId.ValueMember = "user_id";
			}
			
			{
				List<CustomerPropertyInfo> list = new List<CustomerPropertyInfo>();
				CustomerPropertyInfo info = new CustomerPropertyInfo();
				info.property_id = -1;
				info.property_name = "-客户分类-";
				list.Add(info);
				// Property options follow the placeholder in the order the cache holds them.
				list.AddRange(mCache.customer_property_list);
				comboBoxProperty.DataSource = list;
				comboBoxProperty.DisplayMember = "property_name";
				comboBoxProperty.ValueMember = "property_id";
			}
		}
		
		/// <summary>
		/// SelectedValue can be the bound object itself rather than its value member, so both forms
		/// are handled, and 0 is returned on failure.
		/// </summary>
		private int comboBoxGetSelectGroupId()
		{
			int group_id = 0;
			try {
				if (comboBoxGroup.SelectedValue != null) {
					if (comboBoxGroup.SelectedValue is UserGroupInfo)
						group_id = (comboBoxGroup.SelectedValue as UserGroupInfo).group_id;
					else
						group_id = System.Convert.ToInt32(comboBoxGroup.SelectedValue);
				}
			} catch (Exception) {
			}
			return group_id;
		}
		
		/// <summary>
		/// Rebuilds the user dropdown on each department change so it offers the users the cache
		/// returns for that department.
		/// </summary>
		void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			int groupId = 0;
			try {
				groupId = comboBoxGetSelectGroupId();
			} catch (Exception) {
			}
			// The placeholder here has id 0 while the one set in setSeachBox has -1; search()
			// passes either one on as the user filter.
			List<UserInfoInfo> list_user_info = new List<UserInfoInfo>();
			UserInfoInfo info_user_info = new UserInfoInfo();
			info_user_info.user_id = 0;
			info_user_info.real_name = "-用户-";
			list_user_info.Add(info_user_info);
			if (groupId > 0)
			{
				// Users are only listed once a department is picked; with no department only the
				// placeholder remains.
				List<UserInfoInfo> temp_list_user_info = mCache.getUserListByGroup(groupId);
				list_user_info.AddRange(temp_list_user_info);
			}
			comboBoxUserId.DataSource = list_user_info;
			comboBoxUserId.DisplayMember = "real_name";
			comboBoxUserId.ValueMember = "user_id";
			comboBoxUserId.Refresh();
		}
		
		void dataGridView_Message_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			// The rectangle covers the row's header cell, from the row's left edge across
			// RowHeadersWidth.
			Rectangle headerBounds = new Rectangle(e.RowBounds.Location.X,
			                                       e.RowBounds.Location.Y,
			                                       dataGridView_Message.RowHeadersWidth - 4,
			                                       e.RowBounds.Height);
			// Draws the one-based row number inside the row header, 4 px short of its width so the
			// text clears the border.
			TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_Message.RowHeadersDefaultCellStyle.Font, headerBounds, dataGridView_Message.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}
		
		void dataGridView_Message_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Rows are shaded alternately by index. It loops over mList, which must match the
			// bound rows.
			for (int i = 0; i < mList.Count; i++) {
				if (i % 2 == 0) {
					// Even indexes, the first, third and so on, get grey; odd indexes get
					// AliceBlue.
					dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
				} else {
					dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
				}
			}
		}
		
		/// <summary>
		/// Adds a copy of the group with its name indented one space per level and marked with ∟,
		/// then recurses into its children, so the dropdown lists the tree depth-first.
		/// </summary>
		private void add_combobox_item(UserGroupInfo info, int level_id)
		{
			string str_level = "";
			// For level 2 the prefix is two spaces then ∟; level 0 gets no prefix at all.
			if (level_id != 0) {
				for (int i=0; i<level_id; i++) {
					str_level += " ";
				}
				str_level += "∟";
			}
			
			// A new object is added instead of info itself, so prefixing the name leaves
			// group_name in the cache's list unchanged.
			UserGroupInfo one = new UserGroupInfo();
			one.group_id = info.group_id;
			one.is_stat_score = info.is_stat_score;
			one.only_first_deal = info.only_first_deal;
			one.order_kind_id = info.order_kind_id;
			one.order_kind_name = info.order_kind_name;
			one.parent_id = info.parent_id;
			
			one.group_name = str_level + info.group_name;
			group_list.Add(one);
			// Groups with no children have no key in map, which ends the recursion.
			if (map.ContainsKey(info.group_id))
			{
				List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[info.group_id];
				foreach (var group_info in child_list) {
					add_combobox_item(group_info, level_id+1);
				}
			}
		}
		
		/// <summary>
		/// Builds map from the cache's valid groups: every group when the user has no
		/// group_id_limit, otherwise only groups accepted against the limit list, whose ids also go
		/// into all_call_select_group_id_list. Must run before setSeachBox. A kept group whose
		/// parent was left out is stored under the parent's key but is never reached from key 0, so
		/// it does not show in the dropdown.
		/// </summary>
		public void getGroupList()
		{
			List<UserGroupInfo> valid_group_list = mCache.valid_group_list;

			if (Tools.isNull(RunContext.getInstance().user.group_id_limit))
			{
				foreach (UserGroupInfo one in valid_group_list) {
					if (map.ContainsKey(one.parent_id))
					{
						List<UserGroupInfo> list = (List<UserGroupInfo>)map[one.parent_id];
						list.Add(one);
						// The list is the same instance already stored under this key; removing
						// and re-adding leaves the map unchanged.
						map.Remove(one.parent_id);
						map.Add(one.parent_id, list);
					}
					else
					{
						List<UserGroupInfo> list = new List<UserGroupInfo>();
						list.Add(one);
						map.Add(one.parent_id, list);
					}
				}
			}
			else
			{
				List<int> limitIdList = new List<int>();
				// Entries that do not parse or are not positive are skipped, so a stray comma or a
				// zero does not add a group.
				string[] idList = RunContext.getInstance().user.group_id_limit.Split(new char[] {','});
				if (idList != null) {
					for (int i = 0; i < idList.Length; i++) {
						try {
							int config_group_id = System.Convert.ToInt32(idList[i]);
							if (config_group_id <= 0)
								continue;
							limitIdList.Add(config_group_id);
						} catch (Exception) {
						}
					}
				}
				foreach (UserGroupInfo one in valid_group_list) {
					// Only groups that g_exist accepts against limitIdList enter map and the
					// allowed-id list.
					if (mCache.g_exist(limitIdList, one.group_id))
					{
						all_call_select_group_id_list.Add(one.group_id);
                    	if (map.ContainsKey(one.parent_id))
						{
							List<UserGroupInfo> list = (List<UserGroupInfo>)map[one.parent_id];
							list.Add(one);
							map.Remove(one.parent_id);
							map.Add(one.parent_id, list);
						}
						else
						{
							List<UserGroupInfo> list = new List<UserGroupInfo>();
							list.Add(one);
							map.Add(one.parent_id, list);
						}
                    }
				}
            }
		}
		
		private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				try {
					// The typed page is one-based and stored zero-based; search() clamps it, so 0
					// or a number past the end lands on the first or last page.
					p = System.Convert.ToInt32(toolStripTextBox_page.Text) - 1;
				} catch (Exception) {
					// Text that is not a number leaves p and the grid unchanged.
					return;
				}
				search();
			}
		}
		/// <summary>
		/// Changes only ps; the grid is not reloaded until the next search, which writes ps back
		/// into this box.
		/// </summary>
		void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
		{
			// Text that IsNumber rejects keeps the previous ps.
			if (!Tools.IsNumber(toolStripTextBox_Number.Text.ToString()))
				return;
			try {
				// A failed conversion, such as a value beyond int range, resets ps to 20.
				ps = System.Convert.ToInt32(toolStripTextBox_Number.Text);
			} catch (Exception) {
				ps = 20;
			}
			if (ps <= 0)
				ps = 20;
		}
		void searchBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in a search box works like Refresh and starts again from the first page.
			if (e.KeyCode == Keys.Return)
				toolRefresh_Click(null, null);
		}

		/// <summary>
		/// Depth-first walk over map that adds every descendant of group_id to list. group_id
		/// itself is not added.
		/// </summary>
		public void getChildGroupList (int group_id, List<int> list) {
			// A group without children has no key, which ends this branch of the walk.
			if (!map.ContainsKey(group_id))
				return;
			List<UserGroupInfo> group_list = (List<UserGroupInfo>)map[group_id];
			foreach (UserGroupInfo one in group_list) {
				list.Add(one.group_id);
				getChildGroupList(one.group_id, list);
			}
		}
		/// <summary>
		/// Fills the display-only fields of one result row from the cache and passes the telephone
		/// through encodeTel for staff without the privilege; info is changed in place.
		/// </summary>
		private void supply(WeixinMsgCustomerInfo info)
		{
			// Staff without the list telephone privilege see the number passed through
			// Tools.encodeTel.
			if (!RunContext.getInstance().has_list_view_telephone_priv)
				info.Telephone = Tools.encodeTel(info.Telephone);
			info.PropertyName = mCache.getCustomerProperty(info.PropertyId);
			// The owner shows as account number followed by nickname in parentheses;
			// CurrentUserName below uses the same pattern with the group name.
			info.OwnerWeixin = mCache.getWeixinNumber(info.OwnerUin) + "(" + mCache.getWeixinNickName(info.OwnerUin) + ")";
			// Dates that start with 1970 are shown blank.
			if (info.RegDate == null || info.RegDate.StartsWith("1970"))
				info.RegDate = "";
			info.CurrentUserName = mCache.getUserRealName(info.CurrentUserId) + "(" + mCache.getGroupName(info.GroupId) + ")";
			// RcontactType codes 1 to 5 map to display names; any other value shows blank.
			switch (info.RcontactType) {
				case 1:
					info.RcontactTypeName = "微信好友";
					break;
				case 2:
					info.RcontactTypeName = "微信群";
					break;
				case 3:
					info.RcontactTypeName = "公众号";
					break;
				case 4:
					info.RcontactTypeName = "系统用户";
					break;
				case 5:
					info.RcontactTypeName = "其他";
					break;
				default:
					info.RcontactTypeName = "";
					break;
			}
		}
		private void showMsg(int customerId, string uin)
		{
			// The history form is built once and docked in the right panel; later clicks only
			// reload it for the new customer. If building it returns null the flag stays false, so
			// the next click tries again.
			if (!mHasShowHistory) {
				//还没有展示聊天记录过
				//清空控件
				this.splitContainer1.Panel2.Controls.Clear();
				//新建一个聊天记录窗口
				mHistoryForm = RunContext.getInstance().application.getMsgHistoryForm(customerId, uin);
				if (mHistoryForm == null)
					return;
				mHasShowHistory = true;
				
				// A form must stop being top-level before it can be added as a child control.
				mHistoryForm.TopLevel = false;
				mHistoryForm.FormBorderStyle = FormBorderStyle.None;
				mHistoryForm.Dock = DockStyle.Fill;
				//添加到右边
				this.splitContainer1.Panel2.Controls.Add(mHistoryForm);
				//显示
				mHistoryForm.Show();
			} else {
				//已经展示过
				if (mHistoryForm != null) {
					// Reloads the existing form for the new customer instead of building another
					// one.
					RunContext.getInstance().application.resetHistoryMsgForm(customerId, uin, mHistoryForm);
				}
			}
		}
		/// <summary>
		/// Takes the row from CurrentRow rather than from the event's row index, then opens or
		/// reloads the history for that row's customer and owner account.
		/// </summary>
		void dataGridView_Message_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			DataGridViewRow dgrow = dataGridView_Message.CurrentRow;
			if (dgrow == null)
				return;
			int selectedIndex = dgrow.Index;
			
			// Rows map to mList by index, which holds because the grid is bound straight to mList
			// and rows cannot be added or deleted.
			WeixinMsgCustomerInfo info = mList[selectedIndex];
			if (info == null)
				return;
			showMsg(info.CustomerId, info.OwnerUin);
				
		}
		/// <summary>
		/// Returns -1 when the value cannot be read.
		/// </summary>
		private int getSelectPropertyId()
		{
			int r = -1;
			try {
				if (comboBoxProperty.SelectedValue is CustomerPropertyInfo) {
					r = (comboBoxProperty.SelectedValue as CustomerPropertyInfo).property_id;
				} else {
					r = System.Convert.ToInt32(comboBoxProperty.SelectedValue);
				}
			} catch (Exception) {
			}
			return r;
		}
		
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes the designer components only when called with disposing true, then lets the
		/// base form release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout: the filter panel docked at the top, the paging toolstrip at the bottom,
		/// and a split container filling the rest with the grid in its left panel and the right
		/// panel left empty for showMsg. It also wires every event handler used above.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageCustomerListForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolPrev = new System.Windows.Forms.ToolStripButton();
			this.toolNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_page = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_Number = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxProperty = new System.Windows.Forms.ComboBox();
			this.comboBoxGroup = new System.Windows.Forms.ComboBox();
			this.comboBoxUserId = new System.Windows.Forms.ComboBox();
			this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.searchButton = new System.Windows.Forms.Button();
			this.textBoxOwnerWx = new System.Windows.Forms.TextBox();
			this.textBoxCustomerWx = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.dataGridView_Message = new System.Windows.Forms.DataGridView();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			                               	this.toolTotalCount,
			                               	this.toolStripSeparator3,
			                               	this.toolTotalPage,
			                               	this.toolStripSeparator2,
			                               	this.toolRefresh,
			                               	this.toolStripSeparator1,
			                               	this.toolPrev,
			                               	this.toolNext,
			                               	this.toolStripLabel1,
			                               	this.toolStripTextBox_page,
			                               	this.toolStripLabel2,
			                               	this.toolStripTextBox_Number,
			                               	this.toolStripLabel3});
			this.toolStrip1.Location = new System.Drawing.Point(0, 270);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(1209, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolTotalCount
			// 
			this.toolTotalCount.Name = "toolTotalCount";
			this.toolTotalCount.Size = new System.Drawing.Size(83, 22);
			this.toolTotalCount.Text = "record count";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolTotalPage
			// 
			this.toolTotalPage.Name = "toolTotalPage";
			this.toolTotalPage.Size = new System.Drawing.Size(38, 22);
			this.toolTotalPage.Text = "page";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolRefresh
			// 
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new System.Drawing.Size(36, 22);
			this.toolRefresh.Text = "刷新";
			this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolPrev
			// 
			this.toolPrev.Name = "toolPrev";
			this.toolPrev.Size = new System.Drawing.Size(36, 22);
			this.toolPrev.Text = "上页";
			this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
			// 
			// toolNext
			// 
			this.toolNext.Name = "toolNext";
			this.toolNext.Size = new System.Drawing.Size(36, 22);
			this.toolNext.Text = "下页";
			this.toolNext.Click += new System.EventHandler(this.toolNext_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(20, 22);
			this.toolStripLabel1.Text = "第";
			// 
			// toolStripTextBox_page
			// 
			this.toolStripTextBox_page.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolStripTextBox_page.Name = "toolStripTextBox_page";
			this.toolStripTextBox_page.Size = new System.Drawing.Size(25, 25);
			this.toolStripTextBox_page.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_page_KeyDown);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(20, 22);
			this.toolStripLabel2.Text = "页";
			// 
			// toolStripTextBox_Number
			// 
			this.toolStripTextBox_Number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolStripTextBox_Number.Name = "toolStripTextBox_Number";
			this.toolStripTextBox_Number.Size = new System.Drawing.Size(30, 25);
			this.toolStripTextBox_Number.TextChanged += new System.EventHandler(this.toolStripTextBox_Number_TextChanged);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(37, 22);
			this.toolStripLabel3.Text = "条/页";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.comboBoxProperty);
			this.panel1.Controls.Add(this.comboBoxGroup);
			this.panel1.Controls.Add(this.comboBoxUserId);
			this.panel1.Controls.Add(this.dateTimeBegin);
			this.panel1.Controls.Add(this.dateTimeEnd);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.textBoxOwnerWx);
			this.panel1.Controls.Add(this.textBoxCustomerWx);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1209, 59);
			this.panel1.TabIndex = 0;
			// 
			// comboBoxProperty
			// 
			this.comboBoxProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProperty.FormattingEnabled = true;
			this.comboBoxProperty.Location = new System.Drawing.Point(607, 20);
			this.comboBoxProperty.Name = "comboBoxProperty";
			this.comboBoxProperty.Size = new System.Drawing.Size(98, 20);
			this.comboBoxProperty.TabIndex = 13;
			// 
			// comboBoxGroup
			// 
			this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroup.FormattingEnabled = true;
			this.comboBoxGroup.Location = new System.Drawing.Point(362, 20);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new System.Drawing.Size(135, 20);
			this.comboBoxGroup.TabIndex = 6;
			this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
			// 
			// comboBoxUserId
			// 
			this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUserId.FormattingEnabled = true;
			this.comboBoxUserId.Location = new System.Drawing.Point(503, 20);
			this.comboBoxUserId.Name = "comboBoxUserId";
			this.comboBoxUserId.Size = new System.Drawing.Size(98, 20);
			this.comboBoxUserId.TabIndex = 7;
			// 
			// dateTimeBegin
			// 
			this.dateTimeBegin.CustomFormat = "yyyy-MM-dd HH:mm";
			this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeBegin.Location = new System.Drawing.Point(771, 20);
			this.dateTimeBegin.Name = "dateTimeBegin";
			this.dateTimeBegin.Size = new System.Drawing.Size(128, 21);
			this.dateTimeBegin.TabIndex = 4;
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "yyyy-MM-dd HH:mm";
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(925, 20);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.Size = new System.Drawing.Size(128, 21);
			this.dateTimeEnd.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(709, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "聊天时间：";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(902, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "到：";
			// 
			// searchButton
			// 
			this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.searchButton.ForeColor = System.Drawing.Color.White;
			this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.searchButton.Location = new System.Drawing.Point(1056, 18);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 2;
			this.searchButton.Text = "搜索";
			this.searchButton.UseVisualStyleBackColor = false;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// textBoxOwnerWx
			// 
			this.textBoxOwnerWx.BackColor = System.Drawing.Color.White;
			this.textBoxOwnerWx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxOwnerWx.ForeColor = System.Drawing.Color.Black;
			this.textBoxOwnerWx.Location = new System.Drawing.Point(235, 20);
			this.textBoxOwnerWx.Name = "textBoxOwnerWx";
			this.textBoxOwnerWx.Size = new System.Drawing.Size(64, 21);
			this.textBoxOwnerWx.TabIndex = 3;
			this.textBoxOwnerWx.WordWrap = false;
			this.textBoxOwnerWx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
			// 
			// textBoxCustomerWx
			// 
			this.textBoxCustomerWx.BackColor = System.Drawing.Color.White;
			this.textBoxCustomerWx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCustomerWx.ForeColor = System.Drawing.Color.Black;
			this.textBoxCustomerWx.Location = new System.Drawing.Point(105, 20);
			this.textBoxCustomerWx.Name = "textBoxCustomerWx";
			this.textBoxCustomerWx.Size = new System.Drawing.Size(64, 21);
			this.textBoxCustomerWx.TabIndex = 2;
			this.textBoxCustomerWx.WordWrap = false;
			this.textBoxCustomerWx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(172, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "员工微信：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "客户ID/微信：";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(302, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 0;
			this.label6.Text = "部门工号：";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 59);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.dataGridView_Message);
			this.splitContainer1.Size = new System.Drawing.Size(1209, 211);
			this.splitContainer1.SplitterDistance = 715;
			this.splitContainer1.TabIndex = 11;
			// 
			// dataGridView_Message
			// 
			this.dataGridView_Message.AllowUserToAddRows = false;
			this.dataGridView_Message.AllowUserToDeleteRows = false;
			this.dataGridView_Message.AllowUserToOrderColumns = true;
			this.dataGridView_Message.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.dataGridView_Message.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_Message.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView_Message.ColumnHeadersHeight = 27;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_Message.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_Message.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_Message.EnableHeadersVisualStyles = false;
			this.dataGridView_Message.GridColor = System.Drawing.Color.FromArgb(155, 155, 157);
			this.dataGridView_Message.Location = new System.Drawing.Point(0, 0);
			this.dataGridView_Message.Name = "dataGridView_Message";
			this.dataGridView_Message.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_Message.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView_Message.RowHeadersWidth = 25;
			this.dataGridView_Message.RowTemplate.Height = 23;
			this.dataGridView_Message.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_Message.Size = new System.Drawing.Size(715, 211);
			this.dataGridView_Message.TabIndex = 0;
			this.dataGridView_Message.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Message_CellMouseClick);
			this.dataGridView_Message.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Message_DataBindingComplete);
			this.dataGridView_Message.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_Message_RowPostPaint);
			// 
			// MessageCustomerListForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.ClientSize = new System.Drawing.Size(1209, 295);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MessageCustomerListForm";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolPrev;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolNext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel toolTotalCount;
		private System.Windows.Forms.ToolStripLabel toolTotalPage;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolRefresh;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxCustomerWx;
		private System.Windows.Forms.DateTimePicker dateTimeBegin;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxOwnerWx;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxGroup;
		private System.Windows.Forms.ComboBox comboBoxUserId;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_page;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_Number;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.DataGridView dataGridView_Message;
		private System.Windows.Forms.ComboBox comboBoxProperty;
	}
}
