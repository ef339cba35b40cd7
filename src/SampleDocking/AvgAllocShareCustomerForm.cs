/*
 * Lets a user hand a batch of shared-pool customers to staff members, split either by percentage
 * or by fixed counts. The list constructor keeps the positive customer ids and builds a group tree
 * in map through getGroupList. It then calls read, which fills the combo boxes and runs search,
 * which loads matching staff and their current customer counts into value_list for the grid. The
 * user types a rate per row, or the link fills in even counts. The Enter handler turns those rates
 * into cumulative ranges, assigns each customer to a user through get_user_id, checks role limits,
 * reassigns the customers, and sends each recipient a message and a network notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using Crownwood.DotNetMagic.Controls;

namespace SampleDocking
{
    public class AvgAllocShareCustomerForm : DotNetMagicForm
    {
        /// <summary>
        /// One allocation row with a nonzero rate. perence holds the running total of rates up to
        /// and including this row, not the row's own rate, so the list forms consecutive ranges
        /// that get_user_id searches.
        /// </summary>
        public class AllocStatInfo
        {
            private int _user_id = 0;
            private int _perence = 0;

            public int user_id
            {
                get { return _user_id; }
                set { this._user_id = value; }
            }
            public int perence
            {
                get { return _perence; }
                set { this._perence = value; }
            }
        }
        /// <summary>
        /// First id from customer_id_list, or 0 when the list is empty; read uses it only to show a
        /// customer name in the label.
        /// </summary>
        private int customer_id = 0;
        /// <summary>
        /// Customer ids to allocate, kept in input order with non-positive ids dropped; the order
        /// decides which user each customer lands on.
        /// </summary>
        private List<int> customer_id_list = new List<int>();

        private CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Customer id to receiving user id, filled by the Enter handler; only the first assignment
        /// of a repeated customer id is kept, and the talkback step reads it.
        /// </summary>
        private Hashtable new_map = new Hashtable();

        /// <summary>
        /// Receiving user id to the number of customers assigned in this run; users with a nonzero
        /// rate who end up with no customers have no entry and get no message.
        /// </summary>
        private Hashtable alloc_count_map = new Hashtable();
        /// <summary>
        /// Receiving user id to the list of customer ids handed to that user, passed as a batch to
        /// SharetoNormal.
        /// </summary>
        private Hashtable alloc_list_map = new Hashtable();

        private List<int> _selected_user_list = new List<int>();


        /// <summary>
        /// Rows bound to the grid; the grid writes typed rates back into alloc_rate on these
        /// objects, which the Enter handler then reads.
        /// </summary>
        private List<CustomerAllocAmount> value_list = new List<CustomerAllocAmount>();
        /// <summary>
        /// set_is_share is called on this instance in the constructor before read and the
        /// SharetoNormal calls use it.
        /// </summary>
        private CustomerDB custDB = new CustomerDB();

        /// <summary>
        /// User id to current customer count, filled by search. The Enter handler reuses it for the
        /// limit check, so limits are compared against the counts from the most recent search.
        /// </summary>
        private Hashtable has_cus_map = new Hashtable();
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Group id to its direct child groups, filled by getGroupList; add_combobox_item and
        /// getChildGroupList walk it recursively.
        /// </summary>
        public Hashtable map = new Hashtable();
        /// <summary>
        /// Set to true only once search has bound a non-empty list to the grid.
        /// </summary>
        private bool _change = false;
        /// <summary>
        /// Sum of the nonzero rates entered; after validation it equals 100 in percentage mode or
        /// the customer count in amount mode, and get_user_id scales indexes against it.
        /// </summary>
        private int toatal_penc = 0;
        List<AllocStatInfo> alloc_user_list = new List<AllocStatInfo>();
        /// <summary>
        /// Root of the group tree: the current user's group, or 0 when privilege 522 is held.
        /// </summary>
        private int big_group_id;

        private IContainer components = null;
        private Label labelCustomerName;
        private Button CityInfoButton_Cancel;
        private Button CityInfoButton_Enter;
        private Label label1;
        private ComboBox comboBoxPropertyId;
        private Label label3;
        private Button searchButton;
        private TextBox searchBox;
        private Label label2;
        private DataGridView dataGridViewField;
        private CheckBox checkBoxByAmount;
        private CheckBox checkBoxOnlyOnline;
        private ComboBox comboBoxLevel;
        private Label label4;
        private ComboBox comboBoxGroupList;
        private Label label5;
        private LinkLabel linkLabelCalcAmount;
        private DataGridViewTextBoxColumn c1;
        private DataGridViewTextBoxColumn c2;
        private DataGridViewTextBoxColumn c3;

        /// <summary>
        /// Only builds the controls; the data loading happens in the list constructor.
        /// </summary>
        public AvgAllocShareCustomerForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Keeps only positive ids. getGroupList must run before read, because read builds the
        /// group combo from map and big_group_id.
        /// </summary>
        public AvgAllocShareCustomerForm(List<int> id_list)
            : this()
        {
            foreach (int customer_id in id_list)
            {
                if (customer_id > 0)
                {
                    this.customer_id_list.Add(customer_id);
                }
            }
            this.custDB.set_is_share();
            if (customer_id_list.Count > 0)
            {
                customer_id = customer_id_list[0];
            }
            this.getGroupList();

            this.read();

        }
        /// <summary>
        /// Rebuilds map from the cache, four levels deep at most: the root, its children,
        /// grandchildren and great-grandchildren. The root entry is always added, even when its
        /// list is empty; deeper entries only when they have children. Clearing first matters
        /// because Hashtable.Add throws on a key that is already present.
        /// </summary>
        public void getGroupList()
        {
            this.big_group_id = RunContext.getInstance().group.group_id;
            if (this.cache.hasPrivi(522))
            {
                this.big_group_id = 0;
            }
            this.map.Clear();
            List<UserGroupInfo> list = new List<UserGroupInfo>();
            this.cache.getChildGroupList2(this.big_group_id, list);
            this.map.Add(this.big_group_id, list);
            for (int i = list.Count, j = 0; j < i; j++)
            {
                UserGroupInfo info = list[j];
                List<UserGroupInfo> list2 = new List<UserGroupInfo>();
                this.cache.getChildGroupList2(info.group_id, list2);
                if (list2.Count > 0)
                {
                    this.map.Add(info.group_id, list2);
                    for (int k = list2.Count, m = 0; m < k; m++)
                    {
                        UserGroupInfo info2 = list2[m];
                        List<UserGroupInfo> list3 = new List<UserGroupInfo>();
                        this.cache.getChildGroupList2(info2.group_id, list3);
                        if (list3.Count > 0)
                        {
                            this.map.Add(info2.group_id, list3);
                        }
                        for (int n = 0; n < list3.Count; n++)
                        {
                            UserGroupInfo info3 = list3[n];
                            List<UserGroupInfo> list4 = new List<UserGroupInfo>();
                            this.cache.getChildGroupList2(info3.group_id, list4);
                            if (list4.Count > 0)
                            {
                                this.map.Add(info3.group_id, list4);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies the group into group_list with its name prefixed by level_id spaces and "∟", with
        /// no prefix at level 0. It then recurses depth-first into the children found in map, so
        /// each subtree follows its parent in the combo; for example a level 1 child is shown as "
        /// ∟Sales".
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string str = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    str = str + " ";
                }
                str = str + "∟";
            }
            UserGroupInfo item = new UserGroupInfo();
            item.group_id = info.group_id;
            item.is_stat_score = info.is_stat_score;
            item.only_first_deal = info.only_first_deal;
            item.order_kind_id = info.order_kind_id;
            item.order_kind_name = info.order_kind_name;
            item.parent_id = info.parent_id;
            item.group_name = str + info.group_name;
            this.group_list.Add(item);
            if (this.map.ContainsKey(info.group_id))
            {
                List<UserGroupInfo> list = (List<UserGroupInfo>)this.map[info.group_id];
                foreach (UserGroupInfo info2 in list)
                {
                    this.add_combobox_item(info2, level_id + 1);
                }
            }
        }
        /// <summary>
        /// Appends every descendant of group_id found in map, depth-first, leaving out group_id
        /// itself; an id with no entry adds nothing.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (this.map.ContainsKey(group_id))
            {
                List<UserGroupInfo> list2 = (List<UserGroupInfo>)this.map[group_id];
                foreach (UserGroupInfo info in list2)
                {
                    list.Add(info.group_id);
                    this.getChildGroupList(info.group_id, list);
                }
            }
        }
        /// <summary>
        /// An id of 0 stands for the root group. The group itself is appended after its descendants
        /// so the cache lookup covers the whole subtree.
        /// </summary>
        private void getUserList(int group_id, List<UserInfoInfo> user_list)
        {
            if (group_id == 0)
            {
                group_id = this.big_group_id;
            }
            List<int> list = new List<int>();
            this.getChildGroupList(group_id, list);
            list.Add(group_id);
            this.cache.getUserListByGroup(list, user_list);
        }
        /// <summary>
        /// Rebuilds the grid from the current filters. Blank search text becomes null, and a level
        /// or group value that cannot be converted becomes 0.
        /// </summary>
        private void search()
        {
            this.value_list.Clear();
            string str = this.searchBox.Text;
            if ((str == null) || str.Trim().Equals(""))
            {
                str = null;
            }
            int typeid = 0;
            try
            {
                typeid = Convert.ToInt32(this.comboBoxLevel.SelectedValue);
            }
            catch (Exception)
            {
            }
            // Cleared before each search so counts from an earlier search do not linger for users
            // who are no longer listed.
            this.has_cus_map.Clear();
            // -1 places no restriction on online state; 1 keeps only online users.
            int is_online = -1;
            if (this.checkBoxOnlyOnline.Checked)
            {
                is_online = 1;
            }
            UserInfoDB idb = new UserInfoDB();
            List<UserInfoInfo> infolist = new List<UserInfoInfo>();
            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(this.comboBoxGroupList.SelectedValue);
            }
            catch (Exception)
            {
            }
            List<int> list2 = new List<int>();
            // Group 0, the placeholder entry, leaves list2 empty. With privilege 522 or 1948, the
            // group and its subtree come from the local map; otherwise the cache supplies the
            // child groups, and the selected group itself is not added here.
            if (group_id > 0)
            {
                if (this.cache.hasPrivi(522) || this.cache.hasPrivi(1948))
                {
                    list2.Add(group_id);
                    this.getChildGroupList(group_id, list2);
                }
                else
                {
                    this.cache.getChildGroupList(group_id, list2);
                }
            }
            idb.getAllValidRecord(list2, str, typeid, is_online, infolist);
            int v = 1;
            this._change = false;
            // The grid is unbound before querying, so an empty result leaves it blank and _change
            // stays false.
            this.dataGridViewField.DataSource = null;
            this.dataGridViewField.AutoGenerateColumns = false;
            if (infolist.Count == 0)
            {
                return;
            }
            List<int> list3 = new List<int>();
            foreach (UserInfoInfo info2 in infolist)
            {
                list3.Add(info2.user_id);
            }
            CustomerDB cdb = new CustomerDB();
            // A single batched call fills has_cus_map with the number of customers each listed
            // user already holds.
            cdb.getCount(list3, this.has_cus_map);
            foreach (UserInfoInfo info in infolist)
            {
                CustomerAllocAmount item = new CustomerAllocAmount();
                // Rows are numbered from 1, e.g. "1.name/real name", in result order.
                item.user_name = v + "." + info.user_name + "/" + info.real_name;
                item.user_id = info.user_id;
                UserRoleInfo info3 = new UserRoleInfo();
                this.cache.getRoleInfo(info.role_id, info3);
                int count = 0;
                if (this.has_cus_map.ContainsKey(info.user_id))
                {
                    count = (int)this.has_cus_map[info.user_id];
                }
                // With a role limit of 50 and 12 customers held, the column shows "12/50"; with no
                // limit it shows just "12".
                if (info3.total_customer_limit > 0)
                {
                    item.amount = count + "/" + info3.total_customer_limit;
                }
                else
                {
                    item.amount = count.ToString();
                }
                this.value_list.Add(item);
                v++;
            }
            this.dataGridViewField.DataSource = this.value_list;
            this.dataGridViewField.Refresh();
            this._change = true;
        }

        /// <summary>
        /// Fills the customer label and the three combos, then runs an initial search. Must run
        /// after getGroupList, since the group combo is built from map.
        /// </summary>
        private void read()
        {
            CustomerInfo info = new CustomerInfo();
            this.custDB.get(customer_id, info);
            string str = "";

            str = info.customer_name;
            if (customer_id_list.Count == 1)
            {
                this.labelCustomerName.Text = str;
            }
            else
            {
                // For several customers, shows the first name followed by the total count.
                this.labelCustomerName.Text = str + "等" + customer_id_list.Count + "个客户";
            }
            List<CustomerPropertyInfo> infoList = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo info2 = new CustomerPropertyInfo();
            // Property 0 is the "do not change category" choice; the Enter handler passes a
            // property only when the id is above 0.
            info2.property_id = 0;
            info2.property_name = "-不改变分类-";
            infoList.Add(info2);
            infoList.AddRange(this.cache.customer_property_list);
            this.comboBoxPropertyId.DataSource = infoList;
            this.comboBoxPropertyId.DisplayMember = "property_name";
            this.comboBoxPropertyId.ValueMember = "property_id";
            this.comboBoxPropertyId.SelectedValue = 0;
            List<UserLevelInfo> list = new List<UserLevelInfo>();
            UserLevelDB ldb = new UserLevelDB();
            UserLevelInfo info3 = new UserLevelInfo();
            info3.level_id = 0;
            info3.level_name = "-员工等级-";
            list.Add(info3);
            ldb.getAllRecord(list);
            this.comboBoxLevel.DataSource = list;
            this.comboBoxLevel.DisplayMember = "level_name";
            this.comboBoxLevel.ValueMember = "level_id";
            // Top-level children of the root go in at level 1, so each gets an indent and "∟"
            // marker; the root itself is not listed from map.
            if (((this.map != null) && (this.map.Count > 0)) && this.map.ContainsKey(this.big_group_id))
            {
                List<UserGroupInfo> list2 = (List<UserGroupInfo>)this.map[this.big_group_id];
                int level_id = 1;
                foreach (UserGroupInfo info4 in list2)
                {
                    this.add_combobox_item(info4, level_id);
                }
            }
            // 0x20a is 522, the same privilege that set big_group_id to 0. With it, a group 0
            // placeholder heads the list, meaning search by no group; without it, the user's own
            // group heads the list.
            if (this.cache.hasPrivi(0x20a))
            {
                UserGroupInfo item = new UserGroupInfo();
                item.group_id = 0;
                item.group_name = "-部门-";
                this.group_list.Insert(0, item);
            }
            else
            {
                this.group_list.Insert(0, RunContext.getInstance().group);
            }
            this.comboBoxGroupList.DataSource = this.group_list;
            this.comboBoxGroupList.DisplayMember = "group_name";
            this.comboBoxGroupList.ValueMember = "group_id";
            this.search();
            this.Refresh();
        }

        /// <summary>
        /// Maps the position of a customer in customer_id_list to a receiving user by finding the
        /// first cumulative range in alloc_user_list that is larger than a scaled index. It returns
        /// 0 for a negative index or one above the customer count, or when no range matches.
        /// </summary>
        private int get_user_id(int index)
        {
            int i = customer_id_list.Count;
            if (index < 0 || index > i) return 0;
            int user_id = 0;
            // Amount mode uses the index as is. With counts 2 and 3 the running totals are 2 and
            // 5, so indexes 0 and 1 go to the first user and indexes 2 to 4 go to the second.
            if (this.checkBoxByAmount.Checked)
            {
                foreach (AllocStatInfo info2 in alloc_user_list)
                {
                    if (index < info2.perence)
                    {
                        user_id = info2.user_id;
                        break;
                    }
                }
            }
            else
            {
                // Percentage mode scales the index to 0..99. With 4 customers and rates 50/50
                // (totals 50, 100), j is 0, 25, 50 and 75, giving two customers to each user.
                // Integer division rounds down, which can leave a user with a small share with no
                // customers.
                int j = (index * toatal_penc) / i;
                foreach (AllocStatInfo info in alloc_user_list)
                {
                    if (j < info.perence)
                    {
                        user_id = info.user_id;
                        break;
                    }
                }
            }
            return user_id;
        }
        /// <summary>
        /// Validates every rate before writing anything, then assigns, reassigns, notifies and
        /// logs. Each early return happens before any database change, so a rejected entry leaves
        /// all customers untouched.
        /// </summary>
        private void CityInfoButton_Enter_Click(object sender, EventArgs e)
        {
            alloc_user_list.Clear();
            alloc_list_map.Clear();
            new_map.Clear();
            alloc_count_map.Clear();
            this.toatal_penc = 0;
            foreach (CustomerAllocAmount info in this.value_list)
            {
                if (info.user_name != null)
                {
                    int perence;
                    // A non-empty rate that is not numeric aborts the whole allocation; an empty
                    // rate converts to nothing and counts as 0 below.
                    if ((!info.alloc_rate.Equals("") && (Tools.IsNumber(info.alloc_rate) == false))) { CrmMessageBox.Show("分配比例或数量必须是数字", "提醒窗口"); return; }
                    perence = 0;
                    try
                    {
                        perence = Convert.ToInt32(info.alloc_rate);
                    }
                    catch (Exception)
                    {
                    }
                    // Zero rates are skipped, so a user is only added to alloc_user_list, and only
                    // enlarges the ranges, when given a nonzero rate.
                    if (perence != 0)
                    {
                        AllocStatInfo item = new AllocStatInfo();
                        this.toatal_penc += perence;
                        item.user_id = info.user_id;
                        item.perence = this.toatal_penc;

                        alloc_user_list.Add(item);
                    }
                }
            }
            // Amount mode needs the counts to add up to exactly the number of customers;
            // percentage mode needs them to add up to exactly 100.
            if (this.checkBoxByAmount.Checked)
            {
                if (this.toatal_penc != customer_id_list.Count)
                {
                    CrmMessageBox.Show("分配的数量总和不等于" + customer_id_list.Count, "提醒窗口", MessageBoxButtons.OK);
                    return;
                }
            }
            else if (this.toatal_penc != 100)
            {
                CrmMessageBox.Show("分配比例之和不等100", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int n = 0;
            int property_id = 0;
            try
            {
                property_id = Convert.ToInt32(this.comboBoxPropertyId.SelectedValue);
            }
            catch (Exception)
            {
            }
            int count = 0;
            foreach (int customer_id in customer_id_list)
            {
                // Despite its name, index holds the user id chosen for this customer's position,
                // and it keys both allocation maps.
                int index = get_user_id(count);
                if (alloc_count_map.ContainsKey(index))
                {
                    // Hashtable values are boxed, so the count is read, incremented and stored
                    // again through Remove then Add.
                    int o = (int)alloc_count_map[index];
                    o++;
                    alloc_count_map.Remove(index);
                    alloc_count_map.Add(index, o);

                    List<int> list = (List<int>)alloc_list_map[index];
                    list.Add(customer_id);
                    alloc_list_map.Remove(index);
                    alloc_list_map.Add(index, list);
                }
                else
                {
                    List<int> list = new List<int>();
                    list.Add(customer_id);
                    alloc_list_map.Add(index, list);
                    alloc_count_map.Add(index, 1);
                }
                if (!new_map.ContainsKey(customer_id))
                {
                    new_map.Add(customer_id, index);
                }
                count++;
            }
            CustomerDB cdb = new CustomerDB();
            // Checks the limits for every receiving user before any reassignment, so one user who
            // would pass their role limit blocks the whole batch. For example, holding 45 with a
            // limit of 50 and receiving 6 fails.
            foreach (DictionaryEntry entry in alloc_list_map)
            {
                int key = (int)entry.Key;
                UserInfoInfo info2 = new UserInfoInfo();
                cache.getUserInfo(key, info2);
                List<int> list = (List<int>)entry.Value;
                UserRoleInfo info3 = new UserRoleInfo();
                cache.getRoleInfo(info2.role_id, info3);
                if (info3.total_customer_limit > 0)
                {
                    int c = 0;
                    if (has_cus_map.ContainsKey(info2.user_id))
                    {
                        c = (int)has_cus_map[info2.user_id];
                    }
                    if (list.Count + c > info3.total_customer_limit)
                    {
                        CrmMessageBox.Show(info2.real_name + "的客户总数将超过" + info3.total_customer_limit + "个,请检查分配数量", "提醒窗口");
                        return;
                    }
                }
            }
            // One SharetoNormal call per user with all of that user's customers, passing the
            // user's group and, if chosen, the new category.
            foreach (DictionaryEntry entry in alloc_list_map)
            {
                int key = (int)entry.Key;
                UserInfoInfo info2 = new UserInfoInfo();
                cache.getUserInfo(key, info2);
                List<int> list = (List<int>)entry.Value;

                if (property_id > 0)
                {
                    this.custDB.SharetoNormal(list, key, info2.group_id, property_id);
                }
                else
                {
                    this.custDB.SharetoNormal(list, key, info2.group_id);
                }
            }
            // Walks alloc_user_list rather than the Hashtable, so messages go out in grid order;
            // users who received no customers are skipped.
            foreach (AllocStatInfo stat_info in alloc_user_list)
            {
                int key = stat_info.user_id;
                if (alloc_count_map.ContainsKey(key))
                {
                    int value = (int)alloc_count_map[key];
                    SmsDB smsDB = new SmsDB();
                    SmsInfo smsInfo = new SmsInfo();
                    smsInfo.content = RunContext.getInstance().user.real_name + "分配了" + value + "个共享池的客户给你，请查看";
                    smsInfo.from_user_id = RunContext.getInstance().user.user_id;
                    smsInfo.to_user_id = key;
                    smsInfo.pdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    smsInfo.is_read = 0;
                    smsInfo.bill_sn = smsDB.getBillSN();
                    // The message text is stored through smsDB; the socket event below carries
                    // only ids, attachment fields and the bill serial.
                    smsDB.add(smsInfo);
                    //--向接收方发出通知：
                    EventHead eventHead_SMS = new EventHead();
                    eventHead_SMS.command_id = CrmEvent.SMS_EVENT;
                    eventHead_SMS.version_id = 3;
                    eventHead_SMS.need_response = 0;

                    // Data size counts three 4-byte integers plus the UTF-8 byte lengths of the
                    // three strings, with 4 more bytes between each string.
                    int SMS_SERVICE_DATA_SIZE = 3 * 4 + System.Text.Encoding.UTF8.GetBytes(smsInfo.org_file_name).Length + 4 +
                                            System.Text.Encoding.UTF8.GetBytes(smsInfo.attach).Length + 4
                                            + System.Text.Encoding.UTF8.GetBytes(smsInfo.bill_sn).Length;

                    // The body is 4 bytes longer than the data, matching the size integer that is
                    // written first, ahead of the sender and receiver ids.
                    eventHead_SMS.body_size = (uint)(4 + SMS_SERVICE_DATA_SIZE);

                    MessageBlock msgBlock_SMS = new MessageBlock((uint)eventHead_SMS.body_size);
                    msgBlock_SMS.add(SMS_SERVICE_DATA_SIZE);
                    msgBlock_SMS.add(smsInfo.from_user_id);
                    msgBlock_SMS.add(smsInfo.to_user_id);
                    msgBlock_SMS.addUtf8(smsInfo.org_file_name);
                    msgBlock_SMS.addUtf8(smsInfo.attach);
                    msgBlock_SMS.addUtf8(smsInfo.bill_sn);
                    Socket client_SMS = RunContext.getInstance().client;
                    try
                    {
                        // The header goes out as 20 bytes, then the body. A send failure only
                        // triggers a reconnect and the loop continues, so the database changes
                        // already made stay in place.
                        NetTools.send(client_SMS, eventHead_SMS.toBytes(), 20);
                        NetTools.send(client_SMS, msgBlock_SMS.toBytes(), (int)eventHead_SMS.body_size);
                    }
                    catch (Exception) { RunContext.getInstance().reconnect(); }
                }
            }
            if (Config.CUSTOMER_TALKBACK_WRITE_ALLOC_AND_KIND_CHANGED_MSG)
            {
                CustomerTalkbackDB talkDB = new CustomerTalkbackDB();
                List<CustomerTalkbackInfo> talklist = new List<CustomerTalkbackInfo>();
                foreach (int customer_id in customer_id_list)
                {
                    // Every customer in the list has an entry in new_map by now, because each one
                    // was assigned in the loop above.
                    int user_id = (int)this.new_map[customer_id];
                    CustomerTalkbackInfo info3 = new CustomerTalkbackInfo();
                    info3.customer_id = customer_id;
                    string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    info3.talk_content = "从共享池分配给:" + cache.getUserRealName(user_id);
                    info3.user_id = RunContext.getInstance().user.user_id;
                    info3.talkback_date = date;
                    talklist.Add(info3);
                }
                talkDB.addFast(talklist);
            }
            // n is never changed from 0 in this method.
            LogUtils.updateLog(n, "分配客户", 0);
            CrmMessageBox.Show("客户已分配完成，详情请查看内部短信发件箱", "提醒窗口");
            this.Close();
        }
        private void CityInfoButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void listViewList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this._change)
            {
            }
        }
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.search();
        }
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.search();
            }
        }
        private void checkBoxAllRole_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The grid column at index 1 is the alloc_rate column; its header follows the mode, since
        /// the same cells hold either counts or percentages.
        /// </summary>
        private void checkBoxByAmount_CheckedChanged(object sender, EventArgs e)
        {
            DataGridViewColumn col = this.dataGridViewField.Columns[1];
            if (this.checkBoxByAmount.Checked)
            {
                col.HeaderText = "数量";
            }
            else
            {
                col.HeaderText = "比例";
            }
        }

        /// <summary>
        /// Switches to amount mode and spreads the customers round-robin over all listed users. For
        /// example, 7 customers over 3 users gives 3, 2 and 2, with earlier rows taking the extra.
        /// </summary>
        private void linkLabelCalcAmount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.checkBoxByAmount.Checked = true;
            if (this.value_list.Count == 0)
            {
                return;
            }
            // Users past the customer count stay at 0, and the Enter handler later skips them.
            int[] avg_array = new int[this.value_list.Count];
            int i = 0;
            for (int j = 0; j < this.customer_id_list.Count; j++)
            {
                avg_array[i++]++;
                if (i >= this.value_list.Count)
                {
                    i = 0;
                }
            }
            for (i = 0; i < this.value_list.Count; i++)
            {
                if (this.value_list[i] != null)
                {
                    // Overwrites every row's rate, including any the user typed earlier.
                    this.value_list[i].alloc_rate = avg_array[i].ToString();
                }
            }
            this.dataGridViewField.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The c2 column, bound to alloc_rate, is the one the
        /// user edits, while c1 is read-only. Escape triggers the cancel button, and its
        /// DialogResult closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AvgAllocShareCustomerForm));
            this.labelCustomerName = new Label();
            this.CityInfoButton_Cancel = new Button();
            this.CityInfoButton_Enter = new Button();
            this.label1 = new Label();
            this.comboBoxPropertyId = new ComboBox();
            this.label3 = new Label();
            this.searchButton = new Button();
            this.searchBox = new TextBox();
            this.label2 = new Label();
            this.dataGridViewField = new DataGridView();
            this.c1 = new DataGridViewTextBoxColumn();
            this.c2 = new DataGridViewTextBoxColumn();
            this.c3 = new DataGridViewTextBoxColumn();
            this.checkBoxByAmount = new CheckBox();
            this.checkBoxOnlyOnline = new CheckBox();
            this.comboBoxLevel = new ComboBox();
            this.label4 = new Label();
            this.comboBoxGroupList = new ComboBox();
            this.label5 = new Label();
            this.linkLabelCalcAmount = new LinkLabel();
            ((ISupportInitialize)(this.dataGridViewField)).BeginInit();
            base.SuspendLayout();
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new Point(0x5c, 0x17);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new Size(0x41, 12);
            this.labelCustomerName.TabIndex = 0;
            this.labelCustomerName.Text = "客户名称：";
            this.CityInfoButton_Cancel.BackColor = Color.FromArgb(0x2a, 0x56, 0x9b);
            this.CityInfoButton_Cancel.DialogResult = DialogResult.Cancel;
            this.CityInfoButton_Cancel.FlatStyle = FlatStyle.Popup;
            this.CityInfoButton_Cancel.ForeColor = Color.White;
            this.CityInfoButton_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.CityInfoButton_Cancel.Location = new Point(0x148, 0x107);
            this.CityInfoButton_Cancel.Name = "CityInfoButton_Cancel";
            this.CityInfoButton_Cancel.Size = new Size(0x4b, 0x17);
            this.CityInfoButton_Cancel.TabIndex = 11;
            this.CityInfoButton_Cancel.Text = "取消";
            this.CityInfoButton_Cancel.UseVisualStyleBackColor = false;
            this.CityInfoButton_Cancel.Click += new EventHandler(this.CityInfoButton_Cancel_Click);
            this.CityInfoButton_Enter.BackColor = Color.FromArgb(0x2a, 0x56, 0x9b);
            this.CityInfoButton_Enter.FlatStyle = FlatStyle.Popup;
            this.CityInfoButton_Enter.ForeColor = Color.White;
            this.CityInfoButton_Enter.ImageAlign = ContentAlignment.MiddleLeft;
            this.CityInfoButton_Enter.Location = new Point(0xf9, 0x107);
            this.CityInfoButton_Enter.Name = "CityInfoButton_Enter";
            this.CityInfoButton_Enter.Size = new Size(0x4b, 0x17);
            this.CityInfoButton_Enter.TabIndex = 10;
            this.CityInfoButton_Enter.Text = "确定";
            this.CityInfoButton_Enter.UseVisualStyleBackColor = false;
            this.CityInfoButton_Enter.Click += new EventHandler(this.CityInfoButton_Enter_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x17, 0x17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户名称：";
            this.comboBoxPropertyId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPropertyId.FormattingEnabled = true;
            this.comboBoxPropertyId.ItemHeight = 12;
            this.comboBoxPropertyId.Location = new Point(0x3d, 0x108);
            this.comboBoxPropertyId.Name = "comboBoxPropertyId";
            this.comboBoxPropertyId.Size = new Size(0x7a, 20);
            this.comboBoxPropertyId.TabIndex = 6;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x19, 0x10c);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x29, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "归类：";
            this.searchButton.BackColor = Color.FromArgb(0x2a, 0x56, 0x9b);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(0x148, 70);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(0x4b, 0x17);
            this.searchButton.TabIndex = 6;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            this.searchBox.BorderStyle = BorderStyle.FixedSingle;
            this.searchBox.Location = new Point(0x5c, 0x47);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(0x7c, 0x15);
            this.searchBox.TabIndex = 4;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x17, 0x4b);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "工号姓名：";
            this.dataGridViewField.AllowUserToAddRows = false;
            this.dataGridViewField.AllowUserToDeleteRows = false;
            this.dataGridViewField.BackgroundColor = Color.FromArgb(0xef, 0xef, 0xf2);
            this.dataGridViewField.ColumnHeadersHeight = 0x1b;
            this.dataGridViewField.Columns.AddRange(new DataGridViewColumn[] { this.c1, this.c2, this.c3 });
            this.dataGridViewField.Location = new Point(0x19, 0x63);
            this.dataGridViewField.MultiSelect = false;
            this.dataGridViewField.Name = "dataGridViewField";
            this.dataGridViewField.RowHeadersWidth = 0x19;
            this.dataGridViewField.RowTemplate.Height = 0x17;
            this.dataGridViewField.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridViewField.Size = new Size(0x17a, 0x9c);
            this.dataGridViewField.TabIndex = 7;
            this.c1.DataPropertyName = "user_name";
            this.c1.HeaderText = "工号/姓名";
            this.c1.MinimumWidth = 170;
            this.c1.Name = "c1";
            this.c1.ReadOnly = true;
            this.c1.ToolTipText = "工号/姓名";
            this.c1.Width = 180;
            this.c2.DataPropertyName = "alloc_rate";
            this.c2.HeaderText = "比例";
            this.c2.MinimumWidth = 60;
            this.c2.Name = "c2";
            this.c2.Resizable = DataGridViewTriState.True;
            this.c2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.c2.ToolTipText = "按比例分配的比例，百分之多少";
            this.c2.Width = 70;
            this.c3.DataPropertyName = "amount";
            this.c3.HeaderText = "客户数";
            this.c3.Name = "c3";
            this.c3.Width = 60;
            this.checkBoxByAmount.AutoSize = true;
            this.checkBoxByAmount.Location = new Point(0xbb, 0x10a);
            this.checkBoxByAmount.Name = "checkBoxByAmount";
            this.checkBoxByAmount.Size = new Size(60, 0x10);
            this.checkBoxByAmount.TabIndex = 9;
            this.checkBoxByAmount.Text = "按数量";
            this.checkBoxByAmount.UseVisualStyleBackColor = true;
            this.checkBoxByAmount.CheckedChanged += new EventHandler(this.checkBoxByAmount_CheckedChanged);
            this.checkBoxOnlyOnline.AutoSize = true;
            this.checkBoxOnlyOnline.Location = new Point(0xe3, 0x4a);
            this.checkBoxOnlyOnline.Name = "checkBoxOnlyOnline";
            this.checkBoxOnlyOnline.Size = new Size(0x60, 0x10);
            this.checkBoxOnlyOnline.TabIndex = 5;
            this.checkBoxOnlyOnline.Text = "只列在线工号";
            this.checkBoxOnlyOnline.UseVisualStyleBackColor = true;
            this.comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Location = new Point(0x12b, 0x2c);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new Size(0x68, 20);
            this.comboBoxLevel.TabIndex = 3;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x17, 0x30);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "部门选择：";
            this.comboBoxGroupList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroupList.FormattingEnabled = true;
            this.comboBoxGroupList.Location = new Point(0x5c, 0x2c);
            this.comboBoxGroupList.Name = "comboBoxGroupList";
            this.comboBoxGroupList.Size = new Size(0x9b, 20);
            this.comboBoxGroupList.TabIndex = 2;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(260, 0x30);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x29, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "等级：";
            this.linkLabelCalcAmount.AutoSize = true;
            this.linkLabelCalcAmount.Location = new Point(0x146, 0x17);
            this.linkLabelCalcAmount.Name = "linkLabelCalcAmount";
            this.linkLabelCalcAmount.Size = new Size(0x4d, 12);
            this.linkLabelCalcAmount.TabIndex = 1;
            this.linkLabelCalcAmount.TabStop = true;
            this.linkLabelCalcAmount.Text = "平均计算数量";
            this.linkLabelCalcAmount.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelCalcAmount_LinkClicked);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0xef, 0xef, 0xf2);
            base.CancelButton = this.CityInfoButton_Cancel;
            base.ClientSize = new Size(0x1aa, 0x126);
            base.Controls.Add(this.linkLabelCalcAmount);
            base.Controls.Add(this.comboBoxGroupList);
            base.Controls.Add(this.CityInfoButton_Enter);
            base.Controls.Add(this.comboBoxPropertyId);
            base.Controls.Add(this.comboBoxLevel);
            base.Controls.Add(this.checkBoxOnlyOnline);
            base.Controls.Add(this.checkBoxByAmount);
            base.Controls.Add(this.dataGridViewField);
            base.Controls.Add(this.searchButton);
            base.Controls.Add(this.searchBox);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.CityInfoButton_Cancel);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.labelCustomerName);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AvgAllocShareCustomerForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Style = VisualStyle.Office2007;
            this.Text = "按比例分配共享池的客户";
            ((ISupportInitialize)(this.dataGridViewField)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

    }

}
