/*
 * Shows the customers held in the shared pool in a paged, filterable grid and lets the user act on
 * selected rows: delete them, reallocate them, claim one, send them back, or delete their
 * follow-up and call records. The constructor builds a parent-to-children department map, fills
 * the filter lists from the cache and the user's limits, hides actions the user lacks privileges
 * for, and then runs the first search. search reads every filter, counts matches, clamps the page
 * index, loads one page into list, fills display fields through supply, appends a totals row and
 * binds the grid. The handlers share list, p, ps and total_page, and turn a grid row index
 * straight into a list index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SampleDocking;
using com.solvetec.crm.bean;
using System.Collections.Generic;

using com.solvetec.crm.dao;
using com.solvetec.crm.util;

using com.solvetec.crm.cache;
using System.Drawing;


namespace SampleDocking
{
	public class CustomerTrashListForm : Form
	{
		/// <summary>
		/// Rows per page, used as the divisor for total_page and as the page size passed to the
		/// query; it starts at the configured default and the page-size box changes it.
		/// </summary>
		private int ps;
		/// <summary>
		/// Zero-based index of the page on show; refresh and the search button reset it to 0,
		/// paging buttons move it, and search pulls it back when it is past the last page.
		/// </summary>
		private int p;
		/// <summary>
		/// Number of pages for the last count, rounded up by search; toolNext and toolEnd stop at
		/// total_page - 1.
		/// </summary>
		private int total_page;
		/// <summary>
		/// Rows bound to the grid: the current page followed by one totals row, so list[i] is
		/// always the customer behind grid row i.
		/// </summary>
		private List<CustomerInfo> list;
		/// <summary>
		/// Customer DAO shared by search and every handler; it is put into trash mode once in the
		/// constructor and never switched back.
		/// </summary>
		private CustomerDB db;

		/// <summary>
		/// Shared cache that answers privilege checks and turns ids into status, property, source
		/// and user names and colours.
		/// </summary>
		private CommonDataCache cache = CommonDataCache.getInstance();

		private UserGroupDB groupDB = new UserGroupDB();
		/// <summary>
		/// Keys are parent_id values, boxed as int, and each value is a List&lt;UserGroupInfo&gt;
		/// of that parent's direct children.
		/// </summary>
		public Hashtable map = new Hashtable();
		/// <summary>
		/// Data source of the department filter, filled once by setSearchBox in tree order with
		/// indented names.
		/// </summary>
		private List<UserGroupInfo> group_list = new List<UserGroupInfo>();

		/// <summary>
		/// False unless check_privi finds the 30-day phone privilege; supply reads it for every
		/// row.
		/// </summary>
		private bool has_view_neay_30_days_tele;

		/// <summary>
		/// The fields below are the controls created and wired by InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DataGridView dataGridView_Customer;
		private ToolStrip toolStrip1;
		private ToolStripButton toolPrev;
		private Panel panel1;
		private Button searchButton;
		private TextBox searchBox;
		private Label label1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolNext;
		private Panel panel2;
		private ContextMenuStrip contextMenuStrip_Customer;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripLabel toolTotalCount;
		private ToolStripLabel toolTotalPage;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem ToolBatDelete;
		private ToolStripButton toolDeleteMore;
		private ToolStripButton toolRefresh;
		private DateTimePicker dateTimeEnd;
		private DateTimePicker dateTimeBegin;
		private Label label3;
		private Label label2;
		private TextBox textBoxTelephone;
		private Label label4;
		private Label label7;
		private ComboBox comboBoxStatus;
		private ComboBox comboBoxPropertyId;
		private ComboBox comboBoxUserId;
		private ToolStripMenuItem ToolStripMenuReAlloc;
		private ToolStripButton toolReAlloc;
		private ToolStripMenuItem ToolStripMenuDetail;
		private ToolStripButton toolStripButtonDetail;
		private ToolStripButton toolEnd;
		private ComboBox comboBoxGroup;
		private ToolStripLabel toolStripLabel2;
		private ToolStripTextBox toolStripTextBox_page;
		private ToolStripLabel toolStripLabel3;
		private ToolStripLabel toolStripLabel_go;
		private ToolStripButton toolDeleteCustomerTalkback;
		private ToolStripMenuItem ToolStripMenuItemDeleteCustomerTalkback;
		private ToolStripButton toolDeleteCallTelephone;
		private ToolStripMenuItem ToolStripMenuItemDeleteCalltelephone;
		private ToolStripTextBox toolStripTextBoxNumberPerPage;
		private ToolStripLabel toolStripLabel1;
		private ComboBox comboBoxCustomerSource;
		private ComboBox comboBoxCustomerTalkback;
		private TextBox textBoxNoContactDays;
		private Label label5;
		private Label label9;

		/// <summary>
		/// Order matters: the DAO is switched to the shared pool before any query, the department
		/// map is built before setSearchBox reads it, and check_privi runs before search because
		/// supply reads the 30-day phone flag it sets.
		/// </summary>
		public CustomerTrashListForm()
		{
			// The page-size box is not read here, so each new form starts with the configured
			// size.
			this.ps = Config.CUSTOMER_NUMBER_PER_PAGE;
			this.p = 0;
			total_page = 0;
			db = new CustomerDB();
			db.set_is_trash();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			getGroupList();
			setSearchBox();
			check_privi();
			// Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
			System.IntPtr handle = this.dataGridView_Customer.Handle;
			search();
		}
		/// <summary>
		/// Builds map from each parent_id to the list of its direct child groups, so the department
		/// tree can be walked without more queries.
		/// </summary>
		public void getGroupList()
		{
			List<UserGroupInfo> gl = new List<UserGroupInfo>();
			// getAllRecord fills gl with every group row.
			groupDB.getAllRecord(gl);
			// For groups A (parent 0) and B and C (both parent A), the map ends as {0: [A], A: [B,
			// C]}, so map[0] holds the top-level departments.
			foreach (UserGroupInfo g in gl)
			{
				// The same list object is taken out and put back under the same key, so the child
				// is only appended.
				if (map.ContainsKey(g.parent_id))
				{
					List<UserGroupInfo> k = (List<UserGroupInfo>)map[g.parent_id];
					k.Add(g);
					map.Remove(g.parent_id);
					map.Add(g.parent_id, k);
				}
				else
				{
					// First child seen for this parent starts a new list.
					List<UserGroupInfo> k = new List<UserGroupInfo>();
					k.Add(g);
					map.Add(g.parent_id, k);
				}
			}
		}
		/// <summary>
		/// Appends every descendant of group_id, depth first, but not group_id itself; callers add
		/// that first. A group with no children adds nothing.
		/// </summary>
		public void getChildGroupList(int group_id, List<int> list)
		{
			// A group that is no one's parent has no key, which is what ends the recursion.
			if (!map.ContainsKey(group_id))
			{
				return;
			}
			List<UserGroupInfo> gl = (List<UserGroupInfo>)map[group_id];
			foreach (UserGroupInfo g in gl)
			{
				// Each child is appended before its own subtree, giving pre-order: for A with
				// children B and C, and D under B, the list grows B, D, C.
				list.Add(g.group_id);
				getChildGroupList(g.group_id, list);
			}
		}

		/// <summary>
		/// Adds the group and then its whole subtree to group_list in display order. For level_id 2
		/// the name becomes two spaces plus "∟" plus the group name. The group is copied so the
		/// prefix never lands on the instance stored in map.
		/// </summary>
		private void add_combobox_item(UserGroupInfo info, int level_id)
		{
			string s = "";
			// Top-level groups (level 0) get no prefix, so their names show unchanged.
			if (level_id != 0)
			{
				// One space per level of depth, then the "∟" marker.
				for (int i = 0; i < level_id; i++)
				{
					s += " ";
				}
				s += "∟";
			}
			UserGroupInfo g = new UserGroupInfo();
			g.group_id = info.group_id;
			g.is_stat_score = info.is_stat_score;
			g.only_first_deal = info.only_first_deal;
			g.order_kind_id = info.order_kind_id;
			g.order_kind_name = info.order_kind_name;
			g.parent_id = info.parent_id;
			g.group_name = s + info.group_name ;
			group_list.Add(g);
			// A leaf group stops here after adding itself.
			if (!map.ContainsKey(info.group_id))
			{
				return;
			}
			List<UserGroupInfo> gl = (List<UserGroupInfo>)map[info.group_id];
			foreach (UserGroupInfo g1 in gl)
			{
				// Children are one level deeper, so each level of the tree is indented one more
				// space.
				add_combobox_item(g1, level_id+1);
			}
		}

		/// <summary>
		/// Each missing privilege hides both the toolbar button and the matching context-menu item,
		/// because both are wired to the same handler.
		/// </summary>
		private void check_privi()
		{
			if (!this.cache.hasPrivi((int)PriviType.批量删除共享池客户))
			{
				toolDeleteMore.Visible = false;
				ToolBatDelete.Visible = false;
			}

			if (!this.cache.hasPrivi((int)PriviType.批量重新分配客户))
			{
				toolReAlloc.Visible = false;
				ToolStripMenuReAlloc.Visible = false;
			}

			if (!this.cache.hasPrivi((int)PriviType.客户回访删除))
			{
				toolDeleteCustomerTalkback.Visible = false;
				ToolStripMenuItemDeleteCustomerTalkback.Visible = false;
			}

			if (!this.cache.hasPrivi((int)PriviType.查看共享池详情))
			{
				toolStripButtonDetail.Visible = false;
				ToolStripMenuDetail.Visible = false;
			}

			if (!this.cache.hasPrivi((int)PriviType.客户录音记录删除))
			{
				toolDeleteCallTelephone.Visible = false;
				ToolStripMenuItemDeleteCalltelephone.Visible = false;
			}
			// Lets the phone masking in supply skip customers registered within the last 30 days.
			if(this.cache.hasPrivi((int)PriviType.查看30天内共享池客户电话)){
				has_view_neay_30_days_tele = true;
			}
		}

		/// <summary>
		/// Every filter list starts with a placeholder entry whose value search treats as "no
		/// filter".
		/// </summary>
		private void setSearchBox()
		{
			// 设置分类
			List<CustomerPropertyInfo> propertys = new List<CustomerPropertyInfo>();
			// The placeholder id -1 is what search sends as pro_id when no property is picked.
			CustomerPropertyInfo p = new CustomerPropertyInfo();
			p.property_id  = -1;
			p.property_name = "-" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
			propertys.Add(p);
			// Real properties follow the placeholder in cache order.
			propertys.AddRange(cache.customer_property_list);
			// DataSource is set before DisplayMember and ValueMember; search later reads
			// SelectedValue and converts it to int.
			comboBoxPropertyId.DataSource = propertys;
			comboBoxPropertyId.DisplayMember = "property_name";
			comboBoxPropertyId.ValueMember = "property_id";
			// 设置状态
			List<CustomerStatusDefineInfo> status_list = new List<CustomerStatusDefineInfo>();
			// With no status limit the user sees every status. Otherwise only the listed ids are
			// offered, and there is no "all" entry.
			if (Tools.isNull(RunContext.getInstance().user.customer_status_limit))
			{
				// Placeholder -1 matches the default status search uses when SelectedValue cannot
				// be converted.
				CustomerStatusDefineInfo s = new CustomerStatusDefineInfo();
				s.status_id = -1;
				s.status_name = "-状态-";
				status_list.Add(s);
				status_list.AddRange(cache.all_customer_status_list);
			}
			else
			{
				// A limit such as "3,x,-1,5" leaves only statuses 3 and 5 in the list, so the
				// first allowed status is preselected and every search is filtered by it.
				string[] limits = RunContext.getInstance().user.customer_status_limit.Split(',');
				if (limits != null)
				{
					for (int i = 0; i < limits.Length; i++)
					{
						try
						{
							CustomerStatusDefineInfo s = new CustomerStatusDefineInfo();
							s.status_id = Convert.ToInt32(limits[i]);
							// Entries that do not parse are dropped by the empty catch, and
							// negative ids are skipped as well.
							if (s.status_id < 0)
							{
								continue;
							}
							// The name shown comes from the cache by id.
							s.status_name = this.cache.getCustomerStatusDefine(s.status_id);
							status_list.Add(s);
						}
						catch (Exception)
						{
						}
					}
				}
			}
			comboBoxStatus.DataSource = status_list;
			comboBoxStatus.DisplayMember = "status_name";
			comboBoxStatus.ValueMember = "status_id";
			//设置部门
			UserGroupInfo g = new UserGroupInfo();
			// Group 0 is the "no department" entry; search expands departments only when group_id
			// > 0.
			g.group_id = 0;
			g.group_name = "-部门-";
			group_list.Add(g);
			// Top-level departments are stored under parent_id 0. Each one is added with its
			// subtree, indented by depth.
			if (this.map != null && this.map.Count > 0)
			{
				// map[0] holds the top-level departments, as built by getGroupList.
				List<UserGroupInfo> l = (List<UserGroupInfo>)map[0];
				// i1 is never changed, so every top-level department starts at level 0 and its
				// children at 1, 2 and so on.
				int i1 = 0;
				foreach (UserGroupInfo info in l)
				{
					add_combobox_item(info, i1);
				}
			}
			comboBoxGroup.DataSource = group_list;
			comboBoxGroup.DisplayMember = "group_name";
			comboBoxGroup.ValueMember = "group_id";			
			// 绩效人员
			List<UserInfoInfo> scores = new List<UserInfoInfo>();
			// Starts with only the placeholder; choosing a department replaces this list through
			// comboBoxGroup_SelectedIndexChanged, whose placeholder uses user_id 0 instead of -1.
			UserInfoInfo u = new UserInfoInfo();
			u.user_id = -1;
			u.real_name = "-用户-";
			scores.Add(u);
			comboBoxUserId.DataSource = scores;
			comboBoxUserId.DisplayMember = "real_name";
			comboBoxUserId.ValueMember = "user_id";
			try{
				// The configured begin date is parsed with the zh-cn culture. If it does not
				// parse, the picker keeps its default value.
				System.Globalization.CultureInfo mContext = System.Globalization.CultureInfo.CreateSpecificCulture("zh-cn");
				// On success the begin date of the registration range comes from configuration
				// instead of the picker's default.
				dateTimeBegin.Value = DateTime.Parse(Config.CUSTOMER_SEARCH_BEGIN_DATE,mContext,System.Globalization.DateTimeStyles.None);
				dateTimeBegin.Refresh();
			}catch(Exception){}

			List<CustomerSourceInfo> sources = new List<CustomerSourceInfo>();
			if (Tools.isNull(RunContext.getInstance().user.customer_source_limit))
			{
				// source_id 0 is the "no source" value of this list.
				CustomerSourceInfo s = new CustomerSourceInfo();
				s.source = "-来源-";
				s.source_id = 0;
				sources.Add(s);
				sources.AddRange(cache.customer_source_list);
			}
			else
			{
				// A limit such as "2,0,7" offers only sources 2 and 7, with no "all" entry.
				string[] limits = RunContext.getInstance().user.customer_source_limit.Split(',');
				if (limits != null)
				{
					for (int i = 0; i < limits.Length; i++)
					{
						try
						{
							CustomerSourceInfo s = new CustomerSourceInfo();
							s.source_id = Convert.ToInt32(limits[i]);
							// 0 is the value of the "-来源-" placeholder, so zero and negative ids
							// are skipped here.
							if (s.source_id <= 0)
							{
								continue;
							}
							// The source name is looked up in the cache by id.
							s.source = this.cache.getCustomerSource(s.source_id);
							sources.Add(s);
						}
						catch (Exception)
						{
						}
					}
				}
			}
			comboBoxCustomerSource.DataSource = sources;
			comboBoxCustomerSource.DisplayMember = "source";
			comboBoxCustomerSource.ValueMember = "source_id";

			// Special-condition codes passed to the query: -1 none, 1/0 with or without follow-up,
			// 2/3 with or without owner, 4/5 with or without calls.
			List<AttributeInfo> talks = new List<AttributeInfo>();
			AttributeInfo t = new AttributeInfo();
			t.val = -1;
			t.name = "-特殊条件-";
			talks.Add(t);
			t = new AttributeInfo();
			t.val = 1;
			t.name = "有回访";
			talks.Add(t);
			t = new AttributeInfo();
			t.val = 0;
			t.name = "无回访";
			talks.Add(t);
			t = new AttributeInfo();
			t.val = 2;
			t.name = "有归属人";
			talks.Add(t);
			t = new AttributeInfo();
			t.val = 3;
			t.name = "无归属人";
			talks.Add(t);
			t = new AttributeInfo();
			t.val = 4;
			t.name = "有通话";
			talks.Add(t);
			t = new AttributeInfo();
			t.val = 5;
			t.name = "无通话";
			talks.Add(t);
			// Whichever entry is selected, its val is passed to the query as talk_type.
			comboBoxCustomerTalkback.DataSource = talks;
			comboBoxCustomerTalkback.DisplayMember = "name";
			comboBoxCustomerTalkback.ValueMember = "val";
		}
		/// <summary>
		/// Runs the count query, clamps the page, then loads one page into list and binds it to the
		/// grid. The grid rows map one-to-one onto list indexes, and the handlers rely on that
		/// mapping.
		/// </summary>
		public void search()
		{
			if (this.list == null)
			{
				this.list = new List<CustomerInfo>();
			}
			else
			{
				this.list = new List<CustomerInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
			}
			// The name/number box feeds two paths: an id lookup when it is numeric, and the
			// general search key otherwise.
			string key = searchBox.Text;
			if (key == null)
			{
				key = null;
			}

			// The phone text is passed to the query as typed; the check below only blocks very
			// short numbers.
			string telephone = textBoxTelephone.Text;
			// 如果搜索的电话号码非常短
			if (Tools.IsNumber(textBoxTelephone.Text) && textBoxTelephone.Text.Length < Config.TELEPHONE_SEARCH_LOWER_LEGNTH
			    && !this.cache.hasPrivi((int)PriviType.允许搜索过短电话) && Tools.getTelephoneKind(textBoxTelephone.Text) == TelephoneKind.INVALID)
			{
				// The search is refused only when all four hold: the text is numeric, it is
				// shorter than the configured minimum, the user lacks the short-number privilege
				// and Tools rates it INVALID. Returning here leaves the grid, page and counters
				// untouched.
				CrmMessageBox.Show("输入的电话号码非法", "提醒窗口", MessageBoxButtons.OK);
				return;
			}

			// If the property selection cannot be converted, 0 is sent as pro_id.
			int pro_id = 0;
			try
			{
				pro_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
			}
			catch (Exception)
			{
			}
			// 搜索该分类下的子分类－无需搜索
			int source_property_id = -1;
			// No control on this form sets sex, so it stays -1 just like source_property_id.
			int sex = -1;

			// Stays 0 when conversion fails, and 0 means no department expansion below.
			int group_id = 0;

			try
			{
				group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
			}
			catch (Exception)
			{
			}
			// Defaults to -1 if the user list has no convertible selection.
			int user_id = -1;
			try
			{
				user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
			}
			catch
			{
			}

			int status = -1;

			try
			{
				status = Convert.ToInt32(comboBoxStatus.SelectedValue);
			}
			catch
			{
			}

			string reg_date_begin = null;

			try
			{
				// Both pickers always hold a date, so a registration range in yyyy-MM-dd form is
				// sent on every search.
				DateTime dt = dateTimeBegin.Value;
				reg_date_begin = dt.ToString("yyyy-MM-dd");
			}
			catch (Exception)
			{
			}

			string reg_date_end = null;
			try
			{
				DateTime dt = dateTimeEnd.Value;
				reg_date_end = dt.ToString("yyyy-MM-dd");
			}
			catch (Exception)
			{
			}

			// Selecting department A with children B and C sends [A, B, C]; with no department the
			// list stays empty.
			List<int> groups = new List<int>();
			if (group_id > 0)
			{
				UserGroupInfo group = new UserGroupInfo();
				groupDB.get(group_id, group);
				groups.Add(group_id);
				getChildGroupList(group_id, groups);
			}

			// Defaults to -1 when the source selection cannot be converted.
			int source = -1;
			try
			{
				source = Convert.ToInt32(comboBoxCustomerSource.SelectedValue);
			}
			catch
			{
			}
			int count = 0;
			// -1 is the "-特殊条件-" entry of the special-condition list.
			int talk_type = -1;
			try
			{
				talk_type = Convert.ToInt32(comboBoxCustomerTalkback.SelectedValue);
			}
			catch (Exception)
			{
			}
			// Phone type, the is_weixin flag and the id-only flag have no controls here and keep
			// these fixed values.
			int phone_type = -1;
			int is_weixin = -1;
			bool only_id_search = false;

			int id = 0;
			// A purely numeric key is first tried as a customer id. If exactly one customer
			// matches, only that record is shown and the general search is skipped.
			if (key.Length > 0 && Tools.IsNumber(key))
			{
				try
				{
					// A number too large for int leaves id at 0, and the count lookup below then
					// runs with id 0.
					id = Convert.ToInt32(key);
				}
				catch (Exception)
				{
				}
				// The id lookup also takes the selected user_id; only a count of exactly 1
				// switches to the single-record path.
				count = db.searchMyGroupCountById(null, user_id, id);
				if (count == 1)
				{
					only_id_search = true;
				}
			}
			int no_contact_days = 0;
			try
			{
				// An empty or non-numeric box gives 0 days.
				no_contact_days = Convert.ToInt32(textBoxNoContactDays.Text);
			}
			catch (Exception)
			{
			}
			int is_yf = 0;
			if (!only_id_search)
			{
				// These filter arguments mirror the db.search call below, which inserts
				// my_share_talkback and adds the page arguments; change both together or the page
				// count will not match the rows shown.
				count = db.searchCount(-1, key, telephone, pro_id, source_property_id, sex, groups, user_id, reg_date_begin, reg_date_end, status, source, 1, "", 0,no_contact_days, talk_type, phone_type, is_weixin , 2, is_yf,0,0,-1,null,-1,"",-1);
			}
			// 计算出总页面数量
			this.total_page = count / ps;
			// Rounds the page count up: with count 45 and ps 20, 45 / 20 is 2 and the remainder 5
			// adds a third page.
			if (count % ps > 0)
			{
				this.total_page++;
			}
			// Pulls a page index that is past the end, such as one typed into the GO box, back to
			// the last page. When count is 0 this makes p -1, but the method returns before any
			// page is queried.
			if (this.p > this.total_page - 1)
			{
				this.p = this.total_page - 1;
			}
			// The label shows p + 1 because p is zero-based; with no matches it reads page 0 of 0.
			toolTotalCount.Text = "共:" + count + "条记录";
			toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
			// Unbinding before the empty-result return leaves the grid blank when nothing matches.
			dataGridView_Customer.DataSource = null;
			if (count == 0)
			{
				return;
			}
			// Passed only to the row query, not to the count query.
			int my_share_talkback = 1;
			if (only_id_search)
			{
				CustomerInfo customer = new CustomerInfo();
				// The single matching record is loaded by id, and the count of 1 gives one page.
				db.get(id,customer);
				this.list.Add(customer);
			}
			else
			{
				// Fills list with at most ps rows of page p using the same filters as the count.
				db.search(-1, key, telephone, pro_id, source_property_id, sex, groups, user_id, reg_date_begin, reg_date_end, status, source, 1, "", 0, no_contact_days, talk_type, my_share_talkback, phone_type,is_weixin, 2, is_yf,0,0,-1,null,-1,"",-1, list, ps, p);
			}
			// A totals row is appended after the page rows. Its customer_id is left at the default
			// 0, which is why the batch handlers skip ids equal to 0.
			CustomerInfo sum = new CustomerInfo();
			foreach (CustomerInfo info1 in list)
			{
				supply(info1);
				// total_deal_money is the only field added up into the totals row.
				sum.total_deal_money += info1.total_deal_money;
			}
			sum.customer_name = "合计";
			sum.alloc_date = "";
			sum.reg_date  ="";
			// The totals row is added after the loop, so supply never runs on it and its status,
			// property and phone fields keep their defaults.
			list.Add(sum);
			{
				// j hands out display indexes in order to the visible columns only.
				int j = 0;
				// Binding generates one column per public member of CustomerInfo and raises
				// DataBindingComplete, which colours the rows from list.
				dataGridView_Customer.DataSource = list;
				// Each name here must match a generated column; the Columns indexer returns null
				// for an unknown name, so renaming a CustomerInfo member makes this block throw.
				dataGridView_Customer.Columns["age"].Visible = false;
				dataGridView_Customer.Columns["stock_age"].Visible = false;
				dataGridView_Customer.Columns["is_loss"].Visible = false;
				dataGridView_Customer.Columns["status"].Visible = false;
				dataGridView_Customer.Columns["is_weixin"].Visible = false;
				dataGridView_Customer.Columns["is_weixin_s"].Visible = false;
				dataGridView_Customer.Columns["is_weixin_agree"].Visible = false;
				dataGridView_Customer.Columns["is_weixin_agree_s"].Visible = false;
				dataGridView_Customer.Columns["last_modify_property_date"].Visible = false;
				dataGridView_Customer.Columns["agree_weixin_time"].Visible = false;
				dataGridView_Customer.Columns["alloc_date"].Visible = false;
				dataGridView_Customer.Columns["child_source_id"].Visible = false;
				dataGridView_Customer.Columns["has_join_name"].Visible = false;
				dataGridView_Customer.Columns["join_version_name"].Visible = false;
				dataGridView_Customer.Columns["join_version_time"].Visible = false;
				dataGridView_Customer.Columns["vip_name"].Visible = false;
				dataGridView_Customer.Columns["vip_money"].Visible = false;
				dataGridView_Customer.Columns["vip_start_date"].Visible = false;
				dataGridView_Customer.Columns["vip_over_date"].Visible = false;
				dataGridView_Customer.Columns["vip_exten_date"].Visible = false;
				dataGridView_Customer.Columns["stock_name"].Visible = false;
				dataGridView_Customer.Columns["email"].Visible = false;
				dataGridView_Customer.Columns["addr"].Visible = false;
				dataGridView_Customer.Columns["fax"].Visible = false;
				dataGridView_Customer.Columns["qq"].Visible = false;
				dataGridView_Customer.Columns["weixin"].Visible = false;
				dataGridView_Customer.Columns["uc"].Visible = false;
				dataGridView_Customer.Columns["second_tele"].Visible = false;
				dataGridView_Customer.Columns["third_tele"].Visible = false;
				dataGridView_Customer.Columns["property_id"].Visible = false;
				dataGridView_Customer.Columns["first_user_id"].Visible = false;
				dataGridView_Customer.Columns["current_user_id"].Visible = false;
				dataGridView_Customer.Columns["sex"].Visible = false;
				dataGridView_Customer.Columns["province_id"].Visible = false;
				dataGridView_Customer.Columns["city_id"].Visible = false;
				dataGridView_Customer.Columns["group_id"].Visible = false;
				dataGridView_Customer.Columns["content"].Visible = false;
				dataGridView_Customer.Columns["is_apply_direct_broadcast"].Visible = false;
				dataGridView_Customer.Columns["apply_direct_broadcast_date"].Visible = false;
				dataGridView_Customer.Columns["source_id"].Visible = false;
				dataGridView_Customer.Columns["source_name"].Visible = false;
				dataGridView_Customer.Columns["is_group"].Visible = false;
				dataGridView_Customer.Columns["owner_uin"].Visible = false;
				dataGridView_Customer.Columns["signature"].Visible = false;
				dataGridView_Customer.Columns["rcontact_type"].Visible = false;
				dataGridView_Customer.Columns["owner_weixin_nickname"].Visible = false;
				dataGridView_Customer.Columns["owner_weixin_number"].Visible = false;
				dataGridView_Customer.Columns["nick_name"].Visible = false;
				dataGridView_Customer.Columns["remark_name"].Visible = false;
				dataGridView_Customer.Columns["rcontact_type_name"].Visible = false;
				dataGridView_Customer.Columns["alias"].Visible = false;
				dataGridView_Customer.Columns["first_user_name"].Visible = false;

				// The visible columns get display indexes 0, 1, 2 and so on in the order below,
				// whatever order the members have in CustomerInfo.
				dataGridView_Customer.Columns["customer_id"].HeaderText = "编号";
				dataGridView_Customer.Columns["customer_id"].Width = 42;
				dataGridView_Customer.Columns["customer_id"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["user_name"].Visible = false;
				dataGridView_Customer.Columns["real_name"].Visible = false;
				dataGridView_Customer.Columns["ad_tel_id"].Visible=false;
				dataGridView_Customer.Columns["ad_tel_name"].Visible=false;
				dataGridView_Customer.Columns["customer_name"].HeaderText = "姓名";
				dataGridView_Customer.Columns["customer_name"].Width = 60;
				dataGridView_Customer.Columns["customer_name"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["sexs"].Visible = false;
				dataGridView_Customer.Columns["customer_name"].Width = 60;
				dataGridView_Customer.Columns["reg_date"].HeaderText = "创建时间";
				dataGridView_Customer.Columns["reg_date"].Width = 85;
				dataGridView_Customer.Columns["reg_date"].DisplayIndex = j ++;
				// The phone column is shown only when configured. Its position then takes the next
				// display index, so the later columns shift right by one.
				if (Config.DISPLAY_TELEPHONE_WHEN_ALL_ORDER_LIST)
				{
					dataGridView_Customer.Columns["telephone"].HeaderText = "联系电话";
					dataGridView_Customer.Columns["telephone"].Width = 95;
					dataGridView_Customer.Columns["telephone"].DisplayIndex = j++;
				}
				else
				{
					dataGridView_Customer.Columns["telephone"].Visible = false;
				}
				dataGridView_Customer.Columns["real_account"].HeaderText = "客户帐号";
				dataGridView_Customer.Columns["real_account"].Width = 80;
				dataGridView_Customer.Columns["real_account"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["total_deal_money"].HeaderText = "资金量";
				dataGridView_Customer.Columns["total_deal_money"].Width = 90;
				dataGridView_Customer.Columns["total_deal_money"].DisplayIndex = j ++;
				// N0 shows whole numbers with group separators, so 1234567.8 is displayed rounded
				// to 1,234,568 under a culture that uses commas.
				dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Format = "N0";
				dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Customer.Columns["alloc_user"].HeaderText = "归属人";
				dataGridView_Customer.Columns["alloc_user"].Width = 60;
				dataGridView_Customer.Columns["alloc_user"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["status_name"].HeaderText = "状态";
				dataGridView_Customer.Columns["status_name"].Width = 85;
				dataGridView_Customer.Columns["status_name"].DisplayIndex = j ++;
				// The header text for the property column comes from the same configuration value
				// as the property filter placeholder.
				dataGridView_Customer.Columns["customer_property"].HeaderText = Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE;
				dataGridView_Customer.Columns["customer_property"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["customer_property"].Width = 90;
				dataGridView_Customer.Columns["bank_name"].Visible = false;
				dataGridView_Customer.Columns["bank_account"].Visible = false;
				dataGridView_Customer.Columns["first_deal_date"].Visible = false;
				dataGridView_Customer.Columns["last_deal_date"].Visible = false;
				dataGridView_Customer.Columns["no_contact_days"].HeaderText = "未跟进天数";
				dataGridView_Customer.Columns["no_contact_days"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["no_contact_days"].Width = 78;
				dataGridView_Customer.Columns["deal_times"].Visible = false;
				dataGridView_Customer.Columns["first_contact_date"].HeaderText = "首次跟进";
				dataGridView_Customer.Columns["first_contact_date"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["first_contact_date"].Width = 80;
				dataGridView_Customer.Columns["last_contact_date"].HeaderText = "最后跟进";
				dataGridView_Customer.Columns["last_contact_date"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["last_contact_date"].Width = 80;
				dataGridView_Customer.Columns["contact_count"].HeaderText = "跟进次数";
				dataGridView_Customer.Columns["contact_count"].DisplayIndex = j ++;
				dataGridView_Customer.Columns["contact_count"].Width = 68;
				dataGridView_Customer.Columns["bank_name"].Visible = false;
				dataGridView_Customer.Columns["bank_account"].Visible = false;
				dataGridView_Customer.Columns["id_card"].Visible = false;
				dataGridView_Customer.Columns["last_contact_text"].Visible = false;
				dataGridView_Customer.Columns["area_id"].Visible = false;
				dataGridView_Customer.Columns["next_contact_date"].Visible = false;
				dataGridView_Customer.Columns["finance_open_date"].Visible = false;
				dataGridView_Customer.Columns["finance_close_date"].Visible = false;
				dataGridView_Customer.Columns["simulation_account"].Visible = false;
				dataGridView_Customer.Columns["finance_remain_money"].Visible = false;
				dataGridView_Customer.Columns["platform_id"].Visible = false;
				dataGridView_Customer.Columns["platform_id_str"].Visible = false;
				// Repaints the form so the new headers, widths and hidden columns appear together.
				this.Refresh();
			}
		}
		private void searchButton_Click(object sender, EventArgs e)
		{
			// The grid is unbound before the page index is reset so the old rows are not shown
			// while the new search runs.
			this.dataGridView_Customer.DataSource = null;
			this.p = 0;
			this.search();
		}

		private void toolNew_Click(object sender, EventArgs e)
		{
			// After the modal dialog closes, the list is reloaded from the first page so a new
			// customer can appear.
			CustomerModifyForm form;
			form = new CustomerModifyForm();
			form.Text = "新建客户";
			form.ShowDialog();
			this.toolRefresh_Click(null, null);
		}

		/// <summary>
		/// Fills the display-only fields of a customer loaded from the database.
		/// </summary>
		private void supply(CustomerInfo customer)
		{
			// Sex codes are 0 and 1; any other value shows as unknown.
			if (customer.sex == 0)
			{
				customer.sexs = "男";
			}
			else if (customer.sex == 1)
			{
				customer.sexs = "女";
			}
			else
			{
				customer.sexs = "未知";
			}
			// A status of -1 leaves status_name as it was loaded.
			if (customer.status != -1)
			{
				customer.status_name = this.cache.getCustomerStatusDefine(customer.status);
			}
			// Property and owner names come from the cache by id on every call, so they are
			// recomputed after a reload.
			customer.customer_property = this.cache.getCustomerProperty(customer.property_id);
			customer.alloc_user = this.cache.getUserRealName(customer.current_user_id);
			// Without the list-phone privilege, the number is masked unless the user holds the
			// 30-day privilege and the customer was registered no more than 30 days ago.
			if (!RunContext.getInstance().has_list_view_telephone_priv)
			{
				if (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
				{
					customer.telephone = Tools.encodeTel(customer.telephone);
				}
			}
			// The days since last follow-up are recomputed from last_contact_date. If the date
			// does not parse, the loaded value is kept.
			if (customer.last_contact_date != null && !customer.last_contact_date.Equals(""))
			{
				try
				{
					// Tools.dayDiff returns the day count as text, which is converted back to int.
					DateTime s = DateTime.Parse(customer.last_contact_date);
					DateTime s1 = DateTime.Now;
					string d = Tools.dayDiff(s, s1);
					customer.no_contact_days = Convert.ToInt32(d);
				}
				catch (Exception)
				{
				}
			}
			// Customers with a sub-property have its name appended in brackets to the property
			// text.
			if(customer.ad_tel_id > 0){
				customer.ad_tel_name = this.cache.getChildPropertyName(customer.ad_tel_id);
				customer.customer_property = customer.customer_property +"(" + customer.ad_tel_name +")";
			}
		}

		private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DataGridViewRow row = dataGridView_Customer.CurrentRow;
			if (row == null)
			{
				return;
			}
			int index = row.Index;
			// The grid row index is the list index; the totals row maps to the sum entry, whose
			// customer_id is 0.
			CustomerInfo customer = this.list[index];
			
			CustomerStatusDefineInfo status = new CustomerStatusDefineInfo();
			// Fills status with the definition of the customer's current status, including its
			// disable_modify flag.
			cache.getCustomerStatusDefine(customer.status, status);
			// Editing is blocked only when the status forbids changes and the user lacks the
			// override privilege.
			if (!this.cache.hasPrivi((int)PriviType.客户已被修改状态禁止) && status.disable_modify == 1)
			{
				CrmMessageBox.Show("该状态的客户已不允许再修改", "提醒窗口");
				return;
			}
			CustomerModifyForm form;
			form = new CustomerModifyForm(customer.customer_id);
			form.Text = "修改客户";
			form.ShowDialog();
			// The customer is reloaded in place after the dialog closes so the current row
			// reflects the edits without a full search.
			db.get(customer.customer_id, customer);
			supply(customer);
			dataGridView_Customer.Refresh();
		}

		private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DataGridViewRow row = dataGridView_Customer.CurrentRow;
			if (row == null)
			{
				return;
			}
			if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			int index = row.Index;
			CustomerInfo customer = this.list[index];
			// n2, the result of the delete call, is handed to the log along with the customer id.
			int n2 = db.delete(customer.customer_id);
			LogUtils.deleteLog(n2, "客户", customer.customer_id);
			// Reloads from the first page, so the deleted row disappears and the totals are
			// recomputed.
			toolRefresh_Click(null, null);
		}

		private void toolPrev_Click(object sender, EventArgs e)
		{
			// On the first page nothing happens.
			if (p > 0)
			{
				p--;
				// Unbinding first clears the old rows before the new page is loaded.
				dataGridView_Customer.DataSource = null;
				search();
			}
		}

		private void toolNext_Click(object sender, EventArgs e)
		{
			// On the last page nothing happens.
			if (p < this.total_page - 1)
			{
				p++;
				dataGridView_Customer.DataSource = null;
				search();
			}
		}

		private void ToolBatDelete_Click(object sender, EventArgs e)
		{
			DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
			// With full-row selection, SelectedRows lists every highlighted row, in any order.
			if (rows == null)
			{
				return;
			}
			if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}

			List<int> ids = new List<int>();

			for (int i = 0; i < rows.Count; i++)
			{
				DataGridViewRow row = rows[i];
				if (row == null)
				{
					// A null row ends the whole action before anything is deleted.
					return;
				}
				int index = row.Index;
				CustomerInfo customer = this.list[index];
				// Skips the totals row, whose id is 0.
				if (customer.customer_id != 0)
				{
					ids.Add(customer.customer_id);
				}
			}
			// Selecting only the totals row leaves ids empty, so nothing is deleted or logged.
			if (ids.Count == 0)
			{
				return;
			}

			int n2 = db.delete(ids);
			// The batch is logged with id 0 and a text that carries the number of customers.
			LogUtils.deleteLog(n2, "删除客户" + ids.Count + "个", 0);
			toolRefresh_Click(null, null);
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			// Used after every change, so each change returns the user to the first page with
			// current data.
			dataGridView_Customer.DataSource = null;
			p = 0;
			search();
		}
		
		private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The user list is rebuilt for the chosen department and its placeholder uses user_id
			// 0.
			int group_id = 0;

			try
			{
				group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
			}
			catch (Exception)
			{
			}
			List<UserInfoInfo> scores = new List<UserInfoInfo>();
			UserInfoInfo u = new UserInfoInfo();
			u.user_id = 0;
			u.real_name = "-用户-";
			scores.Add(u);
			// For the "no department" entry (0) only the placeholder is offered.
			if (group_id > 0)
			{
				scores.AddRange(cache.getUserListByGroup(group_id));
			}
			comboBoxUserId.DataSource = scores;
			comboBoxUserId.DisplayMember = "real_name";
			comboBoxUserId.ValueMember = "user_id";
			comboBoxUserId.Refresh();
		}

		private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The grid's double-click is wired to this handler as well, so the hidden detail
			// button acts as the privilege gate for both paths.
			if (!toolStripButtonDetail.Visible)
			{
				return;
			}
			DataGridViewRow row = dataGridView_Customer.CurrentRow;
			if (row == null)
			{
				return;
			}
			// The current row decides the customer, even when several rows are selected.
			int index = row.Index;
			CustomerInfo customer = this.list[index];

			List<int> l = new List<int>();
			l.Add(customer.customer_id);
			// The detail form gets a one-item id list; it is shown modeless, so the list stays
			// usable while it is open.
			CustomerDetailForm2 form1 = new CustomerDetailForm2(l,2);
			form1.Text = "客户详情";
			form1.Show();
		}

		private void ToolStripMenuReAlloc_Click(object sender, EventArgs e)
		{
			// Every selected row's customer_id is collected and passed to the reallocation dialog.
			DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
			if (rows == null)
			{
				return;
			}
			if (rows.Count == 0)
			{
				return;
			}
			List<int> ids = new List<int>();
			for (int i = 0; i < rows.Count; i++)
			{
				DataGridViewRow row = rows[i];
				if (row == null)
				{
					return;
				}
				int index = row.Index;
				CustomerInfo customer = this.list[index];
				ids.Add(customer.customer_id);
			}
			if (ids.Count == 0)
			{
				return;
			}
			ReAllocTrashCustomerForm form;
			form = new ReAllocTrashCustomerForm(ids);
			// The list is reloaded only when the dialog returns OK.
			if (form.ShowDialog() == DialogResult.OK)
			{
				this.toolRefresh_Click(null,null);
			}
		}

		private void toolStripDail_Click(object sender, EventArgs e)
		{
			// Opens a modal dial window for the customer in the current row.
			DataGridViewRow row = dataGridView_Customer.CurrentRow;
			if (row == null)
			{
				return;
			}
			int index = row.Index;
			CustomerInfo customer = this.list[index];
			DailForm form = new DailForm(customer.customer_id);
			form.ShowDialog();
		}

		private void searchBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the search box behaves like refresh: page 0 with the current filters.
			if (e.KeyCode == Keys.Return)
			{
				this.toolRefresh_Click(null, null);
			}
		}

		private void textBoxTelephone_KeyDown(object sender, KeyEventArgs e)
		{
			// toolStripTextBoxNumberPerPage is also wired to this handler, so Enter in the
			// page-size box reloads with the new page size.
			if (e.KeyCode == Keys.Return)
			{
				this.toolRefresh_Click(null, null);
			}
		}

		private void textBoxMoney_KeyDown(object sender, KeyEventArgs e)
		{
			// Same Enter handling as the other boxes.
			if (e.KeyCode == Keys.Return)
			{
				this.toolRefresh_Click(null, null);
			}
		}

		private void toolStripLabelSendSms_Click(object sender, EventArgs e)
		{
			// Opens the SMS dialog for the customer in the current row.
			DataGridViewRow row = dataGridView_Customer.CurrentRow;
			if (row == null)
			{
				return;
			}
			int index = row.Index;
			CustomerInfo customer = this.list[index];
			MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(customer.customer_id);
			form.ShowDialog();
		}

		private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Header cells report index -1 and are ignored.
				if (e.ColumnIndex > -1 && e.RowIndex > -1)
				{
					// On a right-click, the current cell moves to the clicked row only when at
					// most one row is selected. This keeps a multi-row selection intact for the
					// context menu.
					DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
					if (rows.Count > 1)
					{
						return;
					}
					dataGridView_Customer.CurrentCell = dataGridView_Customer[e.ColumnIndex, e.RowIndex];
				}
			}
		}

		private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DateTime d = DateTime.Now;
			int week = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
			// The week runs Monday to Sunday, and Sunday (0) is treated as day 7. On a Wednesday,
			// week is 3, so dt1 is two days back.
			DateTime dt1 = DateTime.Now.AddDays(1-(week==0?7:week));
			DateTime dt2 = dt1.AddDays(6);
			dateTimeBegin.Value = dt1;
			dateTimeEnd.Value = dt2;
		}

		private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// From day 1 of this month; adding a month and stepping back a day gives the last day,
			// whether the month has 28, 29, 30 or 31 days.
			dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
		}

		private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DateTime dt = DateTime.Now;
			// Steps back to the first month of the quarter, then to day 1. For May 17, (5-1)%3 =
			// 1, which gives April 17 and then April 1; the end date is June 30.
			DateTime dt1 = dt.AddMonths(0 - (dt.Month-1) % 3);
			DateTime dt2 = dt1.AddDays(1 - dt.Day);
			DateTime lastDt3 = dt2.AddMonths(3).AddDays(-1);
			dateTimeBegin.Value = dt2;
			dateTimeEnd.Value = lastDt3;
		}

		private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
			// From the first of January to the day before the next year starts, which is the
			// thirty-first of December.
			dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
		}

		private void toolEnd_Click(object sender, EventArgs e)
		{
			// With one page or none there is nowhere to jump, so nothing happens.
			if (total_page > 1)
			{
				this.p = this.total_page - 1;
				dataGridView_Customer.DataSource = null;
				search();
			}
		}

		private void toolImport_Click(object sender, EventArgs e)
		{
			// The import dialog is modal, and the list is not reloaded afterwards.
			CustomerImportForm form = new CustomerImportForm();
			form.ShowDialog();
		}

		private void toolStripLabel_go_Click(object sender, EventArgs e)
		{
			try
			{
				// The typed page number is 1-based. search clamps a value that is too large;
				// non-numeric input is ignored.
				p = Convert.ToInt32(this.toolStripTextBox_page.Text) - 1;
			}
			catch (Exception)
			{
				return;
			}
			// The page index is clamped inside search, and the filters are whatever the controls
			// hold now.
			this.search();
		}

		private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Colours are taken from list by index, so this depends on list and the grid rows
			// staying the same length and order. Rows alternate between grey and AliceBlue.
			for (int i = 0; i < this.list.Count; i++)
			{
				// Foreground colours come from the cache by property and status id; the totals row
				// uses its default ids.
				this.dataGridView_Customer.Rows[i].Cells["customer_property"].Style.ForeColor = this.cache.getCustomerPropertysColor(this.list[i].property_id);
				this.dataGridView_Customer.Rows[i].Cells["status_name"].Style.ForeColor = this.cache.getCustomerStatusColor(this.list[i].status);

				// Rows 0, 2, 4 and so on are grey and the odd rows are AliceBlue, counting the
				// totals row too.
				if (i % 2 == 0)
				{
					this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
				}
				else
				{
					this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
				}
			}
		}

		private void toolDeleteCustomerTalkback_Click(object sender, EventArgs e)
		{
			DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
			if (rows == null)
			{
				return;
			}
			if (CrmMessageBox.Show("你确认要删除所选择的"+rows.Count+"个客户的回访记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			// This local db is the follow-up DAO; the customer DAO field is reached as this.db
			// below.
			CustomerTalkbackDB db = new CustomerTalkbackDB();
			List<int> l = new List<int>();

			for (int i = 0; i < rows.Count; i++)
			{
				DataGridViewRow row = rows[i];
				if (row == null)
				{
					return;
				}
				int index = row.Index;
				CustomerInfo customer = this.list[index];
				// Skips the totals row, whose id is 0.
				if (customer.customer_id != 0)
				{
					l.Add(customer.customer_id);
				}
			}
			if (l.Count == 0)
			{
				return;
			}
			// n2 from the follow-up delete is what gets logged.
			int n2 = db.deleteByCustomer(l);
			// The follow-up summary kept on the customer records is cleared as well, so the list
			// stops showing the deleted follow-ups.
			this.db.clearCustomerTalkback(l);
			LogUtils.deleteLog(n2, "删除" + l.Count + "个客户的回访记录", 0);
		}

		private void toolDeleteCallTelephone_Click(object sender, EventArgs e)
		{
			DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
			if (rows == null)
			{
				return;
			}
			if (CrmMessageBox.Show("你确认要删除所选择的" + rows.Count + "个客户的录音记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			// A local call-record DAO; unlike the follow-up delete, no customer field is cleared
			// afterwards and the list is not reloaded.
			CallTelphoneDB db = new CallTelphoneDB();
			List<int> l = new List<int>();

			for (int i = 0; i < rows.Count; i++)
			{
				DataGridViewRow row = rows[i];
				if (row == null)
				{
					return;
				}
				int index = row.Index;
				CustomerInfo customer = this.list[index];
				if (customer.customer_id != 0)
				{
					l.Add(customer.customer_id);
				}
			}
			if (l.Count == 0)
			{
				return;
			}
			int n2 = db.deleteByCustomer(l);
			// The log text carries the number of customers whose records were removed.
			LogUtils.deleteLog(n2, "删除录音记录:" + l.Count + "条", 0);
		}

		/// <summary>
		/// Only changes the page size. The new value is used on the next search, and zero or a
		/// value that does not parse falls back to the configured default.
		/// </summary>
		private void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs e)
		{
			// Text that IsNumber rejects leaves ps as it was; the catch below covers only text
			// that passes IsNumber but fails Convert.ToInt32.
			if (!Tools.IsNumber(this.toolStripTextBoxNumberPerPage.Text))
			{
				return;
			}

			try
			{
				this.ps = Convert.ToInt32(this.toolStripTextBoxNumberPerPage.Text);
				if (this.ps <= 0)
				{
					this.ps = Config.CUSTOMER_NUMBER_PER_PAGE;
				}
			}
			catch (Exception)
			{
				this.ps = Config.CUSTOMER_NUMBER_PER_PAGE;
			}
		}

		private void toolThrow_Click(object sender, EventArgs e)
		{
			// Every selected row's id is passed to SharetoNormal as one list after the user
			// confirms.
			DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
			if (rows == null)
			{
				return;
			}
			if (rows.Count == 0)
			{
				return;
			}
			if (CrmMessageBox.Show("你确认要将所选客户全部打回原工号吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			List<int> ids = new List<int>();
			for (int i = 0; i < rows.Count; i++)
			{
				DataGridViewRow row = rows[i];
				if (row == null)
				{
					return;
				}
				int index = row.Index;
				CustomerInfo customer = this.list[index];
				ids.Add(customer.customer_id);
			}
			if (ids.Count == 0)
			{
				return;
			}
			this.db.SharetoNormal(ids);
			// Reloads from the first page so the moved customers no longer appear.
			toolRefresh_Click(null, null);
		}

		private void toolDeleteAllocHistory_Click(object sender, EventArgs e)
		{
		}

		private void linkLabelOverDaysCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// 判断是否有分类分配了超期设置-未设置则提示
			bool d = false;
			List<CustomerPropertyInfo> infos = cache.customer_property_list;
			foreach (CustomerPropertyInfo info in infos)
			{
				if (info.over_days_to_trash > 0)
				{
					d = true;
					break;
				}
			}
			if (!d)
			{
				CrmMessageBox.Show("没有哪个分类设置了超期未联系客户转共享池","提醒窗口");
			}
			// 显示超期转换界面
			OverDaysNoContactToTrashCustomerForm form = new OverDaysNoContactToTrashCustomerForm();
			// The transfer form opens whether or not the warning above was shown.
			form.ShowDialog();
		}

		private void ToolStripMenuItemGetCustomer_Click(object sender, EventArgs e)
		{
			DataGridViewRow row = dataGridView_Customer.CurrentRow;
			if (row == null)
			{
				return;
			}
			int index = row.Index;
			CustomerInfo customer = this.list[index];
			CustomerGetHistoryDB hdb = new CustomerGetHistoryDB();
			// The daily claim count is checked before the customer is moved. The history row added
			// afterwards is what counts toward that limit the next time.
			int count = hdb.getTodayCount(RunContext.getInstance().user.user_id);
			if (count >= Config.CAN_GET_MANY_CUSTOMER_FROM_TRASH_EVERYDAY)
			{
				CrmMessageBox.Show("你今天从共享池中获取的数量已超过限制","提醒窗口");
				return;
			}
			// The customer is moved to the current user and that user's group from RunContext.
			db.SharetoNormal(customer.customer_id, RunContext.getInstance().user.user_id, RunContext.getInstance().group.group_id);
			CustomerGetHistoryInfo history = new CustomerGetHistoryInfo();
			// The history row records who claimed which customer.
			history.customer_id = customer.customer_id;
			history.user_id = RunContext.getInstance().user.user_id;
			hdb.add(history);
			this.toolRefresh_Click(null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the context menu, which was created with this container in
			// InitializeComponent.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerTrashListForm));
			this.dataGridView_Customer = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip_Customer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuReAlloc = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuDetail = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemDeleteCustomerTalkback = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemDeleteCalltelephone = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
			this.toolReAlloc = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDetail = new System.Windows.Forms.ToolStripButton();
			this.toolDeleteCustomerTalkback = new System.Windows.Forms.ToolStripButton();
			this.toolDeleteCallTelephone = new System.Windows.Forms.ToolStripButton();
			this.toolRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolPrev = new System.Windows.Forms.ToolStripButton();
			this.toolNext = new System.Windows.Forms.ToolStripButton();
			this.toolEnd = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_page = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel_go = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBoxNumberPerPage = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxNoContactDays = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxCustomerTalkback = new System.Windows.Forms.ComboBox();
			this.comboBoxCustomerSource = new System.Windows.Forms.ComboBox();
			this.comboBoxGroup = new System.Windows.Forms.ComboBox();
			this.comboBoxStatus = new System.Windows.Forms.ComboBox();
			this.comboBoxPropertyId = new System.Windows.Forms.ComboBox();
			this.comboBoxUserId = new System.Windows.Forms.ComboBox();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.searchButton = new System.Windows.Forms.Button();
			this.textBoxTelephone = new System.Windows.Forms.TextBox();
			this.searchBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
			this.contextMenuStrip_Customer.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView_Customer
			// 
			this.dataGridView_Customer.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.dataGridView_Customer.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dataGridView_Customer.ColumnHeadersHeight = 27;
			this.dataGridView_Customer.ContextMenuStrip = this.contextMenuStrip_Customer;
			this.dataGridView_Customer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_Customer.Location = new System.Drawing.Point(0, 0);
			this.dataGridView_Customer.Name = "dataGridView_Customer";
			this.dataGridView_Customer.ReadOnly = true;
			this.dataGridView_Customer.RowHeadersWidth = 25;
			this.dataGridView_Customer.RowTemplate.Height = 23;
			this.dataGridView_Customer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_Customer.Size = new System.Drawing.Size(1011, 226);
			this.dataGridView_Customer.TabIndex = 14;
			this.dataGridView_Customer.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
			this.dataGridView_Customer.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
			this.dataGridView_Customer.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
			// 
			// contextMenuStrip_Customer
			// 
			this.contextMenuStrip_Customer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolBatDelete,
            this.ToolStripMenuReAlloc,
            this.ToolStripMenuDetail,
            this.ToolStripMenuItemDeleteCustomerTalkback,
            this.ToolStripMenuItemDeleteCalltelephone});
			this.contextMenuStrip_Customer.Name = "contextMenuStrip_Customer";
			this.contextMenuStrip_Customer.Size = new System.Drawing.Size(149, 114);
			// 
			// ToolBatDelete
			// 
			this.ToolBatDelete.Name = "ToolBatDelete";
			this.ToolBatDelete.Size = new System.Drawing.Size(148, 22);
			this.ToolBatDelete.Text = "批量删除";
			this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
			// 
			// ToolStripMenuReAlloc
			// 
			this.ToolStripMenuReAlloc.Name = "ToolStripMenuReAlloc";
			this.ToolStripMenuReAlloc.Size = new System.Drawing.Size(148, 22);
			this.ToolStripMenuReAlloc.Text = "重新分配";
			this.ToolStripMenuReAlloc.Click += new System.EventHandler(this.ToolStripMenuReAlloc_Click);
			// 
			// ToolStripMenuDetail
			// 
			this.ToolStripMenuDetail.Name = "ToolStripMenuDetail";
			this.ToolStripMenuDetail.Size = new System.Drawing.Size(148, 22);
			this.ToolStripMenuDetail.Text = "详情";
			this.ToolStripMenuDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
			// 
			// ToolStripMenuItemDeleteCustomerTalkback
			// 
			this.ToolStripMenuItemDeleteCustomerTalkback.Name = "ToolStripMenuItemDeleteCustomerTalkback";
			this.ToolStripMenuItemDeleteCustomerTalkback.Size = new System.Drawing.Size(148, 22);
			this.ToolStripMenuItemDeleteCustomerTalkback.Text = "删除回访记录";
			this.ToolStripMenuItemDeleteCustomerTalkback.Click += new System.EventHandler(this.toolDeleteCustomerTalkback_Click);
			// 
			// ToolStripMenuItemDeleteCalltelephone
			// 
			this.ToolStripMenuItemDeleteCalltelephone.Name = "ToolStripMenuItemDeleteCalltelephone";
			this.ToolStripMenuItemDeleteCalltelephone.Size = new System.Drawing.Size(148, 22);
			this.ToolStripMenuItemDeleteCalltelephone.Text = "删除通话录音";
			this.ToolStripMenuItemDeleteCalltelephone.Click += new System.EventHandler(this.toolDeleteCallTelephone_Click);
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
            this.toolDeleteMore,
            this.toolReAlloc,
            this.toolStripButtonDetail,
            this.toolDeleteCustomerTalkback,
            this.toolDeleteCallTelephone,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd,
            this.toolStripLabel2,
            this.toolStripTextBox_page,
            this.toolStripLabel3,
            this.toolStripLabel_go,
            this.toolStripTextBoxNumberPerPage,
            this.toolStripLabel1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 308);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(1011, 25);
			this.toolStrip1.TabIndex = 15;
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
			// toolDeleteMore
			// 
			this.toolDeleteMore.Name = "toolDeleteMore";
			this.toolDeleteMore.Size = new System.Drawing.Size(60, 22);
			this.toolDeleteMore.Text = "批量删除";
			this.toolDeleteMore.Click += new System.EventHandler(this.ToolBatDelete_Click);
			// 
			// toolReAlloc
			// 
			this.toolReAlloc.Name = "toolReAlloc";
			this.toolReAlloc.Size = new System.Drawing.Size(60, 22);
			this.toolReAlloc.Text = "重新分配";
			this.toolReAlloc.Click += new System.EventHandler(this.ToolStripMenuReAlloc_Click);
			// 
			// toolStripButtonDetail
			// 
			this.toolStripButtonDetail.Name = "toolStripButtonDetail";
			this.toolStripButtonDetail.Size = new System.Drawing.Size(36, 22);
			this.toolStripButtonDetail.Text = "详情";
			this.toolStripButtonDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
			// 
			// toolDeleteCustomerTalkback
			// 
			this.toolDeleteCustomerTalkback.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolDeleteCustomerTalkback.Image = ((System.Drawing.Image)(resources.GetObject("toolDeleteCustomerTalkback.Image")));
			this.toolDeleteCustomerTalkback.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolDeleteCustomerTalkback.Name = "toolDeleteCustomerTalkback";
			this.toolDeleteCustomerTalkback.Size = new System.Drawing.Size(84, 22);
			this.toolDeleteCustomerTalkback.Text = "删除回访记录";
			this.toolDeleteCustomerTalkback.Click += new System.EventHandler(this.toolDeleteCustomerTalkback_Click);
			// 
			// toolDeleteCallTelephone
			// 
			this.toolDeleteCallTelephone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolDeleteCallTelephone.Image = ((System.Drawing.Image)(resources.GetObject("toolDeleteCallTelephone.Image")));
			this.toolDeleteCallTelephone.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolDeleteCallTelephone.Name = "toolDeleteCallTelephone";
			this.toolDeleteCallTelephone.Size = new System.Drawing.Size(84, 22);
			this.toolDeleteCallTelephone.Text = "删除通话录音";
			this.toolDeleteCallTelephone.Click += new System.EventHandler(this.toolDeleteCallTelephone_Click);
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
			// toolEnd
			// 
			this.toolEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolEnd.Image = ((System.Drawing.Image)(resources.GetObject("toolEnd.Image")));
			this.toolEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolEnd.Name = "toolEnd";
			this.toolEnd.Size = new System.Drawing.Size(36, 22);
			this.toolEnd.Text = "末页";
			this.toolEnd.Click += new System.EventHandler(this.toolEnd_Click);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(20, 22);
			this.toolStripLabel2.Text = "第";
			// 
			// toolStripTextBox_page
			// 
			this.toolStripTextBox_page.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolStripTextBox_page.MaxLength = 4;
			this.toolStripTextBox_page.Name = "toolStripTextBox_page";
			this.toolStripTextBox_page.Size = new System.Drawing.Size(30, 25);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(20, 22);
			this.toolStripLabel3.Text = "页";
			// 
			// toolStripLabel_go
			// 
			this.toolStripLabel_go.Name = "toolStripLabel_go";
			this.toolStripLabel_go.Size = new System.Drawing.Size(27, 22);
			this.toolStripLabel_go.Text = "GO";
			this.toolStripLabel_go.Click += new System.EventHandler(this.toolStripLabel_go_Click);
			// 
			// toolStripTextBoxNumberPerPage
			// 
			this.toolStripTextBoxNumberPerPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolStripTextBoxNumberPerPage.MaxLength = 4;
			this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
			this.toolStripTextBoxNumberPerPage.Size = new System.Drawing.Size(25, 25);
			this.toolStripTextBoxNumberPerPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTelephone_KeyDown);
			this.toolStripTextBoxNumberPerPage.TextChanged += new System.EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(37, 22);
			this.toolStripLabel1.Text = "条/页";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBoxNoContactDays);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.comboBoxCustomerTalkback);
			this.panel1.Controls.Add(this.comboBoxCustomerSource);
			this.panel1.Controls.Add(this.comboBoxGroup);
			this.panel1.Controls.Add(this.comboBoxStatus);
			this.panel1.Controls.Add(this.comboBoxPropertyId);
			this.panel1.Controls.Add(this.comboBoxUserId);
			this.panel1.Controls.Add(this.dateTimeEnd);
			this.panel1.Controls.Add(this.dateTimeBegin);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.textBoxTelephone);
			this.panel1.Controls.Add(this.searchBox);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1011, 82);
			this.panel1.TabIndex = 3;
			// 
			// textBoxNoContactDays
			// 
			this.textBoxNoContactDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxNoContactDays.Location = new System.Drawing.Point(631, 48);
			this.textBoxNoContactDays.MaxLength = 3;
			this.textBoxNoContactDays.Name = "textBoxNoContactDays";
			this.textBoxNoContactDays.Size = new System.Drawing.Size(20, 21);
			this.textBoxNoContactDays.TabIndex = 11;
			this.textBoxNoContactDays.Text = "0";
			this.textBoxNoContactDays.WordWrap = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(650, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(17, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "天";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(585, 52);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 12);
			this.label9.TabIndex = 0;
			this.label9.Text = "未跟进：";
			// 
			// comboBoxCustomerTalkback
			// 
			this.comboBoxCustomerTalkback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustomerTalkback.FormattingEnabled = true;
			this.comboBoxCustomerTalkback.Location = new System.Drawing.Point(684, 16);
			this.comboBoxCustomerTalkback.Name = "comboBoxCustomerTalkback";
			this.comboBoxCustomerTalkback.Size = new System.Drawing.Size(90, 20);
			this.comboBoxCustomerTalkback.TabIndex = 6;
			// 
			// comboBoxCustomerSource
			// 
			this.comboBoxCustomerSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustomerSource.FormattingEnabled = true;
			this.comboBoxCustomerSource.Location = new System.Drawing.Point(493, 48);
			this.comboBoxCustomerSource.Name = "comboBoxCustomerSource";
			this.comboBoxCustomerSource.Size = new System.Drawing.Size(86, 20);
			this.comboBoxCustomerSource.TabIndex = 10;
			// 
			// comboBoxGroup
			// 
			this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroup.FormattingEnabled = true;
			this.comboBoxGroup.Location = new System.Drawing.Point(271, 48);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new System.Drawing.Size(105, 20);
			this.comboBoxGroup.TabIndex = 8;
			this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatus.FormattingEnabled = true;
			this.comboBoxStatus.Location = new System.Drawing.Point(587, 16);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new System.Drawing.Size(90, 20);
			this.comboBoxStatus.TabIndex = 5;
			// 
			// comboBoxPropertyId
			// 
			this.comboBoxPropertyId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPropertyId.FormattingEnabled = true;
			this.comboBoxPropertyId.Location = new System.Drawing.Point(493, 16);
			this.comboBoxPropertyId.Name = "comboBoxPropertyId";
			this.comboBoxPropertyId.Size = new System.Drawing.Size(86, 20);
			this.comboBoxPropertyId.TabIndex = 4;
			// 
			// comboBoxUserId
			// 
			this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUserId.FormattingEnabled = true;
			this.comboBoxUserId.Location = new System.Drawing.Point(384, 48);
			this.comboBoxUserId.Name = "comboBoxUserId";
			this.comboBoxUserId.Size = new System.Drawing.Size(101, 20);
			this.comboBoxUserId.TabIndex = 9;
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(395, 16);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
			this.dateTimeEnd.TabIndex = 3;
			// 
			// dateTimeBegin
			// 
			this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
			this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeBegin.Location = new System.Drawing.Point(271, 16);
			this.dateTimeBegin.Name = "dateTimeBegin";
			this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
			this.dateTimeBegin.TabIndex = 2;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(210, 52);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(65, 12);
			this.label7.TabIndex = 0;
			this.label7.Text = "最后归属：";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(368, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "到：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(210, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "登记时间：";
			// 
			// searchButton
			// 
			this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.searchButton.ForeColor = System.Drawing.Color.White;
			this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.searchButton.Location = new System.Drawing.Point(684, 47);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 12;
			this.searchButton.Text = "搜索";
			this.searchButton.UseVisualStyleBackColor = false;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// textBoxTelephone
			// 
			this.textBoxTelephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxTelephone.Location = new System.Drawing.Point(90, 46);
			this.textBoxTelephone.Name = "textBoxTelephone";
			this.textBoxTelephone.Size = new System.Drawing.Size(113, 21);
			this.textBoxTelephone.TabIndex = 7;
			this.textBoxTelephone.WordWrap = false;
			this.textBoxTelephone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTelephone_KeyDown);
			// 
			// searchBox
			// 
			this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchBox.Location = new System.Drawing.Point(90, 16);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(113, 21);
			this.searchBox.TabIndex = 1;
			this.searchBox.WordWrap = false;
			this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(24, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "客户电话：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "名称/编号：";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridView_Customer);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 82);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1011, 226);
			this.panel2.TabIndex = 4;
			// 
			// CustomerTrashListForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.ClientSize = new System.Drawing.Size(1011, 333);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CustomerTrashListForm";
			this.Tag = "7";
			this.Text = "Customer List";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).EndInit();
			this.contextMenuStrip_Customer.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
