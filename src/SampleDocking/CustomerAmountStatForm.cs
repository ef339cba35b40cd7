/*
 * Builds a per-employee customer count report in a grid, with rows grouped by department. The
 * constructor loads the group tree from the shared cache, binds the filter combo boxes and then
 * calls search(). search() resets the filter fields, reads them back from the controls, and works
 * out which users to show from the chosen department or the cache's default groups. It then hands
 * off to one of two grid builders. The category builder runs count queries for each user, packs
 * the results into CustomerPropertyAmountStat items through setValue, adds trade amounts and binds
 * the list. The status builder fills unbound columns from a single bulk query.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;

namespace SampleDocking
{
	/// <summary>
	/// Statistics screen listing each employee's customer counts, grouped by department, either by
	/// category or by status, with optional export to an .xls file.
	/// </summary>
	public class CustomerAmountStatForm : Form
	{
		/// <summary>
		/// Holds the rows of the category statistic, with the totals item last. search() clears it
		/// and only setOrderByProperty fills it. The export handler and DataBindingComplete read it
		/// afterwards.
		/// </summary>
		List<CustomerPropertyAmountStat> list;
		/// <summary>
		/// Maps a parent group id to the List&lt;UserGroupInfo&gt; of its direct children. Key 0
		/// holds the top-level groups.
		/// </summary>
		public Hashtable map = new Hashtable();
		/// <summary>
		/// Holds the display copies bound to comboBoxGroup: the "-部门-" placeholder, then every
		/// group in tree order. initComboBox appends to it, and the combo box binds to this same
		/// list instance.
		/// </summary>
		List<UserGroupInfo> group_list = new List<UserGroupInfo>();

		//公共数据
		CommonDataCache cache = CommonDataCache.getInstance();

		/// <summary>
		/// Query object for customer counts, used by both grid builders. It is created first in the
		/// constructor because the constructor's final search() needs it.
		/// </summary>
		CustomerNewDB db;
		/// <summary>
		/// Category filter taken from comboBoxPropertyId. The placeholder entry gives -1, which is
		/// passed on to the count queries as it is.
		/// </summary>
		private int property_id;
		/// <summary>
		/// Assignment-date bounds as "yyyy-MM-dd" strings. They are null whenever the date limit
		/// checkbox is unchecked.
		/// </summary>
		private string begin_date;
		private string end_date;
		/// <summary>
		/// Status filter taken from comboBoxStatus. It can be the -1 placeholder or one of the ids
		/// in the user's status limit. If the combo box has no items, it is 0.
		/// </summary>
		private int status_id;
		/// <summary>
		/// Zero means no department was picked. search() then uses all_call_select_group_id_list or
		/// all valid users instead.
		/// </summary>
		private int group_id;//部门不用关联用户表，其他还是要用这个变量

		/// <summary>
		/// Read from comboBoxStatData on every search. Values other than 0 and 1 leave the grid
		/// empty.
		/// </summary>
		private int statDateInt;// 0:客户数量分类统计 1:客户数量状态统计

		/// <summary>
		/// Groups the cache returns together with map. When no department is picked, these groups
		/// define whose customers are counted.
		/// </summary>
		private List<int> all_call_select_group_id_list = new List<int>();
        /// <summary>
        /// Group ids whose users are counted in the current search. This is either the chosen group
        /// and all its descendants, or a copy of all_call_select_group_id_list. setOrderByStatus
        /// passes it directly to its count query.
        /// </summary>
        private List<int> child_group_list = new List<int>();
        /// <summary>
        /// Users shown as grid rows, one row each, in this list's order. Every search clears and
        /// refills it.
        /// </summary>
        private List<UserInfoInfo> user_list = new List<UserInfoInfo>();

        /// <summary>
        /// -1 is the "-客户类型-" entry and is passed on unchanged as the contact type filter.
        /// </summary>
        private int rcontactType = -1;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dataGridView_Customer;

		/// <summary>
		/// Attached to the grid as its right-click menu. Its single item is the export entry.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Customer;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.DateTimePicker dateTimeBegin;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxPropertyId;
		private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel2;

		private System.Windows.Forms.ComboBox comboBoxStatus;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxGroup;
        /// <summary>
        /// Shares ToolStripMenuItemExport_Click with toolStripButtonExport, so both run the same
        /// export.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExport;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonExport;
        private ToolStripButton toolRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private CheckBox checkBoxLimitDate;
        /// <summary>
        /// Chooses the statistic mode that getSelectStatDate reads: 0 for category, 1 for status.
        /// </summary>
        private ComboBox comboBoxStatData;
        private Label label5;
        private ComboBox comboBoxRcontactType;
        /// <summary>
        /// Trade date range used only for the money column in category mode.
        /// </summary>
        private DateTimePicker dateTimePicker_dealBegin;
        private DateTimePicker dateTimePicker_dealEnd;
        private Label label6;
        private Label label7;

		public CustomerAmountStatForm()
		{
			db = new CustomerNewDB();
			// Windows 窗体设计器支持所必需的
			InitializeComponent();

            // The order matters: initComboBox reads map, which getGroupList fills. search() reads
            // the combo boxes' SelectedValue, so it must run after initComboBox.
            getGroupList();
            initComboBox();
            check_privi();

            // 执行搜索
            search();
		}

        /**
         * 2022-3-19 有些权限不下放
         */
        void check_privi()
        {
            // Without privilege 2136 both export entry points are hidden, the toolbar button and
            // the grid's context menu item.
            if (!cache.hasPrivi(2136))
            {
                this.toolStripButtonExport.Visible = false;
                this.ToolStripMenuItemExport.Visible = false;
            }
        }
        #region 更新组织
        /// <summary>
        /// Refills map and all_call_select_group_id_list from the cache. Both are appended to, not
        /// cleared, here.
        /// </summary>
        public void getGroupList()
        {
            cache.getGroupList(map, all_call_select_group_id_list);
        }
        #endregion
        #region 下属，1+2+4
        /// <summary>
        /// 获取下级所有组织,1+2+4
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            // Performs a depth-first walk that appends each direct child before that child's own
            // descendants. For example, with map {1:[2,3], 2:[4]}, a call with 1 appends 2, 4, 3.
            // The caller must add the starting id itself. A group with no entry in map ends that
            // branch.
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> list_group = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo temp in list_group)
            {
                list.Add(temp.group_id);
                getChildGroupList(temp.group_id, list);
            }
        }
        #endregion
        #region 分隔符
        /// <summary>
        /// Adds a display copy of info, then all its descendants, to group_list in tree order. Each
        /// level adds one leading space plus "∟". For example, level 2 gives "  ∟name". Copying
        /// keeps the prefixed name out of the cached UserGroupInfo.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
		{
			string prefix = "" ;
			if (level_id != 0)
			{
				for (int i = 0; i < level_id; i++)
				{
					prefix += " ";
				}
				prefix += "∟";
			}
			UserGroupInfo group_info2 = new UserGroupInfo();
			group_info2.group_id = info.group_id;
			group_info2.is_stat_score = info.is_stat_score;
			group_info2.only_first_deal = info.only_first_deal;
			group_info2.order_kind_id = info.order_kind_id;
			group_info2.order_kind_name = info.order_kind_name;
			group_info2.parent_id = info.parent_id;
			group_info2.group_name = prefix + info.group_name;
			group_list.Add(group_info2);
			// Leaf groups have no key in map, so the recursion stops once the leaf's own entry has
			// been added.
			if (!map.ContainsKey(info.group_id))
			{
				return;
			}
			List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.group_id];
			foreach (UserGroupInfo groupInfo in list)
			{
				add_combobox_item(groupInfo, level_id + 1);
			}
		}
		#endregion

		#region 
		/// <summary>
		/// Binds every filter combo box. Each list starts with a placeholder entry whose value (0
		/// or -1) search() treats as "no filter".
		/// </summary>
		private void initComboBox()
		{
			// The placeholder's group_id is 0, and search() reads 0 as "no department chosen".
			UserGroupInfo info = new UserGroupInfo();
			info.group_id = 0;
			info.group_name = "-部门-";
			group_list.Add(info);
			if (map != null && map.Count > 0)
			{
				// This assumes map has a key 0 whenever it is not empty, because the top-level
				// groups are stored under parent 0.
				List<UserGroupInfo> list_group = (List<UserGroupInfo>)map[0];
				int i = 0;
				foreach (UserGroupInfo groupinfo in list_group)
				{
					// i is never incremented, so top-level groups always get level 0 and no
					// prefix.
					add_combobox_item(groupinfo, i);
				}
			}
			// Binding a non-empty list selects its first item. The placeholder is therefore
			// selected at startup, and the constructor's search() runs with group_id 0.
			this.comboBoxGroup.DataSource = group_list;
			this.comboBoxGroup.DisplayMember = "group_name";
			this.comboBoxGroup.ValueMember = "group_id";
            // The category list starts with a -1 entry labelled with
            // Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE between dashes. The cached properties follow
            // in cache order, which is the same order setValue uses for amount slots.
            List<CustomerPropertyInfo> list_origin = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo temp_info = new CustomerPropertyInfo();
            temp_info.property_id = -1;
            temp_info.property_name = "-" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
            list_origin.Add(temp_info);
            list_origin.AddRange(cache.customer_property_list);
            comboBoxPropertyId.DataSource = list_origin;
            comboBoxPropertyId.DisplayMember = "property_name";
            comboBoxPropertyId.ValueMember = "property_id";
            List<CustomerStatusDefineInfo> temp = new List<CustomerStatusDefineInfo>();
            // With no status limit, the user sees every status after a "-状态-" (-1) entry. With a
            // limit, only the listed ids are offered and no all-status entry is added.
            if (Tools.isNull(RunContext.getInstance().user.customer_status_limit)) //_status_limit
            {
                CustomerStatusDefineInfo itemp = new CustomerStatusDefineInfo();
                itemp.status_id = -1;
                itemp.status_name = "-状态-";
                temp.Add(itemp);
                temp.AddRange(cache.all_customer_status_list);
            }
            else
            {
                // The limit is a comma-separated id list. Entries that do not parse are dropped by
                // the empty catch, and negative ids are skipped.
                string[] items = RunContext.getInstance().user.customer_status_limit.Split(',');
                if (items != null)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        try
                        {
                            CustomerStatusDefineInfo info1 = new CustomerStatusDefineInfo();
                            // Convert.ToInt32 accepts surrounding whitespace. For example, the
                            // limit "3, x,-2,5" yields entries 3 and 5: " x" throws and is
                            // skipped, and -2 is skipped by the check below.
                            info1.status_id = Convert.ToInt32(items[i]);
                            if (info1.status_id < 0)
                            {
                                continue;
                            }

                            // The display name comes from the cache lookup by id. The id itself is
                            // kept even if the name lookup finds nothing useful.
                            info1.status_name = cache.getCustomerStatusDefine(info1.status_id);
                            temp.Add(info1);
                        }
                        catch (Exception) { }
                    }
                }
            }
            // When a limit applies there is no placeholder, so the first permitted status is
            // selected and filters the first search. If no entry survives, the list is empty,
            // SelectedValue is null, and search() reads status_id as 0.
            comboBoxStatus.DataSource = temp;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";

            //统计方式
            List<AttributeInfo> list_origin_stat_date = new List<AttributeInfo>();
            AttributeInfo temp_info_stat_date = new AttributeInfo();
            temp_info_stat_date.name = "客户分类";
            temp_info_stat_date.val = 0;
            list_origin_stat_date.Add(temp_info_stat_date);

            temp_info_stat_date = new AttributeInfo();
            temp_info_stat_date.name = "客户状态";
            temp_info_stat_date.val = 1;
            list_origin_stat_date.Add(temp_info_stat_date);

            comboBoxStatData.DataSource = list_origin_stat_date;
            comboBoxStatData.DisplayMember = "name";
            comboBoxStatData.ValueMember = "val";
            try
            {
                // Forces category mode (0) as the initial statistic, so the first search() in the
                // constructor runs setOrderByProperty.
                comboBoxStatData.SelectedValue = 0;
            }
            catch (Exception) { }

            // Contact-type filter. The -1 entry is first, so it is selected at startup. The values
            // 1 to 5 are passed on unchanged to the count queries as rcontactType.
            List<AttributeInfo> list_origin_rcontact_type = new List<AttributeInfo>();
            AttributeInfo temp_info_rcontact_type = new AttributeInfo();
            temp_info_rcontact_type.val = -1;
            temp_info_rcontact_type.name = "-客户类型-";
            list_origin_rcontact_type.Add(temp_info_rcontact_type);

            temp_info_rcontact_type = new AttributeInfo();
            temp_info_rcontact_type.val = 1;
            temp_info_rcontact_type.name = "微信好友";
            list_origin_rcontact_type.Add(temp_info_rcontact_type);

            temp_info_rcontact_type = new AttributeInfo();
            temp_info_rcontact_type.val = 2;
            temp_info_rcontact_type.name = "微信群";
            list_origin_rcontact_type.Add(temp_info_rcontact_type);

            temp_info_rcontact_type = new AttributeInfo();
            temp_info_rcontact_type.val = 3;
            temp_info_rcontact_type.name = "公众号";
            list_origin_rcontact_type.Add(temp_info_rcontact_type);

            temp_info_rcontact_type = new AttributeInfo();
            temp_info_rcontact_type.val = 4;
            temp_info_rcontact_type.name = "系统用户";
            list_origin_rcontact_type.Add(temp_info_rcontact_type);

            temp_info_rcontact_type = new AttributeInfo();
            temp_info_rcontact_type.val = 5;
            temp_info_rcontact_type.name = "电话客户";
            list_origin_rcontact_type.Add(temp_info_rcontact_type);

            comboBoxRcontactType.DataSource = list_origin_rcontact_type;
            comboBoxRcontactType.DisplayMember = "name";
            comboBoxRcontactType.ValueMember = "val";
		}
        #endregion

        /// <summary>
        /// Copies per-property counts from user_map (property_id → int) into the fixed slots
        /// amount_1..amount_10. Slot n follows the n-th entry of cache.customer_property_list, so
        /// properties beyond the tenth are not counted. Key 0 holds the unclassified count.
        /// total_amount is added to, not set, so info must start at zero. For example, with
        /// properties [5, 7] and user_map {5:2, 0:1}: amount_1 = 2, amount_2 = 0, amount_no = 1,
        /// total_amount = 3.
        /// </summary>
        private void setValue(CustomerPropertyAmountStat info, Hashtable user_map)
        {
            // Reads the live cache list on every call, so slot n always follows the cache's
            // current n-th property.
            List<CustomerPropertyInfo> list = cache.customer_property_list;
            if (list.Count > 0)
            {
                // Each slot is reset to 0 before the lookup, so a missing key gives 0 and no
                // leftover value survives.
                info.amount_1 = 0;
                if (user_map.ContainsKey(list[0].property_id))
                {
                    // The Hashtable value is unboxed as int. A boxed value of any other type
                    // throws InvalidCastException here.
                    info.amount_1 = (int)user_map[list[0].property_id];
                }
                info.total_amount += info.amount_1;
            }

            if (list.Count > 1)
            {
                info.amount_2 = 0;
                if (user_map.ContainsKey(list[1].property_id))
                {
                    info.amount_2 = (int)user_map[list[1].property_id];
                }
                info.total_amount += info.amount_2;
            }

            if (list.Count > 2)
            {
                info.amount_3 = 0;
                if (user_map.ContainsKey(list[2].property_id))
                {
                    info.amount_3 = (int)user_map[list[2].property_id];
                }
                info.total_amount += info.amount_3;
            }

            if (list.Count > 3)
            {
                info.amount_4 = 0;
                if (user_map.ContainsKey(list[3].property_id))
                {
                    info.amount_4 = (int)user_map[list[3].property_id];
                }
                info.total_amount += info.amount_4;
            }

            if (list.Count > 4)
            {
                info.amount_5 = 0;
                if (user_map.ContainsKey(list[4].property_id))
                {
                    info.amount_5 = (int)user_map[list[4].property_id];
                }
                info.total_amount += info.amount_5;
            }

            if (list.Count > 5)
            {
                info.amount_6 = 0;
                if (user_map.ContainsKey(list[5].property_id))
                {
                    info.amount_6 = (int)user_map[list[5].property_id];
                }
                info.total_amount += info.amount_6;
            }

            if (list.Count > 6)
            {
                info.amount_7 = 0;
                if (user_map.ContainsKey(list[6].property_id))
                {
                    info.amount_7 = (int)user_map[list[6].property_id];
                }
                info.total_amount += info.amount_7;
            }

            if (list.Count > 7)
            {
                info.amount_8 = 0;
                if (user_map.ContainsKey(list[7].property_id))
                {
                    info.amount_8 = (int)user_map[list[7].property_id];
                }
                info.total_amount += info.amount_8;
            }

            if (list.Count > 8)
            {
                info.amount_9 = 0;
                if (user_map.ContainsKey(list[8].property_id))
                {
                    info.amount_9 = (int)user_map[list[8].property_id];
                }
                info.total_amount += info.amount_9;
            }

            if (list.Count > 9)
            {
                info.amount_10 = 0;
                if (user_map.ContainsKey(list[9].property_id))
                {
                    info.amount_10 = (int)user_map[list[9].property_id];
                }
                info.total_amount += info.amount_10;
            }

            if (user_map.ContainsKey(0))
            {
                info.amount_no = (int)user_map[0];
            }
            // amount_no is added to the total even when key 0 is missing. It then keeps whatever
            // value it had before, which is zero on a freshly created item.
            info.total_amount += info.amount_no;
        }

		/// <summary>
		/// Rebuilds the grid from the current filter values. All filter fields are reset first, so
		/// a value whose combo read fails falls back to 0 (or to -1 for the contact type) rather
		/// than to the previous search.
		/// </summary>
		public void search()
		{
            // The same list instance is kept and cleared between searches, not replaced.
            if (list == null)
            {
                list = new List<CustomerPropertyAmountStat>();
            }
            else
            {
                list.Clear();
            }
            property_id = 0;
            begin_date = null;
            end_date = null;
            status_id = 0;
            group_id = 0;
            if (child_group_list == null)
            {
                child_group_list = new List<int>();
            }
            else
            {
                child_group_list.Clear();
            }
            if (user_list == null)
            {
                user_list = new List<UserInfoInfo>();
            }
            else
            {
                user_list.Clear();
            }
            try
            {
                // When "限制时间" is unchecked, both dates stay null and are passed that way to the
                // queries.
                if (checkBoxLimitDate.Checked)
                {
                    // The picker value is formatted as a date only, so any time of day is dropped
                    // from the filter.
                    begin_date = dateTimeBegin.Value.ToString("yyyy-MM-dd");
                }
            }
            catch (Exception) { }

            try
            {
                if (checkBoxLimitDate.Checked)
                {
                    end_date = dateTimeEnd.Value.ToString("yyyy-MM-dd");
                }
            }
            catch (Exception) { }

            try
            {
                // Convert.ToInt32(null) returns 0 without throwing, so an empty combo box gives 0.
                // The catch only covers values that cannot be converted.
                property_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
            }
            catch (Exception) { }

            try
            {
                status_id = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception) { }

            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);//主管登录过来的
            }
            catch (Exception) { }
            try
            {
                rcontactType = Convert.ToInt32(comboBoxRcontactType.SelectedValue);
            }
            catch (Exception) { }
            #region 
            // A chosen department counts its own users plus those of every subgroup below it.
            if (group_id > 0)
            {
                // The chosen id goes first and its descendants follow. For example, choosing 1
                // with child 2, and 4 under 2, gives [1, 2, 4].
                child_group_list.Add(group_id);
                getChildGroupList(group_id,child_group_list);
                // user_list was cleared above, so after this call it holds only this search's
                // users.
                cache.getUserListByGroup(child_group_list, user_list);
            }
            else
            {
                // With no department chosen, the users come from the groups in
                // all_call_select_group_id_list. If that list is empty, every valid user is
                // included.
                child_group_list.AddRange(all_call_select_group_id_list);

                if (child_group_list.Count > 0)
                {
                    cache.getUserListByGroup(child_group_list, user_list);
                }
                else
                {
                    user_list.AddRange(cache.all_valid_user_list);
                }
            }
            
            #endregion
            // The bound source is dropped before any return, so an empty user list leaves an empty
            // grid instead of stale rows.
            this.dataGridView_Customer.DataSource = null;
            if (user_list.Count == 0)
            {
                return;
            }
            // The mode is read only after the early return, so a search with no users leaves
            // statDateInt at its previous value.
            statDateInt = getSelectStatDate();
            if (statDateInt == 1)
            {
                setOrderByStatus();
            }
            else if (statDateInt == 0)
            {
                setOrderByProperty();
            }
        }

        /// <summary>
        /// 通过客户状态分类统计
        /// </summary>
        private void setOrderByStatus()
        {
            // Columns are built by hand here and not generated by binding. Clearing both
            // collections removes the layout of whichever mode ran last.
            dataGridView_Customer.Columns.Clear();
            dataGridView_Customer.Rows.Clear();
            // With no cached statuses there are no status columns to build, so the grid stays
            // empty.
            List<CustomerStatusDefineInfo> list_status = cache.all_customer_status_list;
            if (list_status == null || list_status.Count == 0)
            {
                return;
            }

            Hashtable map = new Hashtable();
            // This fills map as user_id → Dictionary<int,int> of status_id → count for all users
            // in child_group_list at once. The local map hides the field of the same name.
            db.searchStatInAmountStat(child_group_list, begin_date, end_date, status_id, property_id, rcontactType, map);

            // The layout has three fixed columns (department, user, total), one column per status,
            // and "未知分类" last. For example, 5 statuses give 9 columns: 0–2 fixed, 3–7 statuses, 8
            // unknown.
            int num = list_status.Count + 4;
            dataGridView_Customer.ColumnCount = num;
            dataGridView_Customer.Columns[0].Name = "部门";
            dataGridView_Customer.Columns[0].Width = 70;
            dataGridView_Customer.Columns[1].Name = "工号";
            dataGridView_Customer.Columns[1].Width = 70;
            dataGridView_Customer.Columns[2].Name = "总数";
            dataGridView_Customer.Columns[2].Width = 70;
            dataGridView_Customer.Columns[num - 1].Name = "未知分类";
            dataGridView_Customer.Columns[num - 1].Width = 80;
            // The totals row is kept as strings and summed by parsing each cell back with
            // Convert.ToInt32.
            string[] items_info = new string[num];
            // The totals row is labelled in the first cell and left blank in the user cell. Every
            // numeric cell starts at "0".
            items_info[0] = "-合计-";
            items_info[1] = "";
            items_info[2] = "0";
            items_info[num - 1] = "0";
            for (int i = 0; i < list_status.Count; i++)
            {
                dataGridView_Customer.Columns[i + 3].Name = list_status[i].status_name;
                dataGridView_Customer.Columns[i + 3].Width = 80;

                items_info[i + 3] = "0";
            }

            foreach (UserInfoInfo info in user_list)
            {
                // Builds one string row per user, in user_list order. Department and user names
                // come from the cache by id.
                string[] items = new string[num];
                items[0] = cache.getGroupName(info.group_id);
                items[1] = cache.getUserRealName(info.user_id);

                bool has_data = false;
                // Starts with an empty dictionary, which is replaced by the user's entry from map
                // when one exists.
                Dictionary<int, int> user_count = new Dictionary<int, int>();
                int total = 0;
                if (map.ContainsKey(info.user_id))
                {
                    has_data = true;
                    // The cast assumes the query stored Dictionary<int,int> values. A value of
                    // another type throws InvalidCastException.
                    user_count = (Dictionary<int, int>)map[info.user_id];
                }
                for (int i = 0; i < list_status.Count; i++)
                {
                    if (!has_data)
                    {
                        items[i + 3] = "0";
                    }
                    else if (user_count == null || (!user_count.ContainsKey(list_status[i].status_id)))
                    {
                        items[i + 3] = "0";
                    }
                    else
                    {
                        // total only adds statuses that are listed in the cache, plus key -1
                        // below. Counts under other status ids are left out of the row.
                        total += user_count[list_status[i].status_id];
                        items[i + 3] = user_count[list_status[i].status_id].ToString();
                        // Adds the user's count to the running column total by parsing the cell
                        // back. For example, "0" plus 4 becomes "4", then plus 3 becomes "7".
                        items_info[i + 3] = (user_count[list_status[i].status_id] + Convert.ToInt32(items_info[i + 3])).ToString();
                    }
                }

                if (!has_data)
                {
                    items[num - 1] = "0";
                }
                else
                {
                    //merge
                    if (user_count == null || user_count.Count == 0) {
                        items[num - 1] = "0";
                    }

                    // This is reached only when has_data is true, which means user_count was taken
                    // from map.
                    if (user_count.ContainsKey(-1))
                    {
                        total += user_count[-1];
                        items[num - 1] = user_count[-1].ToString();
                        // The "未知分类" total is accumulated the same way, from each user's key -1
                        // count.
                        items_info[num - 1] = (user_count[-1] + Convert.ToInt32(items_info[num - 1])).ToString();
                    }
                    else
                    {
                        items[num - 1] = "0";
                    }
                }

                // The row total is the sum of the listed status counts plus the key -1 count. It
                // is also added to the totals row's total cell.
                items[2] = total.ToString();
                items_info[2] = (Convert.ToInt32(items_info[2]) + total).ToString();

                dataGridView_Customer.Rows.Add(items);
            }

            // The totals row is added after every user row, so it is always the last row.
            dataGridView_Customer.Rows.Add(items_info);

            // The loop bound is user_list.Count + 1 so that the totals row is also banded.
            for (int i = 0; i < user_list.Count + 1; i++)
            {
                if (i % 2 == 0)
                {
                    // Even rows get light grey and odd rows AliceBlue, so row 0 is grey.
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// 通过客户分类统计
        /// </summary>
        private void setOrderByProperty()
        {
            dataGridView_Customer.Columns.Clear();
            dataGridView_Customer.Rows.Clear();
            // total_item gathers the column sums for the final row. Its money field is filled
            // after the trade query.
            CustomerPropertyAmountStat total_item = new CustomerPropertyAmountStat();
            List<int> list_user_id = new List<int>();
            Hashtable map = new Hashtable();
            foreach (UserInfoInfo info in user_list)
            {
                // Runs one count query per user, so the cost grows with the size of user_list. A
                // fresh hash for each user means setValue sees only that user's counts.
                Hashtable hash = new Hashtable();
                db.searchStat(begin_date, end_date, info.user_id, property_id, status_id, rcontactType, hash);
                CustomerPropertyAmountStat item = new CustomerPropertyAmountStat();
                this.setValue(item, hash);
                item.user_id = info.user_id;
                item.group_id = info.group_id;
                item.user_name = cache.getUserRealName(info.user_id);
                item.group_name = cache.getGroupName(info.group_id);
                // Runs a second query per user for the WeChat count shown in its own column.
                int count_1 = db.searchIsWeixinCountByUserID(item.user_id);
                if (count_1 > 0)
                {
                    // Negative counts from the query are shown as 0.
                    item.customerWeiXinNumber = count_1;
                }
                else
                {
                    item.customerWeiXinNumber = 0;
                }
                if (info.user_id > 0)
                {
                    // Only positive user ids are sent to the trade-amount query. Other users
                    // therefore get money 0.
                    list_user_id.Add(info.user_id);
                }

                // total_item adds up the amount fields slot by slot. Its total_amount is the sum
                // of the users' totals, not a recount.
                list.Add(item);
                total_item.amount_1 += item.amount_1;
                total_item.amount_2 += item.amount_2;
                total_item.amount_3 += item.amount_3;
                total_item.amount_4 += item.amount_4;
                total_item.amount_5 += item.amount_5;
                total_item.amount_6 += item.amount_6;
                total_item.amount_7 += item.amount_7;
                total_item.amount_8 += item.amount_8;
                total_item.amount_9 += item.amount_9;
                total_item.amount_10 += item.amount_10;
                total_item.amount_no += item.amount_no;
                total_item.total_amount += item.total_amount;
            }
            // Trade amounts come from one batched query for every collected user id, not from a
            // query per user.
            StockTradeDB db_tmp = new StockTradeDB();
            string date_min = "";
            string date_max = "";
            Hashtable map_tmp = new Hashtable();
            try
            {
                // Trade dates always come from the deal pickers, independent of the "限制时间"
                // checkbox.
                DateTime dt = dateTimePicker_dealBegin.Value;
                date_min = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception) {}
            try
            {
                date_max = dateTimePicker_dealEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception) { }
            db_tmp.searchUserStatInWelcome(date_min,date_max, list_user_id, map_tmp);
            // At this point list holds only user items. The totals item is appended after this
            // loop, so it is never looked up in map_tmp.
            foreach (CustomerPropertyAmountStat item in list)
            {
                if (map_tmp.ContainsKey(item.user_id))
                {
                    // The trade map stores double values keyed by user_id. Any other boxed type
                    // would fail this cast.
                    item.money = (double)map_tmp[item.user_id];
                    total_item.money += item.money;
                }
                else
                {
                    item.money = 0;
                }
            }

            // The dashes and "-合计-" mark the totals row in the bound grid and in the export.
            total_item.group_name = "------";
            total_item.user_name = "-合计-";
            list.Add(total_item);

            // Binding generates one column per public property of CustomerPropertyAmountStat and
            // raises DataBindingComplete, which colours the rows.
            this.dataGridView_Customer.DataSource = list;
            this.dataGridView_Customer.Columns["user_id"].Visible = false;
            this.dataGridView_Customer.Columns["group_id"].Visible = false;
            // The columns are addressed by property name. Renaming a CustomerPropertyAmountStat
            // property breaks these lookups at run time.
            this.dataGridView_Customer.Columns["dt"].Visible = false;
            
            // i assigns consecutive DisplayIndex values. Hidden amount columns do not consume an
            // index.
            int i = 0;
            // For example, with 3 properties the display order is group 0, user 1, total 2, WeChat
            // 3, money 4, amount_1..amount_3 at 5–7, and amount_no at 8.
            this.dataGridView_Customer.Columns["group_name"].HeaderText = "所属部门";
            this.dataGridView_Customer.Columns["group_name"].Width = 100;
            this.dataGridView_Customer.Columns["group_name"].DisplayIndex = i++;

            this.dataGridView_Customer.Columns["user_name"].HeaderText = "工号";
            this.dataGridView_Customer.Columns["user_name"].Width = 90;
            this.dataGridView_Customer.Columns["user_name"].DisplayIndex = i++;

            this.dataGridView_Customer.Columns["total_amount"].HeaderText = "客户总数";
            this.dataGridView_Customer.Columns["total_amount"].Width = 80;
            this.dataGridView_Customer.Columns["total_amount"].DisplayIndex = i++;

            this.dataGridView_Customer.Columns["customerWeiXinNumber"].HeaderText = "微信好友数量";
            this.dataGridView_Customer.Columns["customerWeiXinNumber"].Width = 100;
            this.dataGridView_Customer.Columns["customerWeiXinNumber"].DisplayIndex = i++;


            this.dataGridView_Customer.Columns["money"].HeaderText = "成交金额";
            this.dataGridView_Customer.Columns["money"].Width = 100;
            this.dataGridView_Customer.Columns["money"].DisplayIndex = i++;

            List<CustomerPropertyInfo> list_origin = cache.customer_property_list;
            if (list_origin.Count > 0)
            {
                this.dataGridView_Customer.Columns["amount_1"].HeaderText = list_origin[0].property_name;
                this.dataGridView_Customer.Columns["amount_1"].Width = 80;
                this.dataGridView_Customer.Columns["amount_1"].DisplayIndex = i++;
            }
            else
            {
                // Slots without a matching cached property are hidden. setValue leaves those
                // fields unset.
                this.dataGridView_Customer.Columns["amount_1"].Visible = false;
            }
            if (list_origin.Count > 1)
            {
                this.dataGridView_Customer.Columns["amount_2"].HeaderText = list_origin[1].property_name;
                this.dataGridView_Customer.Columns["amount_2"].Width = 80;
                this.dataGridView_Customer.Columns["amount_2"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_2"].Visible = false;
            }
            if (list_origin.Count > 2)
            {
                this.dataGridView_Customer.Columns["amount_3"].HeaderText = list_origin[2].property_name;
                this.dataGridView_Customer.Columns["amount_3"].Width = 80;
                this.dataGridView_Customer.Columns["amount_3"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_3"].Visible = false;
            }
            if (list_origin.Count > 3)
            {
                this.dataGridView_Customer.Columns["amount_4"].HeaderText = list_origin[3].property_name;
                this.dataGridView_Customer.Columns["amount_4"].Width = 80;
                this.dataGridView_Customer.Columns["amount_4"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_4"].Visible = false;
            }
            if (list_origin.Count > 4)
            {
                this.dataGridView_Customer.Columns["amount_5"].HeaderText = list_origin[4].property_name;
                this.dataGridView_Customer.Columns["amount_5"].Width = 80;
                this.dataGridView_Customer.Columns["amount_5"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_5"].Visible = false;
            }
            if (list_origin.Count > 5)
            {
                this.dataGridView_Customer.Columns["amount_6"].HeaderText = list_origin[5].property_name;
                this.dataGridView_Customer.Columns["amount_6"].Width = 80;
                this.dataGridView_Customer.Columns["amount_6"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_6"].Visible = false;
            }
            if (list_origin.Count > 6)
            {
                this.dataGridView_Customer.Columns["amount_7"].HeaderText = list_origin[6].property_name;
                this.dataGridView_Customer.Columns["amount_7"].Width = 80;
                this.dataGridView_Customer.Columns["amount_7"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_7"].Visible = false;
            }
            if (list_origin.Count > 7)
            {
                this.dataGridView_Customer.Columns["amount_8"].HeaderText = list_origin[7].property_name;
                this.dataGridView_Customer.Columns["amount_8"].Width = 80;
                this.dataGridView_Customer.Columns["amount_8"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_8"].Visible = false;
            }
            if (list_origin.Count > 8)
            {
                this.dataGridView_Customer.Columns["amount_9"].HeaderText = list_origin[8].property_name;
                this.dataGridView_Customer.Columns["amount_9"].Width = 80;
                this.dataGridView_Customer.Columns["amount_9"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_9"].Visible = false;
            }
            if (list_origin.Count > 9)
            {
                this.dataGridView_Customer.Columns["amount_10"].HeaderText = list_origin[9].property_name;
                this.dataGridView_Customer.Columns["amount_10"].Width = 80;
                this.dataGridView_Customer.Columns["amount_10"].DisplayIndex = i++;
            }
            else
            {
                this.dataGridView_Customer.Columns["amount_10"].Visible = false;
            }

            // The unclassified column is always visible and always comes after the property
            // columns.
            this.dataGridView_Customer.Columns["amount_no"].HeaderText = "未分类";
            this.dataGridView_Customer.Columns["amount_no"].Width = 80;
            this.dataGridView_Customer.Columns["amount_no"].DisplayIndex = i++;
            this.Refresh();
        }
		#region 事件

		private void searchButton_Click(object sender, System.EventArgs e)
		{
			// Unbinding before search() lets setOrderByStatus clear the columns and rows of a grid
			// that is no longer data-bound.
			dataGridView_Customer.DataSource = null;
			search();
		}
		#endregion
		private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A right click moves the current cell to the clicked cell, so the context menu acts
			// on that row. When several rows are selected, the selection is kept as it is.
			if (e.Button == MouseButtons.Right)
			{
				if (e.ColumnIndex > -1 && e.RowIndex > -1)
				{
					DataGridViewSelectedRowCollection rows = this.dataGridView_Customer.SelectedRows;
				    if (rows.Count > 1)
				    {
				        return;
				    }
    				// With FullRowSelect, making the clicked cell current also selects its row.
    				this.dataGridView_Customer.CurrentCell = this.dataGridView_Customer[e.ColumnIndex, e.RowIndex];
				}
			}
		}
		private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// DayOfWeek numbers Sunday as 0. It is mapped to 7 so that weeks run Monday to Sunday.
			// For example, on a Wednesday iWeek is 3, the start is 2 days back, and the end is 6
			// days after the start.
			int iWeek = Convert.ToInt32(((DateTime.Now).DayOfWeek).ToString("d"));
			// DateTime.Now keeps the current time of day. The pickers' custom format shows only
			// the date.
			DateTime weekStart = DateTime.Now.AddDays(1 - (iWeek == 0 ? 7 : iWeek));
			DateTime weekEnd = weekStart.AddDays(6);

			dateTimeBegin.Value = weekStart;
			dateTimeEnd.Value = weekEnd;
		}
		private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			//本月
			dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);//当月第一天

			// The last day of the month is found by going to the first day of the next month and
			// stepping back one day. This also handles 28-day to 31-day months.
			dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);//当月最后一天
		}
		private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DateTime date = DateTime.Now;
			DateTime firstDate = new DateTime();//本季度第一天
			DateTime lastDate = new DateTime();//本季度最后一天

			// This steps back to the first month of the quarter, then to day 1. For example, May
			// 20 gives (5-1)%3 = 1, so the quarter runs from April 1 to June 30.
			firstDate = date.AddMonths(0 - ((date.Month - 1) % 3)).AddDays(1 - date.Day);
			lastDate = firstDate.AddMonths(3).AddDays(-1);
			dateTimeBegin.Value = firstDate;
			dateTimeEnd.Value = lastDate;
		}
		private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Runs from January 1 to December 31, found with the same step-to-next-then-back
			// pattern as the month link.
			dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);

			dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
		}
		/// <summary>
		/// Bands the bound rows. list.Count already includes the totals item added by
		/// setOrderByProperty.
		/// </summary>
		private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Rows are indexed by position in list, so this relies on the grid's rows matching
			// list one to one.
			for (int i = 0; i < list.Count; i++)
			{
				if (i % 2 == 0)
				{
					dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
				}
				else
				{
					dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
				}
			}
		}  

         
        #region 
        /// <summary>
        /// Writes list, the category-mode data, to an .xls file. The header row has 3 fixed cells,
        /// one cell per cached property and "未分类". Data cells stop after amount_10, so header and
        /// data line up only while there are at most 10 properties. WeChat count and trade amount
        /// are not exported.
        /// </summary>
        private void ToolStripMenuItemExport_Click(object sender, EventArgs e)
        {
            // The dialog opens in the process's current directory. FilterIndex 1 preselects the
            // .xls filter.
            System.Windows.Forms.SaveFileDialog saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            saveFileDlg.InitialDirectory = Environment.CurrentDirectory;
            //----------------
            saveFileDlg.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.RestoreDirectory = false;
            // Cancelling the dialog returns before any workbook is built or file is touched.
            if (saveFileDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            //----------------
            try
            {
                // HSSFWorkbook is NPOI's binary Excel 97–2003 format, which matches the .xls
                // filter above.
                NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                // Only document properties are set here. These strings appear in the file's
                // summary information and not in the sheet.
                dsi.Company = "导出文件";
                book.DocumentSummaryInformation = dsi;
                NPOI.HPSF.SummaryInformation si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                si.Subject = "员工客户数量统计";
                book.SummaryInformation = si;
                NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("员工客户数量统计");
                ((NPOI.HSSF.UserModel.HSSFSheet)book.GetSheetAt(0)).AlternativeFormula = false;
                ((NPOI.HSSF.UserModel.HSSFSheet)book.GetSheetAt(0)).AlternativeExpression = false;
                // cellIndex is the next free column and rowIndex the next row. The header uses row
                // 0.
                int cellIndex = 0;
                int rowIndex = 0;
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(rowIndex);
                row.CreateCell(cellIndex++).SetCellValue("部门");
                row.CreateCell(cellIndex++).SetCellValue("工号");
                row.CreateCell(cellIndex++).SetCellValue("客户总数");
                List<CustomerPropertyInfo> list_origin = cache.customer_property_list;
                for (int i = 0; i < list_origin.Count; i++)
                {
                    // Writes one header cell per cached property, in cache order, between "客户总数"
                    // and "未分类".
                    row.CreateCell(cellIndex++).SetCellValue(list_origin[i].property_name);
                }
                row.CreateCell(cellIndex++).SetCellValue("未分类");

                cellIndex = 0;
                rowIndex++;
                // Data rows start at row 1, one for each item in list, including the totals item
                // when category mode filled it.
                foreach (CustomerPropertyAmountStat temp in list)
                {
                    cellIndex = 0;
                    NPOI.SS.UserModel.IRow row1 = sheet.CreateRow(rowIndex);
                    row1.CreateCell(cellIndex++).SetCellValue(temp.group_name);
                    row1.CreateCell(cellIndex++).SetCellValue(temp.user_name);
                    // SetCellValue with an int stores a numeric cell, so the counts stay numeric
                    // in the spreadsheet.
                    row1.CreateCell(cellIndex++).SetCellValue(temp.total_amount);
                    // This local list is the cached property list and hides the field of the same
                    // name inside the loop body. The foreach above already enumerates the field.
                    List<CustomerPropertyInfo> list = cache.customer_property_list;
                    if (list.Count > 0)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_1);
                    }
                    if (list.Count > 1)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_2);
                    }
                    if (list.Count > 2)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_3);
                    }
                    if (list.Count > 3)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_4);
                    }
                    if (list.Count > 4)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_5);
                    }
                    if (list.Count > 5)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_6);
                    }
                    if (list.Count > 6)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_7);
                    }
                    if (list.Count > 7)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_8);
                    }
                    if (list.Count > 8)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_9);
                    }
                    if (list.Count > 9)
                    {
                        row1.CreateCell(cellIndex++).SetCellValue(temp.amount_10);
                    }
                    // amount_no is always written last, matching the "未分类" header cell.
                    row1.CreateCell(cellIndex++).SetCellValue(temp.amount_no);

                    rowIndex++;
                }

                // FileMode.Create overwrites an existing file. Errors from here or from building
                // the workbook are only shown in a message box.
                System.IO.FileStream file = new System.IO.FileStream(saveFileDlg.FileName, System.IO.FileMode.Create);
                book.Write(file);
                file.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// The labels and pickers follow the checkbox. search() also reads the dates only while it
        /// is checked.
        /// </summary>
        private void checkBoxLimitDate_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts the pickers and labels disabled, which matches the checkbox
            // starting unchecked.
            if (checkBoxLimitDate.Checked)
            {
                label2.Enabled = true;
                dateTimeBegin.Enabled = true;
                dateTimeEnd.Enabled = true;
                label3.Enabled = true;
            }
            else
            {
                label2.Enabled = false;
                dateTimeBegin.Enabled = false;
                dateTimeEnd.Enabled = false;
                label3.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the chosen statistic mode: 0 for category, 1 for status. If the combo has no
        /// usable value, it falls back to 0, the category mode.
        /// </summary>
        private int getSelectStatDate() {
            int val = 0;
            try
            {
                // Before ValueMember takes effect, SelectedValue can be the AttributeInfo item
                // itself rather than its val.
                if (comboBoxStatData.SelectedValue is AttributeInfo)
                {
                    val = (comboBoxStatData.SelectedValue as AttributeInfo).val;
                }
                else
                {
                    val = Convert.ToInt32(comboBoxStatData.SelectedValue);
                }
            }
            catch (Exception) { }
            return val;
        }

		/// <summary>
		/// The context menu was created with components as its container, so disposing components
		/// also disposes the menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Sets up controls, layout and event wiring. The handlers attached here are grid
		/// mouse-down, grid binding-complete, both export entries, the search button and the
		/// date-limit checkbox.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerAmountStatForm));
			this.dataGridView_Customer = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip_Customer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxRcontactType = new System.Windows.Forms.ComboBox();
			this.comboBoxStatData = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
			this.comboBoxGroup = new System.Windows.Forms.ComboBox();
			this.checkBoxLimitDate = new System.Windows.Forms.CheckBox();
			this.comboBoxStatus = new System.Windows.Forms.ComboBox();
			this.comboBoxPropertyId = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.searchButton = new System.Windows.Forms.Button();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
			this.toolRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.dateTimePicker_dealBegin = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_dealEnd = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
			this.contextMenuStrip_Customer.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView_Customer
			// 
			this.dataGridView_Customer.AllowUserToAddRows = false;
			this.dataGridView_Customer.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.dataGridView_Customer.ColumnHeadersHeight = 27;
			this.dataGridView_Customer.ContextMenuStrip = this.contextMenuStrip_Customer;
			this.dataGridView_Customer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_Customer.Location = new System.Drawing.Point(0, 0);
			this.dataGridView_Customer.Name = "dataGridView_Customer";
			this.dataGridView_Customer.ReadOnly = true;
			this.dataGridView_Customer.RowHeadersWidth = 25;
			this.dataGridView_Customer.RowTemplate.Height = 23;
			this.dataGridView_Customer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_Customer.Size = new System.Drawing.Size(1059, 226);
			this.dataGridView_Customer.TabIndex = 10;
			this.dataGridView_Customer.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
			this.dataGridView_Customer.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
			// 
			// contextMenuStrip_Customer
			// 
			this.contextMenuStrip_Customer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemExport});
			this.contextMenuStrip_Customer.Name = "contextMenuStrip_Customer";
			this.contextMenuStrip_Customer.Size = new System.Drawing.Size(101, 26);
			// 
			// ToolStripMenuItemExport
			// 
			this.ToolStripMenuItemExport.Name = "ToolStripMenuItemExport";
			this.ToolStripMenuItemExport.Size = new System.Drawing.Size(100, 22);
			this.ToolStripMenuItemExport.Text = "导出";
			this.ToolStripMenuItemExport.Click += new System.EventHandler(this.ToolStripMenuItemExport_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dateTimePicker_dealBegin);
			this.panel1.Controls.Add(this.dateTimePicker_dealEnd);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.comboBoxRcontactType);
			this.panel1.Controls.Add(this.comboBoxStatData);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.dateTimeBegin);
			this.panel1.Controls.Add(this.comboBoxGroup);
			this.panel1.Controls.Add(this.checkBoxLimitDate);
			this.panel1.Controls.Add(this.comboBoxStatus);
			this.panel1.Controls.Add(this.comboBoxPropertyId);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.dateTimeEnd);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1059, 82);
			this.panel1.TabIndex = 0;
			// 
			// comboBoxRcontactType
			// 
			this.comboBoxRcontactType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRcontactType.FormattingEnabled = true;
			this.comboBoxRcontactType.Location = new System.Drawing.Point(321, 45);
			this.comboBoxRcontactType.Name = "comboBoxRcontactType";
			this.comboBoxRcontactType.Size = new System.Drawing.Size(75, 20);
			this.comboBoxRcontactType.TabIndex = 8;
			// 
			// comboBoxStatData
			// 
			this.comboBoxStatData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatData.FormattingEnabled = true;
			this.comboBoxStatData.Location = new System.Drawing.Point(218, 45);
			this.comboBoxStatData.Name = "comboBoxStatData";
			this.comboBoxStatData.Size = new System.Drawing.Size(92, 20);
			this.comboBoxStatData.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(155, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "统计数据：";
			// 
			// dateTimeBegin
			// 
			this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
			this.dateTimeBegin.Enabled = false;
			this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeBegin.Location = new System.Drawing.Point(377, 16);
			this.dateTimeBegin.Name = "dateTimeBegin";
			this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
			this.dateTimeBegin.TabIndex = 3;
			// 
			// comboBoxGroup
			// 
			this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroup.FormattingEnabled = true;
			this.comboBoxGroup.Location = new System.Drawing.Point(58, 16);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new System.Drawing.Size(121, 20);
			this.comboBoxGroup.TabIndex = 1;
			// 
			// checkBoxLimitDate
			// 
			this.checkBoxLimitDate.AutoSize = true;
			this.checkBoxLimitDate.Location = new System.Drawing.Point(598, 17);
			this.checkBoxLimitDate.Name = "checkBoxLimitDate";
			this.checkBoxLimitDate.Size = new System.Drawing.Size(72, 16);
			this.checkBoxLimitDate.TabIndex = 2;
			this.checkBoxLimitDate.Text = "限制时间";
			this.checkBoxLimitDate.UseVisualStyleBackColor = true;
			this.checkBoxLimitDate.CheckedChanged += new System.EventHandler(this.checkBoxLimitDate_CheckedChanged);
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatus.FormattingEnabled = true;
			this.comboBoxStatus.Location = new System.Drawing.Point(220, 16);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new System.Drawing.Size(92, 20);
			this.comboBoxStatus.TabIndex = 6;
			// 
			// comboBoxPropertyId
			// 
			this.comboBoxPropertyId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPropertyId.FormattingEnabled = true;
			this.comboBoxPropertyId.Location = new System.Drawing.Point(60, 46);
			this.comboBoxPropertyId.Name = "comboBoxPropertyId";
			this.comboBoxPropertyId.Size = new System.Drawing.Size(90, 20);
			this.comboBoxPropertyId.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(184, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "状态：";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(24, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 12);
			this.label9.TabIndex = 0;
			this.label9.Text = "分类：";
			// 
			// searchButton
			// 
			this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.searchButton.ForeColor = System.Drawing.Color.White;
			this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.searchButton.Location = new System.Drawing.Point(686, 45);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 9;
			this.searchButton.Text = "搜索";
			this.searchButton.UseVisualStyleBackColor = false;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
			this.dateTimeEnd.Enabled = false;
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(498, 16);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
			this.dateTimeEnd.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Enabled = false;
			this.label3.Location = new System.Drawing.Point(472, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "到：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 6;
			this.label1.Text = "部门：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Enabled = false;
			this.label2.Location = new System.Drawing.Point(317, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "分配时间：";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridView_Customer);
			this.panel2.Controls.Add(this.toolStrip1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 82);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1059, 251);
			this.panel2.TabIndex = 6;
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonExport,
			this.toolRefresh,
			this.toolStripSeparator1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 226);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(1059, 25);
			this.toolStrip1.TabIndex = 11;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonExport
			// 
			this.toolStripButtonExport.Name = "toolStripButtonExport";
			this.toolStripButtonExport.Size = new System.Drawing.Size(36, 22);
			this.toolStripButtonExport.Text = "导出";
			this.toolStripButtonExport.Click += new System.EventHandler(this.ToolStripMenuItemExport_Click);
			// 
			// toolRefresh
			// 
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new System.Drawing.Size(36, 22);
			this.toolRefresh.Text = "刷新";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// dateTimePicker_dealBegin
			// 
			this.dateTimePicker_dealBegin.CustomFormat = "yyyy-MM-dd";
			this.dateTimePicker_dealBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_dealBegin.Location = new System.Drawing.Point(460, 46);
			this.dateTimePicker_dealBegin.Name = "dateTimePicker_dealBegin";
			this.dateTimePicker_dealBegin.Size = new System.Drawing.Size(90, 21);
			this.dateTimePicker_dealBegin.TabIndex = 12;
			// 
			// dateTimePicker_dealEnd
			// 
			this.dateTimePicker_dealEnd.CustomFormat = "yyyy-MM-dd";
			this.dateTimePicker_dealEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_dealEnd.Location = new System.Drawing.Point(583, 46);
			this.dateTimePicker_dealEnd.Name = "dateTimePicker_dealEnd";
			this.dateTimePicker_dealEnd.Size = new System.Drawing.Size(90, 21);
			this.dateTimePicker_dealEnd.TabIndex = 13;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Enabled = false;
			this.label6.Location = new System.Drawing.Point(555, 50);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(29, 12);
			this.label6.TabIndex = 10;
			this.label6.Text = "到：";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Enabled = false;
			this.label7.Location = new System.Drawing.Point(399, 50);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(65, 12);
			this.label7.TabIndex = 11;
			this.label7.Text = "交易时间：";
			// 
			// CustomerAmountStatForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.ClientSize = new System.Drawing.Size(1059, 333);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CustomerAmountStatForm";
			this.Tag = "2";
			this.Text = "Customer List";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).EndInit();
			this.contextMenuStrip_Customer.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
