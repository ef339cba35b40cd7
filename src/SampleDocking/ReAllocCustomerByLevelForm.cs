/*
 * Reassigns a set of customers to staff in proportion to the allocation scale of each staff
 * member's level. The constructor keeps the positive customer ids, fills old_map from all given
 * ids, and builds a parent-to-children group map. It then calls read, which fills the role and
 * group combo boxes and runs search. search loads the matching staff with their level rates and
 * today's counts into value_list, then cale walks the customers in order, asks get_user_id for an
 * owner for each, and fills the per-user counts and lists shown in the grid. The OK button writes
 * those lists to the database, updates the daily tally, notifies each receiver, records the
 * history and closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Collections;
using Crownwood.DotNetMagic.Forms;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    /// <summary>
    /// 按员工等级分配客户
    /// </summary>
    public class ReAllocCustomerByLevelForm : DotNetMagicForm
    {
        private System.Windows.Forms.Label labelCustomerName;
        
        /// <summary>
        /// First positive customer id; read loads this customer's name for the header label.
        /// </summary>
        private int customer_id = 0;
        /// <summary>
        /// Positive customer ids in the order given. cale assigns them in this order, so position i
        /// here is the index passed to get_user_id.
        /// </summary>
        private List<int> customer_id_list = new List<int>();
        private CommonDataCache cache = CommonDataCache.getInstance();

        private bool _change = false;

        /// <summary>
        /// Customer id to the owning user id before this allocation, as filled by getCurrentUserId;
        /// only customers found here get a history note on confirm.
        /// </summary>
        private Hashtable old_map = new Hashtable();
        /// <summary>
        /// Customer id to the user id picked by cale; if an id repeats, the first pick is kept.
        /// </summary>
        private Hashtable new_map = new Hashtable();

        /// <summary>
        /// User id to how many customers cale has given that user in this run. get_user_id reads it
        /// while cale is still filling it, so each pick sees the picks before it.
        /// </summary>
        private Hashtable alloc_count_map = new Hashtable();
        /// <summary>
        /// User id to the customer ids cale gave that user. A key of 0 means get_user_id found no
        /// one, and confirm then refuses.
        /// </summary>
        private Hashtable alloc_list_map = new Hashtable();
        private List<int> _selected_user_list = new List<int>();
        /// <summary>
        /// Grid rows, one per listed staff member; cale writes each row's count into amount.
        /// </summary>
        private List<CustomerAllocAmountByLevel> value_list = new List<CustomerAllocAmountByLevel>();
        /// <summary>
        /// After cale, the sum of the non-zero rates in alloc_user_list; search first sums all
        /// rates for the label, then cale recomputes it.
        /// </summary>
        private int toatal_penc = 0;
        private CustomerDB custDB = new CustomerDB();

        /// <summary>
        /// Sum of today's earlier allocations to the listed staff. It is added to the customer
        /// count to size each quota.
        /// </summary>
        private int today_count = 0;
        /// <summary>
        /// User id to the number of customers already allocated to that user today.
        /// </summary>
        private Hashtable has_cus_map = new Hashtable();
        /// <summary>
        /// Root of the group tree: the current user's group, or 0 with privilege 522.
        /// </summary>
        private int big_group_id = 0;
        /// <summary>
        /// 封装部门列表
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Parent group id to its direct children, built by getGroupList and walked recursively by
        /// add_combobox_item and getChildGroupList.
        /// </summary>
        public Hashtable map = new Hashtable();

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.DataGridView dataGridViewField;

        private System.Windows.Forms.CheckBox checkBoxOnlyOnline;

        private System.Windows.Forms.ComboBox comboBoxRole;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxGroupList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1;
        private System.Windows.Forms.DataGridViewTextBoxColumn c2;
        private System.Windows.Forms.DataGridViewTextBoxColumn C3;
        private System.Windows.Forms.DataGridViewTextBoxColumn c4;
        private System.Windows.Forms.DataGridViewTextBoxColumn C5;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button CityInfoButton_Cancel;
        private System.Windows.Forms.Button CityInfoButton_Enter;
        private Label labelTotalRate;
        /// <summary>
        /// One staff member with a non-zero rate, in grid order. perence is the running total of
        /// rates up to and including this entry, so the entries split 0..toatal_penc into
        /// consecutive bands.
        /// </summary>
        private class AllocStatInfo
        {
            private int _user_id = 0;
            private int _perence = 0;
            private int _rate = 0;

            public int user_id
            {
                get { return _user_id; }
                set { _user_id = value; }
            }

            public int perence
            {
                get { return _perence; }
                set { _perence = value; }
            }

            public int rate
            {
                get { return _rate; }
                set { _rate = value; }
            }
        }
        /// <summary>
        /// Built by cale from value_list; get_user_id scans it for the band that a scaled customer
        /// index falls into.
        /// </summary>
        private List<AllocStatInfo> alloc_user_list = new List<AllocStatInfo>();
        /// <summary>
        /// Leaves the customer list, group map and combo boxes empty; only the id_list constructor
        /// loads data.
        /// </summary>
        public ReAllocCustomerByLevelForm()
        {
            InitializeComponent();
        } 
        
        /// <summary>
        /// Non-positive ids are dropped from customer_id_list, but the full id_list goes to
        /// getCurrentUserId. getGroupList must run before read, because read builds the group combo
        /// box from map.
        /// </summary>
        public ReAllocCustomerByLevelForm(List<int> id_list)
        {
            InitializeComponent();
            foreach(int id in id_list)
            {
                if (id > 0)
                {
                    customer_id_list.Add(id);
                }
            }

            custDB.getCurrentUserId(id_list, old_map);

            // Tests the filtered list, so if every id is 0 or less, customer_id
            // stays 0.
            if (customer_id_list.Count>0)
            {
                customer_id = customer_id_list[0];
            }
            getGroupList();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridViewField.Handle;
            read();
        }

        /// <summary>
        /// Clears map, then fills it four levels deep: the root's children, their children, and two
        /// more levels. The root always gets an entry, even an empty one. Other groups get one only
        /// when they have children, so a missing key marks a leaf. Hashtable.Add throws if a group
        /// id turns up twice in the tree. Groups more than four levels below the root are not in
        /// map, so they are left out of the combo box and of getChildGroupList.
        /// </summary>
        public void getGroupList()
        {
            big_group_id = RunContext.getInstance().group.group_id;

            // Privilege 522 starts the tree from group 0 instead of the user's own group.
            if (cache.hasPrivi(522))
            {
                big_group_id = 0;
            }

            map.Clear();

            List<UserGroupInfo> grouplist = new List<UserGroupInfo>();
            cache.getChildGroupList2(big_group_id, grouplist);

            map.Add(big_group_id,grouplist);

            //二级
            int size2 = grouplist.Count;
            for (int i = 0; i < size2; i++)
            {
                UserGroupInfo group_info = grouplist[i];

                List<UserGroupInfo> grouplist1 = new List<UserGroupInfo>();
                cache.getChildGroupList2(group_info.group_id, grouplist1);
                if (grouplist1.Count > 0)
                {
                    map.Add(group_info.group_id, grouplist1);
                    
                    //三级
                    int size1 = grouplist1.Count;
                    for (int j = 0; j < size1; j++)
                    {
                        UserGroupInfo group_info1 = grouplist1[j];
                        
                        List<UserGroupInfo> grouplist2 = new List<UserGroupInfo>();
                        cache.getChildGroupList2(group_info1.group_id, grouplist2);
                        if (grouplist2.Count > 0)
                        {
                            map.Add(group_info1.group_id, grouplist2);
                        }

                        //四级
                        for (int r = 0; r < grouplist2.Count; r++)
                        {
                            UserGroupInfo f = grouplist2[r];
                            List<UserGroupInfo> fc = new List<UserGroupInfo>();
                            cache.getChildGroupList2(f.group_id, fc);
                            if (fc.Count > 0)
                            {
                                map.Add(f.group_id, fc);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 向下插入，形成树状结构
        /// </summary>
        /// <param name="info"></param>
        /// <param name="level_id"></param>
        private void add_combobox_item(UserGroupInfo info,int level_id)
        {
            string append = "";
            int i;
            if (level_id != 0)
            {
                for (i = 0; i < level_id; i++)
                {
                    append += " ";
                }
                append += "∟";
            }

            UserGroupInfo ginfo = new UserGroupInfo();
            ginfo.group_id = info.group_id;
            ginfo.is_stat_score = info.is_stat_score;
            ginfo.only_first_deal = info.only_first_deal;
            ginfo.order_kind_id = info.order_kind_id;
            ginfo.order_kind_name = info.order_kind_name;
            ginfo.parent_id = info.parent_id;
            ginfo.group_name = append + info.group_name;
            group_list.Add(ginfo);

            //达到最后了
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }

            List<UserGroupInfo> grouplist2 = (List<UserGroupInfo>)map[info.group_id];

            foreach (UserGroupInfo user_group in grouplist2)
            {
                add_combobox_item(user_group, level_id + 1);
            }
        }

        /// <summary>
        /// 获取该部门所有下级部门列表
        /// </summary>
        /// <param name="group_id"></param>
        /// <param name="list"></param>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }

            List<UserGroupInfo> grouplist2 = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo user_group in grouplist2)
            {
                list.Add(user_group.group_id);
                getChildGroupList(user_group.group_id, list);
            }
        }

        /// <summary>
        /// 获取某部门所有下级员工列表(包括它自身部门的员工)
        /// </summary>
        /// <param name="group_id"></param>
        /// <param name="user_list"></param>
        private void getUserList(int group_id, List<UserInfoInfo> user_list)
        {
            if (group_id == 0)
            {
                group_id = big_group_id;
            }
            List<int> list = new List<int>();
            getChildGroupList(group_id, list);

            list.Add(group_id);
            cache.getUserListByGroup(list, user_list);
        }



        /// <summary>
        /// 重置搜索
        /// </summary>
        private void search()
        {
            value_list = new List<CustomerAllocAmountByLevel>(); // a new list: Mono keeps the old row position when the same list is bound again
            string name = searchBox.Text;

            if (name == null || name.Trim().Equals(""))
            {
                name = null;
            }

            //角色
            int role_id = 0;
            try
            {
                // A failed conversion leaves role_id at 0, the same id as the placeholder role
                // that read puts first.
                role_id = Convert.ToInt32(comboBoxRole.SelectedValue);
            }
            catch (Exception)
            {

            }

            //离线/在线
            int online = -1;
            if (checkBoxOnlyOnline.Checked)
            {
                online = 1;
            }

            UserInfoDB dao = new UserInfoDB();
            List<UserInfoInfo> list = new List<UserInfoInfo>();

            //所选部门
            int group_id = 0;
            try
            {
                // A failed conversion leaves group_id at 0, the id of the placeholder group under
                // privilege 522.
                group_id = Convert.ToInt32(comboBoxGroupList.SelectedValue);
            }
            catch (Exception)
            {

            }

            List<int> gidlist = new List<int>();
            // With group_id 0, gidlist stays empty when it is passed on. With privilege 522 or
            // 1948 the list is the group plus its descendants from map; otherwise the cache builds
            // it.
            if (group_id > 0)
            {
                if (cache.hasPrivi(522) || cache.hasPrivi(1948))
                {
                    gidlist.Add(group_id);
                    getChildGroupList(group_id, gidlist);
                }
                else
                {
                    cache.getChildGroupList(group_id, gidlist);
                }
            }

            dao.getAllValidRecordByLevel(gidlist, name, role_id, online, list);

            int serial_no = 1;
            _change = false;

            dataGridViewField.DataSource = null;
            dataGridViewField.AutoGenerateColumns = false;

            if (list.Count == 0)
            {
                return;
            }

            has_cus_map.Clear();
            toatal_penc = 0;

            List<int> user_id_list = new List<int>();
            foreach (UserInfoInfo info in list)
            {
                user_id_list.Add(info.user_id);
            }

            CustomerAllocAmountByLevel limit;

            AllocCustomerEverydayDB dao1 = new AllocCustomerEverydayDB();
            // Today's date as yyyy-MM-dd selects today's allocation counts for the listed users.
            dao1.getAlreadyAlloc(user_id_list, DateTime.Today.ToString("yyyy-MM-dd"), has_cus_map);

            today_count = 0;
            // today_count sums those counts, skipping entries whose key or value is null.
            foreach (DictionaryEntry entry in has_cus_map)
            {
                if (entry.Key != null && entry.Value != null)
                {
                    today_count += (int)entry.Value;
                }
            }

            foreach (UserInfoInfo o2 in list)
            {
                limit = new CustomerAllocAmountByLevel();
                // The label is the 1-based serial number, a dot, then user name, '/', real name;
                // the third user gives '3.' followed by the names.
                limit.user_name = serial_no + "." + o2.user_name + "/" + o2.real_name;

                limit.user_id = o2.user_id;

                UserLevelInfo user_level_info = new UserLevelInfo();
                cache.getUserLevelInfo(o2.level, user_level_info);
                // The rate is the level's alloc_scale, so staff of the same level get the same
                // share.
                limit.alloc_rate = user_level_info.alloc_scale;
                UserRoleInfo role_info1 = new UserRoleInfo();
                cache.getRoleInfo(o2.role_id, role_info1);
                

                limit.today_amount = 0;
                if (has_cus_map.ContainsKey(o2.user_id))
                {
                    limit.today_amount = (int)has_cus_map[o2.user_id];
                }

                value_list.Add(limit);

                // This total is only for the label; cale recomputes toatal_penc before any split
                // is made.
                toatal_penc += limit.alloc_rate;

                serial_no++;

            }

            labelTotalRate.Text = "总比例：" + toatal_penc;

            // Columns come from the designer's DataPropertyName settings, because
            // AutoGenerateColumns was turned off above.
            dataGridViewField.DataSource = value_list;
            dataGridViewField.Refresh();

            // cale must run after value_list is bound, because it writes amounts into these rows
            // and then refreshes the grid.
            cale();

            _change = true;

        }

        /// <summary>
        /// Fills the header label and both combo boxes, then selects the configured role and runs
        /// search; it depends on map from getGroupList. With several customers the label shows the
        /// first name, '等', the count and '个客户'.
        /// </summary>
        private void read()
        {
            CustomerDB dao = new CustomerDB();
            CustomerInfo info = new CustomerInfo();
            dao.get(customer_id, info);

            string name = info.customer_name;
            if (customer_id_list.Count == 1)
            {
                labelCustomerName.Text = name;
            }
            else
            {
                labelCustomerName.Text = name + "等" + customer_id_list.Count + "个客户";
            }

            //角色combobox
            List<UserRoleInfo> list1 = new List<UserRoleInfo>();
            UserRoleInfo info1 = new UserRoleInfo();
            info1.role_id = 0;
            info1.role_name = "-角色-";
            list1.Add(info1);
            // The placeholder role with id 0 comes first, and the cached roles follow.
            list1.AddRange(cache.role_list);

            comboBoxRole.DataSource = list1;
            comboBoxRole.DisplayMember = "role_name";
            comboBoxRole.ValueMember = "role_id";

            //部门combobox
            if (map != null && map.Count > 0)
            {
                if (map.ContainsKey(big_group_id))
                {
                    List<UserGroupInfo> grouplist = (List<UserGroupInfo>)map[big_group_id];

                    int sn = 1;

                    
                    
                    // Every top-level group starts at level 1, so it too gets an indent marker.
                    foreach (UserGroupInfo gi in grouplist)
                    {
                        add_combobox_item(gi, sn);   
                    }
                }
            }
            // With privilege 522 the head item is a placeholder with id 0, which search turns into
            // an empty group list; otherwise it is the user's own group object from RunContext.
            if (cache.hasPrivi(522))
            {
                UserGroupInfo zero_info = new UserGroupInfo();
                zero_info.group_id = 0;
                zero_info.group_name = "-部门-";
                group_list.Insert(0, zero_info);
            }
            else
            {
                group_list.Insert(0, RunContext.getInstance().group);
            }
            
            comboBoxGroupList.DataSource = group_list;
            comboBoxGroupList.DisplayMember = "group_name";
            comboBoxGroupList.ValueMember = "group_id";

            // The default role must be set before search, so that the first list uses it.
            comboBoxRole.SelectedValue = Config.WHICH_ROLE_ALLOC_CUSTOMER_BY_LEVEL;

            search();

            this.Refresh();
            

            
        }

        /// <summary>
        /// Stores an internal message telling alloc_user_id that the current user gave them count
        /// customers. It then pushes an SMS event over the shared client socket: a 20-byte header
        /// followed by a body of body_size bytes.
        /// </summary>
        private void send_sms(int alloc_user_id,int count)
        {
            SmsDB dao = new SmsDB();
            SmsInfo info = new SmsInfo();
            info.content = RunContext.getInstance().user.real_name + "分配了" + count + "个客户给你，请查看";
            info.from_user_id = RunContext.getInstance().user.user_id;
            info.to_user_id = alloc_user_id;
            info.pdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            info.is_read = 0;
            info.bill_sn = dao.getBillSN();
            dao.add(info);

            Socket c1 = RunContext.getInstance().client;
            EventHead head = new EventHead();
            head.command_id = CrmEvent.SMS_EVENT;
            head.version_id = 3;
            head.need_response = 0;
            // Worked size: with UTF-8 byte lengths 0, 0 and 10 for org_file_name, attach and
            // bill_sn, this is 12+0+4+0+4+10 = 30. body_size adds 4 for the leading count, giving
            // 34. The body below is that count, two user ids and the three strings. GetBytes
            // throws if any of these strings is null.
            int org_file_name_size = 12 + System.Text.Encoding.UTF8.GetBytes(info.org_file_name).Length +
                4 + System.Text.Encoding.UTF8.GetBytes(info.attach).Length +
                4 + System.Text.Encoding.UTF8.GetBytes(info.bill_sn).Length;
            head.body_size = (uint)(4 + org_file_name_size);

            MessageBlock mo = new MessageBlock(head.body_size);
            mo.add(org_file_name_size);
            mo.add(info.from_user_id);
            mo.add(info.to_user_id);
            mo.addUtf8(info.org_file_name);
            mo.addUtf8(info.attach);
            mo.addUtf8(info.bill_sn);

            // A send failure is swallowed after asking RunContext to reconnect. The message row
            // stored above is kept and the event is not resent.
            try
            {
                NetTools.send(c1, head.toBytes(), 20);
                NetTools.send(c1, mo.toBytes(), (int)head.body_size);
            }
            catch (Exception)
            {
                RunContext.getInstance().reconnect();
            }
        }


        /// <summary>
        /// Commits the split from the last cale without recomputing it. The order is: move
        /// customers and update daily tallies per user, notify each receiver, then write one
        /// history note for each customer that had an old owner.
        /// </summary>
        private void CityInfoButton_Enter_Click(object sender, EventArgs e)
        {
            CustomerDB db = new CustomerDB();

            if (value_list.Count == 0)
            {
                CrmMessageBox.Show("没有选择工号", "提醒窗口");
                return;
            }
            // Key 0 appears when get_user_id returned 0. cale gets that for every customer when no
            // listed staff member has a non-zero rate.
            if (alloc_list_map.ContainsKey(0))
            {
                CrmMessageBox.Show("所列工号的分配比例都为0，无法分配", "提醒窗口");
                return;
            }
            CustomerAllocHistoryDB dao = new CustomerAllocHistoryDB();

            AllocCustomerEverydayDB dao2 = new AllocCustomerEverydayDB();
            foreach (DictionaryEntry entry in alloc_list_map)
            {
                int key = (int)entry.Key;
                List<int> list = (List<int>)entry.Value;
                UserInfoInfo userinfo = new UserInfoInfo();
                cache.getUserInfo(key, userinfo);
                // Customers are moved together with the receiver's group id, taken from the cache.
                db.allocCustomer(list, key, userinfo.group_id);

                //修改每日分配明细汇总表
                if (dao2.existToday(key))
                {
                    dao2.incAmount(key, list.Count);
                }
                else
                {
                    dao2.add(key, list.Count);
                }
            }

            // Walked in alloc_user_list order, so notices go out in grid order; staff who got
            // nothing get no notice.
            foreach (AllocStatInfo info in alloc_user_list)
            {
                int key = info.user_id;
                if (alloc_count_map.ContainsKey(key))
                {
                    int count = (int)alloc_count_map[key];
                    send_sms(key, count);
                }
            }

            List<CustomerModifyHistoryInfo> list1 = new List<CustomerModifyHistoryInfo>();
            CustomerModifyHistoryDB mdb = new CustomerModifyHistoryDB();
            foreach (int i in customer_id_list)
            {
                // new_map holds every id in customer_id_list once cale has run, and confirm only
                // gets here after search bound rows and ran cale, so the lookup below finds a
                // value.
                if (old_map.ContainsKey(i))
                {
                    int old_user_id = (int)old_map[i];
                    int new_user_id = (int)new_map[i];

                    CustomerModifyHistoryInfo info = new CustomerModifyHistoryInfo();
                    info.customer_id = i;
                    info.notes = "从 " + cache.getUserRealName(old_user_id) + " 转给 " + cache.getUserRealName(new_user_id);
                    info.user_id = RunContext.getInstance().user.user_id;

                    list1.Add(info);
                }
            }

            mdb.add(list1);
            com.solvetec.crm.util.LogUtils.updateLog(0, "按员工等级分配客户", 0);

            CrmMessageBox.Show("客户已分配完成，详情请查看内部短信发件箱", "提醒窗口");
            this.Close();
        }

        private void CityInfoButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void searchButton_Click(object sender, EventArgs e)
        {
            search();
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                search();
            }
        }

        /// <summary>
        /// Returns the user id for the customer at position index, or 0 when index is out of range
        /// or no one has a non-zero rate. index is scaled to a point in 0..toatal_penc, and the
        /// staff member whose band holds that point is the first choice. Each quota is
        /// round(total_2 * rate / toatal_penc) and counts today's earlier allocations. It divides
        /// by customer_id_list.Count, so it must not run with an empty list; cale calls it once per
        /// customer.
        /// </summary>
        private int get_user_id(int index)
        {
            int total_2 = customer_id_list.Count + today_count;
            // The check allows index up to total_2, but cale only passes 0..Count-1.
            if (index< 0 ||index > total_2)
            {
                return 0;
            }

            int user_id = 0;

            // Integer division. Example: 3 customers and rates A=2, B=1 (perence 2 and 3); index
            // 0, 1, 2 give sequence 0, 1, 2, which fall in the bands of A, A, B.
            int sequence = index * toatal_penc / (customer_id_list.Count);

            for (int i = 0; i < alloc_user_list.Count; i++)
            {
                AllocStatInfo info = alloc_user_list[i];
                if (sequence < info.perence)
                {
                    //计算该员工本次将可以分配的数量
                    double total_count = Math.Round((double)total_2 * (double)info.rate / (double)(1) / (double)toatal_penc);

                    bool flag = false;
                    int next_rate  = info.rate;

                    if(alloc_count_map.ContainsKey(info.user_id))
                    {
                        // Counts this pick as well as today's earlier ones; going over the quota
                        // moves the pick elsewhere.
                        int already_allocat_count = (int)alloc_count_map[info.user_id] + 1;
                        if (has_cus_map.ContainsKey(info.user_id))
                        {
                            already_allocat_count += (int)has_cus_map[info.user_id];
                        }
                        if (already_allocat_count > total_count)
                        {
                            //该工号已没有指标分配，找下一个
                            if (i < alloc_user_list.Count - 1)
                            {
                                // next_rate follows whoever replaces the over-quota staff member,
                                // and the check of earlier staff below compares against it.
                                user_id = alloc_user_list[i + 1].user_id;
                                next_rate = alloc_user_list[i + 1].rate;
                            }else{
                                //所有工号分配指标类型都为0，找比率不为零且没有分配客户的
                                
                                for(int j = 0; j < i; j ++)
                                {
                                    if (!alloc_count_map.ContainsKey(alloc_user_list[j].user_id))
                                    {
                                        user_id = alloc_user_list[j].user_id;
                                        next_rate = alloc_user_list[j].rate;
                                        break;
                                    }
                                }

                                if (user_id == 0)
                                {
                                    user_id = alloc_user_list[0].user_id;
                                    next_rate = alloc_user_list[0].rate;
                                }
                            }

                            flag = true;
                        }
                    }

                    if (!flag)
                    {
                        user_id = info.user_id;
                    }

                    int cur_alloc_count = 0;
                    if (alloc_count_map.ContainsKey(user_id))
                    {
                        cur_alloc_count = (int)alloc_count_map[user_id];
                    }

                    cur_alloc_count ++;

                    //检查有没有分配数量比下一个工号还少的工号，如果没有分多，则说明分完了，如果有多的，则分少的
                    for (int i1 = 0; i1 < i; i1 ++)
                    {
                        int v1 = 0;
                        if (alloc_count_map.ContainsKey(alloc_user_list[i1].user_id ))
                        {
                            v1 = (int)alloc_count_map[alloc_user_list[i1].user_id];
                        }

                        if (v1 <= cur_alloc_count)
                        {
                            //如果这工号分配指标为0不用处理,如果分配指标不为0并且小于当前工号，就要看其分配数是否已经分完，没有分完的话，就由此工号分配
                            if (alloc_user_list[i1].rate > next_rate)
                            {
                                //确定其最大可分客户数
                                double max_c_count = Math.Round((double)total_2 * (double)(alloc_user_list[i1].rate) / (double)(1) / (double)toatal_penc);
                                if (v1 + 1 <= max_c_count || v1 == 0)
                                {
                                    user_id = alloc_user_list[i1].user_id;
                                    break;
                                }

                            }

                        }
                    }
                    // Only the first band that holds the sequence is used.
                    break;
                }
            }


            return user_id;
        }

        /// <summary>
        /// Rebuilds alloc_user_list from the grid rows, assigns every customer in order, and writes
        /// each user's count into the amount column. All maps are cleared first, because
        /// get_user_id reads alloc_count_map as it grows. Always returns 0.
        /// </summary>
        private int cale()
        {

            alloc_user_list.Clear();

            alloc_list_map.Clear();
            new_map.Clear();

            alloc_count_map.Clear();

            toatal_penc = 0;

            List<int > remove_list = new List<int>();

            foreach (CustomerAllocAmountByLevel limit in value_list)
            {
                if (limit.user_name != null )
                {
                    remove_list.Add(limit.user_id);

                    int rate = 0;
                    try
                    {
                        // A rate that fails to convert counts as 0, and a zero-rate staff member
                        // gets no band. Example: rates 2, 0, 3 give two entries, with perence 2
                        // and 5.
                        rate = Convert.ToInt32(limit.alloc_rate);

                    }
                    catch (Exception)
                    {
                        
                    }
                    if (rate != 0)
                    {
                        toatal_penc += rate;

                        AllocStatInfo info = new AllocStatInfo();
                        info.user_id = limit.user_id;
                        info.perence = toatal_penc;
                        info.rate = rate;

                        alloc_user_list.Add(info);
                    }
                }
            }

            //按比例计算要分配的员工ID
            int index = 0;
            foreach (int id in customer_id_list)
            {
                // Order matters: each call sees the counts from the customers before this one.
                int already = get_user_id(index);


                if (alloc_count_map.ContainsKey(already))
                {
                    // Removing and re-adding under the same key only updates the count, and the
                    // same list object is kept.
                    int j = (int)alloc_count_map[already];
                    j++;
                    alloc_count_map.Remove(already);
                    alloc_count_map.Add(already, j);

                    List<int> l = (List<int>)alloc_list_map[already];
                    l.Add(id);

                    alloc_list_map.Remove(already);
                    alloc_list_map.Add(already, l);
                }else{
                    List<int> ls = new List<int>();
                    ls.Add(id);
                    alloc_list_map.Add(already, ls);

                    alloc_count_map.Add(already, 1);
                }

                // If an id appears twice, the first pick stays in new_map, though both copies land
                // in alloc_list_map.
                if (!new_map.ContainsKey(id))
                {
                    new_map.Add(id, already);
                }

                index ++;
            }

            int i2;
            // Staff with no customers in this run get an amount of 0.
            for (i2 = 0; i2 < value_list.Count; i2 ++)
            {
                if (value_list[i2] != null)
                {
                    int value = 0;
                    try
                    {
                        if(alloc_count_map.ContainsKey(value_list[i2].user_id))
                        {
                            value = (int)alloc_count_map[value_list[i2].user_id];
                        }
                    }
                    catch (Exception)
                    {
                    	
                    }
                    value_list[i2].amount = value;
                }
            }

            // Refresh shows the new amounts; the bound list itself is not replaced.
            dataGridViewField.Refresh();

            return 0;

        }

        /// <summary>
        /// Recomputes the split from the current rows without reloading staff.
        /// </summary>
        private void linkLabelCalcAmount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cale();
        }

        /// <summary>
        /// Releases the designer's components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns bind by DataPropertyName to user_name, alloc_rate, yesterday_amount,
        /// today_amount and amount. All columns are read-only, and the yesterday column is hidden.
        /// Cancel is also the form's CancelButton, so Escape closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReAllocCustomerByLevelForm));
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridViewField = new System.Windows.Forms.DataGridView();
            this.c1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxOnlyOnline = new System.Windows.Forms.CheckBox();
            this.comboBoxRole = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxGroupList = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CityInfoButton_Cancel = new System.Windows.Forms.Button();
            this.CityInfoButton_Enter = new System.Windows.Forms.Button();
            this.searchButton = new System.Windows.Forms.Button();
            this.labelTotalRate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewField)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new System.Drawing.Point(92, 23);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new System.Drawing.Size(65, 12);
            this.labelCustomerName.TabIndex = 0;
            this.labelCustomerName.Text = "客户名称：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户名称：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(92, 71);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(124, 21);
            this.searchBox.TabIndex = 3;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "工号姓名：";
            // 
            // dataGridViewField
            // 
            this.dataGridViewField.AllowUserToAddRows = false;
            this.dataGridViewField.AllowUserToDeleteRows = false;
            this.dataGridViewField.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridViewField.ColumnHeadersHeight = 27;
            this.dataGridViewField.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c1,
            this.c2,
            this.C3,
            this.c4,
            this.C5});
            this.dataGridViewField.Location = new System.Drawing.Point(25, 100);
            this.dataGridViewField.MultiSelect = false;
            this.dataGridViewField.Name = "dataGridViewField";
            this.dataGridViewField.RowHeadersWidth = 25;
            this.dataGridViewField.RowTemplate.Height = 23;
            this.dataGridViewField.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewField.Size = new System.Drawing.Size(378, 156);
            this.dataGridViewField.TabIndex = 6;
            // 
            // c1
            // 
            this.c1.DataPropertyName = "user_name";
            this.c1.HeaderText = "工号/姓名";
            this.c1.MaxInputLength = 5;
            this.c1.MinimumWidth = 90;
            this.c1.Name = "c1";
            this.c1.ReadOnly = true;
            this.c1.ToolTipText = "工号/姓名";
            this.c1.Width = 110;
            // 
            // c2
            // 
            this.c2.DataPropertyName = "alloc_rate";
            this.c2.HeaderText = "比例";
            this.c2.MaxInputLength = 5;
            this.c2.MinimumWidth = 30;
            this.c2.Name = "c2";
            this.c2.ReadOnly = true;
            this.c2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.c2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.c2.ToolTipText = "按等级的比例";
            this.c2.Width = 35;
            // 
            // C3
            // 
            this.C3.DataPropertyName = "yesterday_amount";
            this.C3.HeaderText = "昨日多出";
            this.C3.MaxInputLength = 5;
            this.C3.MinimumWidth = 50;
            this.C3.Name = "C3";
            this.C3.ReadOnly = true;
            this.C3.ToolTipText = "昨日多出的数量";
            this.C3.Visible = false;
            this.C3.Width = 95;
            // 
            // c4
            // 
            this.c4.DataPropertyName = "today_amount";
            this.c4.HeaderText = "今天已分配";
            this.c4.MaxInputLength = 5;
            this.c4.MinimumWidth = 30;
            this.c4.Name = "c4";
            this.c4.ReadOnly = true;
            this.c4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.c4.ToolTipText = "该工号已分配的客户数量";
            this.c4.Width = 80;
            // 
            // C5
            // 
            this.C5.DataPropertyName = "amount";
            this.C5.HeaderText = "本次将分配";
            this.C5.MaxInputLength = 5;
            this.C5.MinimumWidth = 30;
            this.C5.Name = "C5";
            this.C5.ReadOnly = true;
            this.C5.ToolTipText = "本次要分配数量";
            this.C5.Width = 80;
            // 
            // checkBoxOnlyOnline
            // 
            this.checkBoxOnlyOnline.AutoSize = true;
            this.checkBoxOnlyOnline.Checked = true;
            this.checkBoxOnlyOnline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOnlyOnline.Location = new System.Drawing.Point(227, 74);
            this.checkBoxOnlyOnline.Name = "checkBoxOnlyOnline";
            this.checkBoxOnlyOnline.Size = new System.Drawing.Size(96, 16);
            this.checkBoxOnlyOnline.TabIndex = 4;
            this.checkBoxOnlyOnline.Text = "只列在线工号";
            this.checkBoxOnlyOnline.UseVisualStyleBackColor = true;
            // 
            // comboBoxRole
            // 
            this.comboBoxRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRole.FormattingEnabled = true;
            this.comboBoxRole.Location = new System.Drawing.Point(299, 44);
            this.comboBoxRole.Name = "comboBoxRole";
            this.comboBoxRole.Size = new System.Drawing.Size(104, 20);
            this.comboBoxRole.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "部门选择：";
            // 
            // comboBoxGroupList
            // 
            this.comboBoxGroupList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupList.FormattingEnabled = true;
            this.comboBoxGroupList.Location = new System.Drawing.Point(92, 44);
            this.comboBoxGroupList.Name = "comboBoxGroupList";
            this.comboBoxGroupList.Size = new System.Drawing.Size(155, 20);
            this.comboBoxGroupList.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(260, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "角色：";
            // 
            // CityInfoButton_Cancel
            // 
            this.CityInfoButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.CityInfoButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CityInfoButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CityInfoButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.CityInfoButton_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CityInfoButton_Cancel.Location = new System.Drawing.Point(328, 263);
            this.CityInfoButton_Cancel.Name = "CityInfoButton_Cancel";
            this.CityInfoButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.CityInfoButton_Cancel.TabIndex = 8;
            this.CityInfoButton_Cancel.Text = "取消";
            this.CityInfoButton_Cancel.UseVisualStyleBackColor = false;
            this.CityInfoButton_Cancel.Click += new System.EventHandler(this.CityInfoButton_Cancel_Click);
            // 
            // CityInfoButton_Enter
            // 
            this.CityInfoButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.CityInfoButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CityInfoButton_Enter.ForeColor = System.Drawing.Color.White;
            this.CityInfoButton_Enter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CityInfoButton_Enter.Location = new System.Drawing.Point(249, 263);
            this.CityInfoButton_Enter.Name = "CityInfoButton_Enter";
            this.CityInfoButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.CityInfoButton_Enter.TabIndex = 7;
            this.CityInfoButton_Enter.Text = "确定";
            this.CityInfoButton_Enter.UseVisualStyleBackColor = false;
            this.CityInfoButton_Enter.Click += new System.EventHandler(this.CityInfoButton_Enter_Click);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(328, 70);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 5;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // labelTotalRate
            // 
            this.labelTotalRate.AutoSize = true;
            this.labelTotalRate.Location = new System.Drawing.Point(25, 268);
            this.labelTotalRate.Name = "labelTotalRate";
            this.labelTotalRate.Size = new System.Drawing.Size(53, 12);
            this.labelTotalRate.TabIndex = 0;
            this.labelTotalRate.Text = "总比例：";
            // 
            // ReAllocCustomerByLevelForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.CityInfoButton_Cancel;
            this.ClientSize = new System.Drawing.Size(426, 289);
            this.Controls.Add(this.labelTotalRate);
            this.Controls.Add(this.comboBoxGroupList);
            this.Controls.Add(this.CityInfoButton_Enter);
            this.Controls.Add(this.comboBoxRole);
            this.Controls.Add(this.checkBoxOnlyOnline);
            this.Controls.Add(this.dataGridViewField);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CityInfoButton_Cancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelCustomerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReAllocCustomerByLevelForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = (VisualStyle)4;
            this.Text = "按员工等级分配客户";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewField)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
