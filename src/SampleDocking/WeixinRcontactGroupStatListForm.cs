/*
 * Shows per-WeChat-account contact counts in a grid, filtered by department group, user, account,
 * contact type and a creation-time range. The constructor builds a parent-to-children group map
 * from the common cache, fills the filter combos with placeholder entries, and then runs a first
 * search. search expands the chosen group into its descendants and calls the DAO twice, once for
 * counts inside the time range and once for counts with no time filter. It joins the two results
 * per account uin, adds names from the cache, and binds the rows in mList to the grid. The group
 * and user combos cascade into the user and account lists, and the export label writes mList to an
 * .xls workbook through NPOI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using System.Collections;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace SampleDocking
{
	public class WeixinRcontactGroupStatListForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One DAO instance serves every search on this form. Its searchStat fills a
		/// caller-supplied hashtable of counts.
		/// </summary>
		private WeixinRcontactDB rcontactDB = new WeixinRcontactDB();
		/// <summary>
		/// Holds the rows that are both shown and exported. It is null until the first search and
		/// is reused after that.
		/// </summary>
		private List<WeixinRcontactStatInfo> mList;
		
		private int mGroupId = -1;
		private int mUserId = -1;
		private int mRcontactId = -1;
		/// <summary>
		/// Set by search from the begin picker in minute precision. If formatting throws, it keeps
		/// the value from the previous search.
		/// </summary>
		private string mBeginTime ;
		private string mEndTime ;
		
		/// <summary>
		/// Shared cache that supplies group and user lists, account records and the name lookups
		/// used for each result row.
		/// </summary>
		private CommonDataCache cache = CommonDataCache.getInstance();
		
		/// <summary>
		/// Filled only by getRconLstByGroupId, which appends and never clears.
		/// </summary>
		private List<UserInfoInfo> mUserLst = new List<UserInfoInfo>();
		
		/// <summary>
		/// Receives the indented copies that add_combobox_item builds from map.
		/// </summary>
		private List<UserGroupInfo> mGroup_list = new List<UserGroupInfo>();
		/// <summary>
		/// Maps a parent_id to the List&lt;UserGroupInfo&gt; of its direct children. getGroupList
		/// builds it once, and getChildGroupList and add_combobox_item read it.
		/// </summary>
		private Hashtable map = new Hashtable();
		
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dataGridView_WeixinRcontactStat;
		private System.Windows.Forms.ComboBox comboBoxGroup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxUserId;
		private System.Windows.Forms.DateTimePicker dateTimeBegin;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxWeixin;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ToolStripLabel toolStripLabelRefresh;
		//导出Excel（导出的处理方法原来没有按钮调用）
		private System.Windows.Forms.ToolStripLabel toolStripLabelExport;
		private System.Windows.Forms.ComboBox comboBoxRcontactType;
		private System.Windows.Forms.Label label5;
		
		public WeixinRcontactGroupStatListForm()
		{
			InitializeComponent();
			
			// getGroupList builds the parent-to-children map that search relies on, so it must run
			// before search in this constructor.
			getGroupList();
			// Setting the group's SelectedValue inside setSearchBox fires
			// comboBoxGroup_SelectedIndexChanged, so the handlers run during construction.
			setSearchBox();
			
			check_privi();
			
			// The first search uses the defaults from setSearchBox: the user's own group, contact
			// type 1 and today's range.
			search();
		}
		
		private void check_privi()
		{
		}
		
		/// <summary>
		/// Rebuilds the grid from the current filter values. Each combo is read in its own try, so
		/// a failed conversion leaves its default: an empty group list, user 0 or type -1. Example:
		/// group 3 has children 5 and 7, and 7 has child 9. Selecting 3 gives the list [3, 5, 7,
		/// 9], because getChildGroupList adds each child and then recurses into it before the next
		/// sibling.
		/// </summary>
		public void search()
		{
			// The same list object is reused across searches, and the DataBindingComplete handler
			// reads its Count to colour rows.
			if ( mList == null ) {
				mList = new List<WeixinRcontactStatInfo>();
			} else {
				mList.Clear();
			}
			
			try {
				mBeginTime = dateTimeBegin.Value.ToString("yyyy-MM-dd HH:mm");
			} catch( Exception ) {
			}
			try {
				mEndTime = dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm");
			} catch( Exception ) {
			}
			
			// Unbinding first means the grid is not attached to mList while the list is rebuilt
			// below.
			dataGridView_WeixinRcontactStat.DataSource = null;
			
			Hashtable hash_new = new Hashtable();
			Hashtable hash_stat = new Hashtable();
			// Stays 0 if the user combo's value can't be converted.
			int user_id = 0;
			List<int> list = new List<int>();
			try {
				// A selected group expands to itself plus every descendant from map, so
				// getGroupList must have run before this. A group id of 0 or less leaves the list
				// empty.
				int group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
				if ( group_id > 0 ) {
					list.Add(group_id);
					getChildGroupList(group_id, list);
				}
			} catch (Exception) {}
			
			try {
				user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
			} catch (Exception) {}
			// The -1 default matches the value of the "-类型-" placeholder entry.
			int rcontact_type = -1;
			try {
				rcontact_type = Convert.ToInt32(comboBoxRcontactType.SelectedValue);
			} catch (Exception) {}
			
			// The "-微信-" placeholder carries uin "", so with no account chosen an empty string is
			// passed on.
			string weixin_uin = comboBoxWeixin.SelectedValue.ToString();
			// The first call fills hash_new with counts restricted to the chosen creation-time
			// range; the second passes null times so hash_stat gets counts with no time filter.
			// Both hashtables are keyed by the account uin string and hold boxed int counts.
			rcontactDB.searchStat(list , user_id, weixin_uin, rcontact_type ,mBeginTime, mEndTime, hash_new);
			rcontactDB.searchStat(list , user_id, weixin_uin,rcontact_type , null, null, hash_stat);
			
			// Rows come from hash_stat, so an account appears only if it has at least one contact
			// overall; its new count stays 0 when hash_new has no entry for the same key.
			foreach(DictionaryEntry entry in hash_stat) {
				string key = (string)entry.Key;
				WeixinRcontactStatInfo info = new WeixinRcontactStatInfo();
				info.customer_total = (int)entry.Value;
				if ( hash_new.ContainsKey(key) ) {
					info.new_customer_nember = (int)hash_new[key];
				}
				
				// The group and user names come from the account's own record, not from the filter
				// combos, so each row names the account's real owner.
				UserWeixinInfo weixinInfo = new UserWeixinInfo();
				cache.getUserWeixin(key, weixinInfo);
				info.weixin_name = weixinInfo.nick_name;
				info.weixin_number = weixinInfo.weixin_number;
				info.group_name = cache.getGroupName(weixinInfo.group_id);
				info.user_name = cache.getUserRealName(weixinInfo.user_id);
				mList.Add(info); 
				
			}
			
			// On an empty result the grid keeps the null DataSource set above, so the column setup
			// below, which looks up columns by name, is skipped.
			if ( mList.Count == 0) {
				return;
			}
			
			dataGridView_WeixinRcontactStat.DataSource = mList;
			// Columns are looked up by the row type's property names. A lookup on a name that is
			// not a bound column returns null, and this line then throws.
			dataGridView_WeixinRcontactStat.Columns["group_id"].Visible = false;
			dataGridView_WeixinRcontactStat.Columns["user_id"].Visible = false;
			dataGridView_WeixinRcontactStat.Columns["weixin_id"].Visible = false;
			{
				// column_id increments after each use, giving display positions 0 to 5 in the
				// order the columns are configured here.
				int column_id = 0;
				dataGridView_WeixinRcontactStat.Columns["group_name"].HeaderText = "部门";
				dataGridView_WeixinRcontactStat.Columns["group_name"].Width = 90;
				dataGridView_WeixinRcontactStat.Columns["group_name"].DisplayIndex = column_id++;
				dataGridView_WeixinRcontactStat.Columns["user_name"].HeaderText = "姓名/工号";
				dataGridView_WeixinRcontactStat.Columns["user_name"].Width = 90;
				dataGridView_WeixinRcontactStat.Columns["user_name"].DisplayIndex = column_id++;
				dataGridView_WeixinRcontactStat.Columns["weixin_name"].HeaderText = "微信昵称";
				dataGridView_WeixinRcontactStat.Columns["weixin_name"].Width = 90;
				dataGridView_WeixinRcontactStat.Columns["weixin_name"].DisplayIndex = column_id++;
				dataGridView_WeixinRcontactStat.Columns["weixin_number"].HeaderText = "微信号";
				dataGridView_WeixinRcontactStat.Columns["weixin_number"].Width = 90;
				dataGridView_WeixinRcontactStat.Columns["weixin_number"].DisplayIndex = column_id++;
				dataGridView_WeixinRcontactStat.Columns["customer_total"].HeaderText = "客户总数";
				dataGridView_WeixinRcontactStat.Columns["customer_total"].Width = 70;
				dataGridView_WeixinRcontactStat.Columns["customer_total"].DisplayIndex = column_id++;
				dataGridView_WeixinRcontactStat.Columns["new_customer_nember"].HeaderText = "新增客户数量";
				dataGridView_WeixinRcontactStat.Columns["new_customer_nember"].Width = 100;
				dataGridView_WeixinRcontactStat.Columns["new_customer_nember"].DisplayIndex = column_id++;
			}
		}
		
		/// <summary>
		/// Also wired to the refresh label in the toolbar, so both controls rerun the same search.
		/// </summary>
		private void searchButton_Click(object sender, EventArgs e)
		{
			dataGridView_WeixinRcontactStat.DataSource = null;
			search();
		}
		
		/// <summary>
		/// Collects users of group_id and all descendant groups into mUserLst, children first. It
		/// appends without clearing, so repeated calls add the same users again.
		/// </summary>
		private void getRconLstByGroupId(int group_id)
		{
			List<UserGroupInfo> list = new List<UserGroupInfo>();
			cache.getChildGroupList2(group_id, list);
			
			foreach (UserGroupInfo detail in list) {
				getRconLstByGroupId(detail.group_id);
			}
			
			List<UserInfoInfo> userList = cache.getUserListByGroup2(group_id);
			mUserLst.AddRange(userList);
		}

		/// <summary>
		/// Fills every filter combo. The group combo is bound to a new list holding the cached
		/// groups, so the combo's list is separate from cache.my_group_list.
		/// </summary>
		private void setSearchBox()
		{
			List<UserGroupInfo> group_list = new List<UserGroupInfo>();
			group_list.AddRange(cache.my_group_list);
			comboBoxGroup.DataSource = group_list;
			comboBoxGroup.DisplayMember = "group_name";
			comboBoxGroup.ValueMember = "group_id";
			// The group combo starts on the current user's own group. The SelectedIndexChanged
			// handlers then rebuild the user and account combos.
			comboBoxGroup.SelectedValue = RunContext.getInstance().user.group_id;
			
			// This replaces the user list that the group handler has just built. At start, the
			// user combo lists the users from getAllUserList rather than only the selected group's
			// users.
			List<UserInfoInfo> userList = new List<UserInfoInfo>();
			UserInfoInfo user_info = new UserInfoInfo();
			// This placeholder uses -1 while the one built on group change uses 0. search passes
			// either value on as user_id.
			user_info.user_id = -1;
			user_info.real_name = "-用户-";
			userList.Add(user_info);
			// The placeholder is added before this call so it stays first in the list.
			cache.getAllUserList(RunContext.getInstance().group.group_id, userList);
			comboBoxUserId.DataSource = userList;
			comboBoxUserId.DisplayMember = "real_name";
			comboBoxUserId.ValueMember = "user_id";

			List<UserWeixinInfo> weixinList = new List<UserWeixinInfo>();
			UserWeixinInfo weixin = new UserWeixinInfo();
			weixin.uin = "";
			weixin.weixin_number = "-微信-";
			weixinList.Add(weixin);
			// The account combo starts with only its placeholder. Accounts load once a real user
			// is picked.
			comboBoxWeixin.DataSource = weixinList;
			comboBoxWeixin.DisplayMember = "weixin_number";
			comboBoxWeixin.ValueMember = "uin";
			
			List<AttributeInfo> attributeLst = new List<AttributeInfo>();
			AttributeInfo attributeInfo = new AttributeInfo();
			attributeInfo.val = -1;
			attributeInfo.name = "-类型-";
			attributeLst.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 1;
			attributeInfo.name = "微信好友";
			attributeLst.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 2;
			attributeInfo.name = "微信群";
			attributeLst.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 3;
			attributeInfo.name = "公众号";
			attributeLst.Add(attributeInfo);
			attributeInfo = new AttributeInfo();
			attributeInfo.val = 4;
			attributeInfo.name = "系统用户";
			attributeLst.Add(attributeInfo);
			
			
			// Binding selects the first entry, -1, before the try below moves the selection to 1.
			comboBoxRcontactType.DataSource = attributeLst;
			comboBoxRcontactType.DisplayMember = "name";
			comboBoxRcontactType.ValueMember = "val";
			try {
				// Defaults the type filter to value 1, the first real type after the -1 "all"
				// entry.
				comboBoxRcontactType.SelectedValue = 1; //微信好友
			} catch (Exception) {	}
			
			// Today at 00:00 is the start of the default range.
			dateTimeBegin.Value = DateTime.Today;
			// The default range covers today from 00:00 through 23:59. search formats it only to
			// the minute.
			dateTimeEnd.Value = DateTime.Today.AddHours(23).AddMinutes(59);
		}
		
		/// <summary>
		/// Rebuilds the user combo for the chosen group and resets the account combo. Binding a new
		/// user list fires comboBoxUserId_SelectedIndexChanged as well.
		/// </summary>
		private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			int group_id = 0;
			try {
				group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
			} catch (Exception) {}
			
			List<UserInfoInfo> userList = new List<UserInfoInfo>();
			UserInfoInfo user_info = new UserInfoInfo();
			// The placeholder value is 0 here. Both comboBoxUserId_SelectedIndexChanged and search
			// treat it the same as no user.
			user_info.user_id = 0;
			user_info.real_name = "-用户-";
			userList.Add(user_info);
			// With no group selected, the user combo holds only the placeholder, and the account
			// combo is always reset to its placeholder.
			if ( group_id > 0 ) {
				List<UserInfoInfo> list = cache.getUserListByGroup(group_id);
				userList.AddRange(list);
			}

			comboBoxUserId.DataSource = userList;
			comboBoxUserId.DisplayMember = "real_name";
			comboBoxUserId.ValueMember = "user_id";
			
			// Refresh only repaints the control. The list itself changed when DataSource was
			// assigned.
			comboBoxUserId.Refresh();

			List<UserWeixinInfo> weixinList = new List<UserWeixinInfo>();
			UserWeixinInfo weixin = new UserWeixinInfo();
			weixin.weixin_number = "-微信-";
			weixin.uin = "";
			weixinList.Add(weixin);
			comboBoxWeixin.DataSource = weixinList;
			comboBoxWeixin.DisplayMember = "weixin_number";
			comboBoxWeixin.ValueMember = "uin";
		}
		
		/// <summary>
		/// Adds info and all of its descendants to mGroup_list depth-first. Each level of depth
		/// adds one leading space and a "∟" marker, so level 2 gives "  ∟name". Copies are stored
		/// so the cached group names are left unchanged.
		/// </summary>
		private void add_combobox_item(UserGroupInfo info, int level_id)
		{
			string text = "";
			if ( level_id != 0 ) {
				for ( int i = 0; i < level_id; ++i ) {
					text += " ";
				}
				text += "∟";
			}
			UserGroupInfo child_group = new UserGroupInfo();
			child_group.group_id = info.group_id;
			child_group.is_stat_score = info.is_stat_score;
			child_group.only_first_deal = info.only_first_deal;
			child_group.order_kind_id = info.order_kind_id;
			child_group.order_kind_name = info.order_kind_name;
			child_group.parent_id = info.parent_id;
			child_group.group_name = text + info.group_name;
			mGroup_list.Add(child_group);
			
			// A group with no entry in map is a leaf, which ends the recursion at that branch.
			if ( !map.ContainsKey(info.group_id) ) {
				return;
			}
			List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.group_id];
			foreach (UserGroupInfo detail in list) {
				add_combobox_item(detail, level_id + 1);
			}
		}
		
		/// <summary>
		/// Draws a 1-based row number right-aligned in the row header, leaving a 4-pixel margin.
		/// </summary>
		private void dataGridView_WeixinRcontactStat_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			// With RowHeadersWidth 25, the text box starts at the row's left edge and is 21 pixels
			// wide, so the number sits 4 pixels in from the header's right side.
			Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, 
			                                    this.dataGridView_WeixinRcontactStat.RowHeadersWidth - 4, e.RowBounds.Height);
			TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
			                      this.dataGridView_WeixinRcontactStat.RowHeadersDefaultCellStyle.Font,
			                      rectangle,
			                      this.dataGridView_WeixinRcontactStat.RowHeadersDefaultCellStyle.ForeColor,
			                      TextFormatFlags.Right|TextFormatFlags.VerticalCenter);
		}
		
		/// <summary>
		/// Colours rows after every binding, including the unbinding to null done in search and in
		/// searchButton_Click.
		/// </summary>
		private void dataGridView_WeixinRcontactStat_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			//设置表格行间背景色
			for (int i = 0; i < mList.Count; i ++) {
				// Even-indexed rows are grey and odd-indexed rows are AliceBlue. The loop bound is
				// mList.Count, so the grid must be bound to mList.
				if (i % 2 == 0) {
					this.dataGridView_WeixinRcontactStat.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
				} else {
					this.dataGridView_WeixinRcontactStat.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
				}
			}
			
		}
		
		/// <summary>
		/// 获取分支下的所有部门（多层）
		/// </summary>
		public void getChildGroupList(int group_id, List<int> list)
		{
			// A group with no entry in map has no children, which ends the recursion. A cycle in
			// parent_id would never end.
			if ( !map.ContainsKey(group_id) ) {
				return;
			}
			// Children come back in the order getGroupList added them, which sets both the order
			// of the search list and the order of the combo indentation.
			List<UserGroupInfo> allChildList = (List<UserGroupInfo>)map[group_id];
			
			foreach (UserGroupInfo detail in allChildList) {
				list.Add(detail.group_id);
				getChildGroupList(detail.group_id, list);
			}
		}
		
		/// <summary>
		/// 按上级部门整理有效部门列表
		/// </summary>
		public void getGroupList()
		{
			// Groups are bucketed by parent_id. Each key maps to the list of its direct children,
			// in the order they appear in valid_group_list.
			List<UserGroupInfo> allGroupList = cache.valid_group_list;
			
			// list1 and list2 are reused across iterations. Each one always refers to the list of
			// the current detail's parent.
			List<UserGroupInfo> list1;
			List<UserGroupInfo> list2;
			foreach (UserGroupInfo detail in allGroupList) {
				if ( map.ContainsKey(detail.parent_id) ) {
					list1 = (List<UserGroupInfo>)map[detail.parent_id];
					list1.Add(detail);
					
					// The list was already changed in place, so removing and re-adding the same
					// reference keeps the entry as it was.
					map.Remove(detail.parent_id);
					map.Add(detail.parent_id, list1);
				} else {
					list2 = new List<UserGroupInfo>();
					list2.Add(detail);
					map.Add(detail.parent_id, list2);
				}
			}
		}

		/// <summary>
		/// Rebuilds the account combo for the chosen user. The account and type combos have no
		/// handlers of their own and are read only by search.
		/// </summary>
		private void comboBoxUserId_SelectedIndexChanged(object sender, EventArgs e)
		{
			int user_id = 0;
			try {
				user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
			} catch (Exception) {
			}
			
			List<UserWeixinInfo> weixinList = new List<UserWeixinInfo>();
			UserWeixinInfo weixin = new UserWeixinInfo();
			weixin.weixin_number = "-微信-";
			weixin.uin = "";
			weixinList.Add(weixin);
			
			// Only a real user id (above 0) loads that user's accounts. Otherwise only the "-微信-"
			// placeholder stays.
			if ( user_id > 0 ) {
				// The cache call receives the list after the placeholder, so "-微信-" stays the
				// first entry.
				cache.getUserWeixinList(user_id, weixinList);
			} 
			
			comboBoxWeixin.DataSource = weixinList;
			comboBoxWeixin.DisplayMember = "weixin_number";
			comboBoxWeixin.ValueMember = "uin";

		}
		
		/// <summary>
		/// Exports whatever mList holds from the last search and does not query again. If no search
		/// has found rows, only the header row is written.
		/// </summary>
		private void ToolStripMenuItemExport_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			// RestoreDirectory is false, so choosing a folder here can change
			// Environment.CurrentDirectory for later dialogs.
			saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
			saveFileDialog.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = false;

			if (saveFileDialog.ShowDialog() != DialogResult.OK) {
				return ;
			}

			try {
				NPOI.HSSF.UserModel.HSSFWorkbook wb = new NPOI.HSSF.UserModel.HSSFWorkbook();

				NPOI.HPSF.DocumentSummaryInformation doc = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
				doc.Company = "导出文件";
				wb.DocumentSummaryInformation = doc;

				NPOI.HPSF.SummaryInformation sum = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
				sum.Subject = "微信进粉统计";
				wb.SummaryInformation = sum;

				// The sheet is created first, so GetSheetAt(0) below refers to this same sheet.
				NPOI.SS.UserModel.ISheet sheet = wb.CreateSheet("微信进粉统计");

				((NPOI.HSSF.UserModel.HSSFSheet)wb.GetSheetAt(0)).AlternativeFormula = false;
				((NPOI.HSSF.UserModel.HSSFSheet)wb.GetSheetAt(0)).AlternativeExpression = false;
				
				{
					// lie is the cell index within the current row and restarts at 0 for each row.
					// hang is the row index, so the header takes row 0 and data starts at row 1.
					int lie = 0;
					int hang = 0;
					NPOI.SS.UserModel.IRow bt_row = sheet.CreateRow(hang);
					
					bt_row.CreateCell(lie++).SetCellValue("部门");
					bt_row.CreateCell(lie++).SetCellValue("姓名/工号");
					bt_row.CreateCell(lie++).SetCellValue("微信昵称");
					// The export has no weixin_number column, unlike the grid. Its five columns
					// must stay in the same order as the value cells below.
					bt_row.CreateCell(lie++).SetCellValue("客户总数");
					bt_row.CreateCell(lie++).SetCellValue("新增客户数量");
					
					hang++;
					//遍历结果集
					foreach (WeixinRcontactStatInfo detail in mList) {
						lie = 0;
						
						NPOI.SS.UserModel.IRow value_row = sheet.CreateRow(hang);
						
						value_row.CreateCell(lie++).SetCellValue(detail.group_name);
						value_row.CreateCell(lie++).SetCellValue(detail.user_name);
						value_row.CreateCell(lie++).SetCellValue(detail.weixin_name);
						// The counts are ints, so these cells are written as numbers rather than
						// text.
						value_row.CreateCell(lie++).SetCellValue(detail.customer_total);
						value_row.CreateCell(lie++).SetCellValue(detail.new_customer_nember);
						
						hang++;
					}
				}

				// FileMode.Create overwrites an existing file. Any failure while building or
				// writing is shown as a message box only.
				using (System.IO.FileStream file = new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.Create)) {
					wb.Write(file);
					file.Close();
				}
				
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Standard Form disposal: components holds designer-created components and is disposed
		/// before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Layout: the filter panel docks at the top, the grid fills the middle and the toolbar
		/// docks at the bottom. The refresh label shares searchButton_Click, and the export label
		/// calls ToolStripMenuItemExport_Click. The grid is read-only, selects whole rows and lets
		/// users reorder columns, so the DisplayIndex values set in search are only the starting
		/// order.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeixinRcontactGroupStatListForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabelRefresh = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelExport = new System.Windows.Forms.ToolStripLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxRcontactType = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxWeixin = new System.Windows.Forms.ComboBox();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
			this.comboBoxUserId = new System.Windows.Forms.ComboBox();
			this.comboBoxGroup = new System.Windows.Forms.ComboBox();
			this.searchButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dataGridView_WeixinRcontactStat = new System.Windows.Forms.DataGridView();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_WeixinRcontactStat)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabelRefresh,
			this.toolStripLabelExport});
			this.toolStrip1.Location = new System.Drawing.Point(0, 308);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabelRefresh
			// 
			this.toolStripLabelRefresh.Name = "toolStripLabelRefresh";
			this.toolStripLabelRefresh.Size = new System.Drawing.Size(32, 22);
			this.toolStripLabelRefresh.Text = "刷新";
			this.toolStripLabelRefresh.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// toolStripLabelExport
			// 
			this.toolStripLabelExport.Name = "toolStripLabelExport";
			this.toolStripLabelExport.Size = new System.Drawing.Size(32, 22);
			this.toolStripLabelExport.Text = "导出";
			this.toolStripLabelExport.Click += new System.EventHandler(this.ToolStripMenuItemExport_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.comboBoxRcontactType);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.comboBoxWeixin);
			this.panel1.Controls.Add(this.dateTimeEnd);
			this.panel1.Controls.Add(this.dateTimeBegin);
			this.panel1.Controls.Add(this.comboBoxUserId);
			this.panel1.Controls.Add(this.comboBoxGroup);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1000, 59);
			this.panel1.TabIndex = 3;
			// 
			// comboBoxRcontactType
			// 
			this.comboBoxRcontactType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRcontactType.FormattingEnabled = true;
			this.comboBoxRcontactType.Location = new System.Drawing.Point(456, 20);
			this.comboBoxRcontactType.Name = "comboBoxRcontactType";
			this.comboBoxRcontactType.Size = new System.Drawing.Size(88, 20);
			this.comboBoxRcontactType.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(418, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "类型：";
			// 
			// comboBoxWeixin
			// 
			this.comboBoxWeixin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeixin.FormattingEnabled = true;
			this.comboBoxWeixin.Location = new System.Drawing.Point(323, 20);
			this.comboBoxWeixin.Name = "comboBoxWeixin";
			this.comboBoxWeixin.Size = new System.Drawing.Size(88, 20);
			this.comboBoxWeixin.TabIndex = 3;
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "yyyy-MM-dd HH:mm";
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(773, 20);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.Size = new System.Drawing.Size(128, 21);
			this.dateTimeEnd.TabIndex = 6;
			// 
			// dateTimeBegin
			// 
			this.dateTimeBegin.CustomFormat = "yyyy-MM-dd HH:mm";
			this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeBegin.Location = new System.Drawing.Point(614, 20);
			this.dateTimeBegin.Name = "dateTimeBegin";
			this.dateTimeBegin.Size = new System.Drawing.Size(128, 21);
			this.dateTimeBegin.TabIndex = 5;
			// 
			// comboBoxUserId
			// 
			this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUserId.FormattingEnabled = true;
			this.comboBoxUserId.Location = new System.Drawing.Point(190, 20);
			this.comboBoxUserId.Name = "comboBoxUserId";
			this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
			this.comboBoxUserId.TabIndex = 2;
			this.comboBoxUserId.SelectedIndexChanged += new System.EventHandler(this.comboBoxUserId_SelectedIndexChanged);
			// 
			// comboBoxGroup
			// 
			this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroup.FormattingEnabled = true;
			this.comboBoxGroup.Location = new System.Drawing.Point(63, 20);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new System.Drawing.Size(121, 20);
			this.comboBoxGroup.TabIndex = 1;
			this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
			// 
			// searchButton
			// 
			this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.searchButton.ForeColor = System.Drawing.Color.White;
			this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.searchButton.Location = new System.Drawing.Point(909, 19);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 7;
			this.searchButton.Text = "搜索";
			this.searchButton.UseVisualStyleBackColor = false;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(550, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "创建时间：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "部门：";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(746, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "到：";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(285, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "微信：";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridView_WeixinRcontactStat);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 59);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1000, 249);
			this.panel2.TabIndex = 4;
			// 
			// dataGridView_WeixinRcontactStat
			// 
			this.dataGridView_WeixinRcontactStat.AllowUserToAddRows = false;
			this.dataGridView_WeixinRcontactStat.AllowUserToDeleteRows = false;
			this.dataGridView_WeixinRcontactStat.AllowUserToOrderColumns = true;
			this.dataGridView_WeixinRcontactStat.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.dataGridView_WeixinRcontactStat.ColumnHeadersHeight = 27;
			this.dataGridView_WeixinRcontactStat.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_WeixinRcontactStat.Location = new System.Drawing.Point(0, 0);
			this.dataGridView_WeixinRcontactStat.Name = "dataGridView_WeixinRcontactStat";
			this.dataGridView_WeixinRcontactStat.ReadOnly = true;
			this.dataGridView_WeixinRcontactStat.RowHeadersWidth = 25;
			this.dataGridView_WeixinRcontactStat.RowTemplate.Height = 23;
			this.dataGridView_WeixinRcontactStat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_WeixinRcontactStat.Size = new System.Drawing.Size(1000, 249);
			this.dataGridView_WeixinRcontactStat.TabIndex = 0;
			this.dataGridView_WeixinRcontactStat.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_WeixinRcontactStat_DataBindingComplete);
			// 
			// WeixinRcontactGroupStatListForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.ClientSize = new System.Drawing.Size(1000, 333);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "WeixinRcontactGroupStatListForm";
			this.Text = "Weixinrcontactstat List";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_WeixinRcontactStat)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
