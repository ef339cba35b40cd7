/*
 * Lets the user reassign one or more customers to another user from a dialog. The constructor
 * keeps the positive customer ids and records each customer's current owner. It builds a
 * parent-to-children group map and fills the group and user pickers, choosing which ones according
 * to the current user's privileges. It then shows the first customer's name. On confirm,
 * CityInfoButton_Enter_Click checks the target user's customer quotas, writes the allocation in
 * batches or per property, and records history. It then sends a message to the target user over
 * the shared client socket and closes the dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;  
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.util ;
using com.solvetec.crm.bean ;
using com.solvetec.crm.net;

namespace SampleDocking
{
	public class ReAllocCustomerForm : DotNetMagicForm
	{
        /// <summary>
        /// Only ids greater than zero from the constructor argument end up here; every allocation,
        /// history record and count in the dialog uses this list.
        /// </summary>
        private List<int> customer_id_list = new List<int>();

        /// <summary>
        /// Shared cache for privileges, users, groups and customer properties, used by most methods
        /// below.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
		/// <summary>
		/// Set to the first id of customer_id_list; read() loads only this customer, for the name
		/// label and the default user.
		/// </summary>
		private int customer_id = 0 ;

        /// <summary>
        /// Maps customer id to its owner before reassignment, filled by
        /// CustomerDB.getCurrentUserId; used as from_user_id in allocation history and for the
        /// modification notes.
        /// </summary>
        private Hashtable old_map = new Hashtable();

        /// <summary>
        /// Data source of comboBoxGroup: an indented depth-first copy of the group tree, with one
        /// head entry inserted at index 0 afterwards.
        /// </summary>
        List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Maps a parent group id to the list of its child groups, built by getGroupList; the top
        /// level is keyed 0 under privilege 522, and the user's own group 0 is keyed -1 under
        /// privilege 1948.
        /// </summary>
        Hashtable map = new Hashtable();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCustomerName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxUser;
        private System.Windows.Forms.Button CityInfoButton_Cancel;
        private System.Windows.Forms.Button CityInfoButton_Enter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxPropertyId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabelSearch;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.LinkLabel linkLabelAvgAlloc;
        private System.Windows.Forms.CheckBox checkBoxFast;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxOnlyOnline;

		/// <summary>
		/// Parameterless constructor only lays out the controls; no customers, groups or users are
		/// loaded.
		/// </summary>
		public ReAllocCustomerForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Order matters: getGroupList fills map before setSearchBox reads it, and customer_id is
        /// chosen before read() loads that customer.
        /// </summary>
        public ReAllocCustomerForm(List<int> id_list)
        {
            InitializeComponent();

            CustomerDB cdb = new CustomerDB();
            foreach (int cid in id_list)
            {
                if (cid > 0)
                {
                    this.customer_id_list.Add(cid);
                }
            }

            // Receives the unfiltered id_list, so old_map can also hold entries for ids that were
            // dropped above; later lookups only ask for ids in customer_id_list.
            cdb.getCurrentUserId(id_list, old_map);

            getGroupList() ;
            // Binding comboBoxGroup here can raise comboBoxGroup_SelectedIndexChanged and fill
            // comboBoxUser; read() runs afterwards, so its user list is the one that remains.
            setSearchBox();

            

            if (customer_id_list.Count > 0)
            {
                customer_id = customer_id_list[0];
            }
            
            read() ;

            // When the configuration forces fast allocation, the box is ticked and locked so the
            // user cannot switch to the checked per-property path.
            if (Config.IS_SELECT_FAST_WHEN_ALLOC_CUSTOMER)
            {
                this.checkBoxFast.Checked = true;
                this.checkBoxFast.Enabled = false;
            }
            else
            {
                this.checkBoxFast.Checked = false;
            }
        }

        /// <summary>
        /// Fills comboBoxGroup from map. With privilege 522 it walks from key 0 under a "-部门-" head
        /// entry with id 0; with 1948 it walks from the user's own group, with that group as the
        /// head entry. When map is empty, the list holds only the user's own group.
        /// </summary>
        private void setSearchBox()
        {
            UserGroupInfo ugi = new UserGroupInfo();
            ugi.group_id = 0;
            ugi.group_name = "-部门-";

            if (this.map != null && this.map.Count > 0)
            {
                List<UserGroupInfo> sub_list = null;
                //子部门
                if (cache.hasPrivi(522))
                {
                    sub_list = (List<UserGroupInfo>)map[0];
                }
                else if (cache.hasPrivi(1948))
                {
                    // getGroupList keys group 0 as -1
                    int group_id = RunContext.getInstance().group.group_id;
                    sub_list = (List<UserGroupInfo>)map[group_id == 0 ? -1 : group_id];
                }
                // Starting depth for add_combobox_item; top-level children get no indent prefix.
                int id = 0;
                foreach (UserGroupInfo ugi_child in sub_list)
                {
                    add_combobox_item(ugi_child, id);
                }
                // Insert runs after the recursive fill, so the head entry sits above the whole
                // tree at index 0.
                if (cache.hasPrivi(522))
                {
                    this.group_list.Insert(0, ugi);
                }
                else
                {
                    this.group_list.Insert(0, RunContext.getInstance().group);
                }
            }
            else
            {
                this.group_list.Insert(0, RunContext.getInstance().group);
            }

            this.comboBoxGroup.DataSource = group_list;
            this.comboBoxGroup.DisplayMember = "group_name";
            this.comboBoxGroup.ValueMember = "group_id";

            if (Config.NEW_ALLOC_CUSTOMER_PROPERTY_ID > 0)
            {
                this.comboBoxPropertyId.SelectedValue = Config.NEW_ALLOC_CUSTOMER_PROPERTY_ID;
            }
        }

        /// <summary>
        /// Builds the user picker according to privilege. 522 lists every valid user, and 1948
        /// lists users of the own group and its descendants. 529 lists only the ids in
        /// Config.ALLOC_USER_LIST, and any other user sees their own group's users. It then loads
        /// the first customer for the name label and binds the property picker with a "no change"
        /// entry.
        /// </summary>
        private void read()
        {
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo user1 = new UserInfoInfo();
            // Placeholder id -1 is rejected by the confirm handler, which requires an id above
            // zero.
            user1.user_id = -1;
            user1.real_name = "-用户-";
            user_list.Add(user1);

            UserInfoDB udb = new UserInfoDB();
            CommonDataCache cache = CommonDataCache.getInstance();

            if (cache.hasPrivi(522))
            {
                user_list.AddRange(cache.all_valid_user_list);
            }
            else if (cache.hasPrivi(1948))
            {
                getUserList(RunContext.getInstance().group.group_id, user_list);
            }
            else if (cache.hasPrivi(529))
            {
                this.comboBoxGroup.Enabled = false;
                this.linkLabelSearch.Visible = false;
                string alloc_user_list = Config.ALLOC_USER_LIST;
                if (alloc_user_list != null)
                {
                    // Entries that fail to parse are left as 0 and skipped; e.g. "12,abc,7" yields
                    // users 12 and 7 only, and each is kept only if udb.get fills a non-zero
                    // user_id.
                    string[] user_list_str = alloc_user_list.Split(',');
                    if (user_list_str.Length > 0)
                    {
                        for (int i = 0; i < user_list_str.Length; i++)
                        {
                            int first_user_id = 0;
                            try
                            {
                                first_user_id = Convert.ToInt32(user_list_str[i]);
                            }
                            catch (Exception)
                            { }
                            if (first_user_id > 0)
                            {
                                UserInfoInfo needed_user = new UserInfoInfo();
                                udb.get(first_user_id, needed_user);
                                if (needed_user.user_id != 0)
                                {
                                    user_list.Add(needed_user);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.linkLabelSearch.Visible = false;
                this.comboBoxGroup.Enabled = false;
                user_list.AddRange(cache.getUserListByGroup2(RunContext.getInstance().group.group_id));
            }

            this.comboBoxUser.DataSource = user_list;
            this.comboBoxUser.DisplayMember = "real_name";
            this.comboBoxUser.ValueMember = "user_id";

            CustomerDB customerDB = new CustomerDB();
           
            CustomerInfo customer = new CustomerInfo();
            customerDB.get(customer_id, customer);

            string customer_name = "";
            
            customer_name = customer.customer_name;
            // With one customer the picker preselects its current owner; with several, only the
            // first customer's name is shown, e.g. "张三等3个客户" for three ids.
            if (this.customer_id_list.Count == 1)
            {
                if (customer.current_user_id > 0)
                {
                    this.comboBoxUser.SelectedValue = customer.current_user_id;
                }
                this.labelCustomerName.Text = customer_name;
            }
            else
            {
                this.labelCustomerName.Text = customer_name + "等" + this.customer_id_list.Count + "个客户";
            }


            List<CustomerPropertyInfo> list = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo info = new CustomerPropertyInfo();
            // Property id 0 means keep each customer's existing property; the confirm handler
            // branches on this value.
            info.property_id = 0;
            info.property_name = "-不改变分类-";
            list.Add(info);
            list.AddRange(cache.customer_property_list);

            this.comboBoxPropertyId.DataSource = list;
            this.comboBoxPropertyId.DisplayMember = "property_name";
            this.comboBoxPropertyId.ValueMember = "property_id";
            this.comboBoxPropertyId.SelectedValue = 0;

            this.Refresh();
        }

		/// <summary>
		/// Validates the target user, enforces the total-customer limit of the target's role,
		/// allocates the customers and records history. It then notifies the target and closes the
		/// form. Every early return leaves the database unchanged.
		/// </summary>
		private void CityInfoButton_Enter_Click(object sender, EventArgs e)
		{
            int to_user_id = 0;
            try
            {
                to_user_id = Convert.ToInt32(this.comboBoxUser.SelectedValue);
            }
            catch (Exception)
            {
            }

            // Covers both placeholders (-1 from read(), 0 from comboBoxGroup_SelectedIndexChanged)
            // and any value that failed to convert.
            if (to_user_id <= 0)
            {
                CrmMessageBox.Show("请选择要分配给哪个用户！", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            UserInfoInfo to_user = new UserInfoInfo();
            cache.getUserInfo(to_user_id, to_user);
            CustomerDB cdb = new CustomerDB();

            UserRoleInfo role = new UserRoleInfo();
            cache.getRoleInfo(to_user.role_id, role);

            int cnt = 0;
            // A limit of 0 or less disables the check. Example: limit 200, the target already
            // holds 190, allocating 15 gives 205 > 200, so a message is shown and nothing is
            // written.
            if (role.total_customer_limit > 0)
            {
                cnt = cdb.getCount(to_user.user_id);
                if (this.customer_id_list.Count + cnt > role.total_customer_limit)
                {
                    CrmMessageBox.Show(to_user.real_name + "的客户总数将超过" + role.total_customer_limit + "个,不能再分配新客户给他", "提醒窗口");
                    return;
                }
            }

            int log_id = 0;
            int property_id = 0;
            try
            {
                property_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
            }
            catch (Exception)
            {}

            CustomerAllocHistoryDB hdb = new CustomerAllocHistoryDB();
            CustomerShareDB csdb = new CustomerShareDB();

            // is_admin is true when type_id is 100, when the user holds privilege 1968 directly,
            // or when both the user's group and role hold it; it only bypasses the per-property
            // amount limits below.
            bool is_admin = false;
            if (to_user.type_id == 100)
            {
                is_admin = true;
            }
            else
            {
                UserPrivilegeDB udb = new UserPrivilegeDB();
                is_admin = udb.hasPrive(1968, to_user_id);

                if (!is_admin)
                {
                    GroupPrivilegeDB gdb = new GroupPrivilegeDB();
                    RolePrivilegeDB rdb = new RolePrivilegeDB();
                    if (gdb.hasPrive(1968, to_user.group_id) && rdb.hasPrive(1968, to_user.role_id))
                    {
                        is_admin = true;
                    }
                }
            }

            Hashtable customer_group_map = new Hashtable();

                // Fast mode skips property quotas, share deletion and allocation history, and
                // calls allocCustomer in chunks. Since the flush fires when i % 3000 == 0, the
                // first call carries only id 0, the next carries ids 1 to 3000, and the remainder
                // goes in the final call after the loop.
                if (this.checkBoxFast.Checked)
                {
                    if (property_id > 0)
                    {
                        List<int> l = new List<int>();
                        for (int i = 0; i < this.customer_id_list.Count; i++)
                        {
                            int temp_id = this.customer_id_list[i];
                            l.Add(temp_id);
                            if (i % 3000 == 0)
                            {
                                cdb.allocCustomer(l, to_user_id, to_user.group_id, property_id);
                                l.Clear();
                            }
                        }
                        if (l.Count > 0)
                        {
                            cdb.allocCustomer(l, to_user_id, to_user.group_id, property_id);
                        }
                    }
                    else
                    {
                        List<int> l = new List<int>();
                        for (int i = 0; i < this.customer_id_list.Count; i++)
                        {
                            int temp_id = this.customer_id_list[i];
                            l.Add(temp_id);
                            if (i % 3000 == 0)
                            {
                                cdb.allocCustomer(l, to_user_id, to_user.group_id);
                                l.Clear();
                            }
                        }
                        if (l.Count > 0)
                        {
                            cdb.allocCustomer(l, to_user_id, to_user.group_id);
                        }
                    }
                }
                else
                {
                    // Fills customer_group_map with customer id to property id; ids missing from
                    // it are treated as having property 0.
                    cdb.getSimpleCustomer(this.customer_id_list, customer_group_map);

                        // With "no change" selected, customers without a property receive
                        // Config.NEW_ALLOC_CUSTOMER_PROPERTY_ID, and the rest keep theirs through
                        // the overload without a property argument.
                        if (property_id == 0)
                        {
                            List<int> property_0_list = new List<int>();
                            List<int> property_not_0_list = new List<int>();

                            if (!Config.USE_CUSTOMER_PROPERTY_AMOUNT_LIMIT || is_admin)
                            {
                                foreach (int cid in this.customer_id_list)
                                {
                                    CustomerInfo customer = new CustomerInfo();
                                    if (customer_group_map.ContainsKey(cid))
                                    {
                                        customer.property_id = (int)customer_group_map[cid];
                                    }
                                    if (customer.property_id > 0)
                                    {
                                        property_not_0_list.Add(cid);
                                    }
                                    else
                                    {
                                        property_0_list.Add(cid);
                                    }
                                }

                                cdb.allocCustomer(property_0_list, to_user_id, to_user.group_id, Config.NEW_ALLOC_CUSTOMER_PROPERTY_ID);
                                cdb.allocCustomer(property_not_0_list, to_user_id, to_user.group_id);
                            }
                            else
                            {
                                // Starts from the target's current count per property, then adds
                                // each customer to the running tally. Example: limit 10 and the
                                // target holds 9. The first customer of that property raises the
                                // tally to 10, the second finds 10 >= 10 and returns before any
                                // allocation, so the whole batch is refused. A property not yet in
                                // the tally starts at 1 without a check.
                                Hashtable property_number_list = new Hashtable();
                                cdb.getCountByPropertyGroup(to_user_id, property_number_list);

                                foreach (int cid in this.customer_id_list)
                                {
                                    CustomerInfo customer = new CustomerInfo();
                                    if (customer_group_map.ContainsKey(cid))
                                    {
                                        customer.property_id = (int)customer_group_map[cid];
                                    }
                                    if (customer.property_id > 0)
                                    {
                                        CustomerPropertyInfo cp = new CustomerPropertyInfo();
                                        cache.getCustomerProperty(customer.property_id, cp);
                                        if (property_number_list.ContainsKey(customer.property_id))
                                        {
                                            int property_number = (int)property_number_list[customer.property_id];
                                            if (property_number >= cp.customer_limit && cp.customer_limit > 0)
                                            {
                                                CrmMessageBox.Show("该工号的" + cp.property_name + "分类的客户已超出数量", "提醒窗口");
                                                return;
                                            }
                                            // Hashtable.Add throws on an existing key, so the old
                                            // entry is removed before the incremented count is
                                            // stored.
                                            property_number_list.Remove(customer.property_id);
                                            property_number += 1;
                                            property_number_list.Add(customer.property_id, property_number);
                                        }
                                        else
                                        {
                                            property_number_list.Add(customer.property_id, 1);
                                        }

                                        property_not_0_list.Add(cid);
                                    }
                                    else
                                    {
                                        property_0_list.Add(cid);
                                    }
                                }

                                cdb.allocCustomer(property_0_list, to_user_id, to_user.group_id, Config.NEW_ALLOC_CUSTOMER_PROPERTY_ID);
                                cdb.allocCustomer(property_not_0_list, to_user_id, to_user.group_id);
                            }

                        }
                        else
                        {
                            CustomerPropertyInfo property = new CustomerPropertyInfo();
                            cache.getCustomerProperty(property_id, property);

                            // The whole list goes through unchecked for admins, when limits are
                            // switched off, or when the chosen property has limit 0.
                            if (is_admin ||!Config.USE_CUSTOMER_PROPERTY_AMOUNT_LIMIT || property.customer_limit == 0)
                            {
                                cdb.allocCustomer(this.customer_id_list, to_user_id, to_user.group_id, property_id);
                            }
                            else
                            {
                                List<int> l = new List<int>();

                                Hashtable property_number_list = new Hashtable();
                                cdb.getCountByPropertyGroup(to_user_id, property_number_list);

                                // When the target has no customers of this property yet, no count
                                // exists and the whole list is allocated at once.
                                if (property_number_list.ContainsKey(property_id))
                                {
                                    int property_number = (int)property_number_list[property_id];

                                    // A negative limit means unlimited; l stays empty in this
                                    // branch, so the allocCustomer call below is made with no ids.
                                    if (property.customer_limit < 0)
                                    {
                                        cdb.allocCustomer(this.customer_id_list, to_user_id, to_user.group_id, property_id);
                                    }
                                    else
                                    {
                                        // Only the first remain ids are taken, e.g. limit 50 with
                                        // 45 already held gives remain 5, so the first five ids in
                                        // customer_id_list are allocated.
                                        int remain = property.customer_limit - property_number;
                                        if (remain <= 0)
                                        {
                                            CrmMessageBox.Show("该工号" + property.property_name + "的客户数量已达上限，不能再分配了", "提醒窗口");
                                            return;
                                        }
                                        else
                                        {
                                            for (int i = 0; i < remain && i < this.customer_id_list.Count; i++)
                                            {
                                                int temp_id = this.customer_id_list[i];
                                                l.Add(temp_id);
                                            }
                                        }
                                    }
                                    cdb.allocCustomer(l, to_user_id, to_user.group_id, property_id);

                                    
                                }
                                else
                                {
                                    cdb.allocCustomer(this.customer_id_list, to_user_id, to_user.group_id, property_id);
                                }
                            }
                        }

                    // Runs only on the non-fast path: shares of every listed customer are removed
                    // and one allocation history row per customer is added, with from_user_id 0
                    // when the previous owner is unknown.
                    csdb.deleteByCustomer(this.customer_id_list);

                        foreach (int cid in this.customer_id_list)
                        {
                            CustomerInfo customer = new CustomerInfo();
                            if (customer_group_map.ContainsKey(cid))
                            {
                                customer.property_id = (int)customer_group_map[cid];
                            }

                            CustomerAllocHistoryInfo hi = new CustomerAllocHistoryInfo();
                            hi.from_user_id = this.old_map.ContainsKey(cid) ? (int)this.old_map[cid] : 0;
                            hi.to_user_id = to_user_id;
                            hi.customer_id = cid;
                            hi.operator_user_id = RunContext.getInstance().user.user_id;
                            hi.group_id = to_user.group_id;
                            hdb.add(hi);
                        }
                }
            

            // log_id stays 0 throughout; the same value is passed to updateLog at the end.
            LogUtils.addLog(log_id, "分配客户:" + labelCustomerName.Text + "给" + to_user.real_name);

            List<CustomerModifyHistoryInfo> hinfo_list = new List<CustomerModifyHistoryInfo>();
            CustomerModifyHistoryDB cmh_db = new CustomerModifyHistoryDB();
            // Modification notes are written only for customers whose previous owner is in
            // old_map; the note mentions the new property by its displayed name when one was
            // chosen.
            foreach (int cid in this.customer_id_list)
            {
                if (this.old_map.ContainsKey(cid))
                {
                    int old_user_id = (int)this.old_map[cid];
                    CustomerModifyHistoryInfo hinfo = new CustomerModifyHistoryInfo();
                    hinfo.customer_id = cid;
                    hinfo.user_id = RunContext.getInstance().user.user_id;
                    if (property_id > 0)
                    {
                        hinfo.notes = "从工号:" + cache.getUserRealName(old_user_id) + " 转给:" + cache.getUserRealName(to_user_id) + ",并转为 " + comboBoxPropertyId.Text + " 分类";
                    }
                    else
                    {
                        hinfo.notes = "从工号:" + cache.getUserRealName(old_user_id) + " 转给:" + cache.getUserRealName(to_user_id) ;
                    }
                    hinfo_list.Add(hinfo);
                }
                
            }
            cmh_db.add(hinfo_list);

            // Stores an in-app message telling the target how many customers were assigned; its
            // bill_sn is reused in the network event below.
            SmsDB sms_db = new SmsDB();

            SmsInfo sms = new SmsInfo();
            sms.content = RunContext.getInstance().user.real_name + "分配了" + this.customer_id_list.Count + "个客户给你，请查看";
            sms.from_user_id = RunContext.getInstance().user.user_id;
            sms.to_user_id = to_user_id;
            sms.pdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            sms.is_read = 0;
            sms.bill_sn = sms_db.getBillSN();
            sms_db.add(sms);

            EventHead head = new EventHead();
            head.command_id = CrmEvent.SMS_EVENT;
            head.version_id = 3;
            head.need_response = 0;

            // Body length: three 4-byte ints, plus the UTF-8 byte lengths of org_file_name, attach
            // and bill_sn, plus 4 bytes after each of the first two strings. head.body_size adds 4
            // more, and the message block is sized from head.body_size.
            int body_size = 4 * 3
                + System.Text.Encoding.UTF8.GetBytes(sms.org_file_name).Length + 4
                + System.Text.Encoding.UTF8.GetBytes(sms.attach).Length + 4
                + System.Text.Encoding.UTF8.GetBytes(sms.bill_sn).Length;

            head.body_size = (uint)(4 * 1 + body_size);
            MessageBlock messageBlock = new MessageBlock(head.body_size);
            messageBlock.add(body_size);
            messageBlock.add(sms.from_user_id);
            messageBlock.add(sms.to_user_id);
            messageBlock.addUtf8(sms.org_file_name);
            messageBlock.addUtf8(sms.attach);
            messageBlock.addUtf8(sms.bill_sn);

            // The header is sent as 20 bytes followed by the body; any send failure triggers a
            // reconnect of the shared client instead of an error, and the allocation already
            // written stays in place.
            System.Net.Sockets.Socket socket = RunContext.getInstance().client;
            try
            {
                NetTools.send(socket, head.toBytes(), 20);
                NetTools.send(socket, messageBlock.toBytes(), (int)head.body_size);
            }
            catch (Exception)
            {
                RunContext.getInstance().reconnect();
            }

            LogUtils.updateLog(log_id, "分配客户", 0);
            this.Close();
		}

		private void CityInfoButton_Cancel_Click(object sender, EventArgs e)
		{
			this.Close() ;
		}

        /// <summary>
        /// Opens the user search dialog modally; if the selection changed and is not empty, only
        /// its first user is selected, which works only if that id is in the current comboBoxUser
        /// list.
        /// </summary>
        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UserSelectMoreForm f = new UserSelectMoreForm();
            f.ShowDialog();

            if (f.change)
            {
                if (f.selected_user_list.Count > 0)
                {
                    comboBoxUser.SelectedValue = f.selected_user_list[0];
                }
            }
        }

        /// <summary>
        /// Fills map with parent-to-children group lists. Privilege 522 groups every valid group by
        /// parent_id. Privilege 1948 starts at the user's own group (0 becomes -1) and walks four
        /// levels of descendants. A parent is stored only when its child list is non-empty. With
        /// neither privilege, map stays empty.
        /// </summary>
        public void getGroupList()
        {
            if (cache.hasPrivi(522))
            {
                List<UserGroupInfo> list = new List<UserGroupInfo>();
                list.AddRange(cache.valid_group_list);
                foreach (UserGroupInfo ui in list)
                {
                    // The list is taken out, extended and stored back under the same key, so each
                    // parent ends with one list holding all its children.
                    if (map.ContainsKey(ui.parent_id))
                    {
                        List<UserGroupInfo> l = (List<UserGroupInfo>)map[ui.parent_id];
                        l.Add(ui);
                        map.Remove(ui.parent_id);
                        map.Add(ui.parent_id, l);
                    }
                    else
                    {
                        List<UserGroupInfo> l = new List<UserGroupInfo>();
                        l.Add(ui);
                        map.Add(ui.parent_id, l);
                    }
                }
            }
            else if (cache.hasPrivi(1948))
            {
                int group_id = RunContext.getInstance().group.group_id;
                if (group_id == 0)
                {
                    group_id = -1;
                }

                this.map.Clear() ;
                List<UserGroupInfo> list = new List<UserGroupInfo>();
                cache.getChildGroupList2(group_id, list);
                this.map.Add(group_id, list);

                int total = list.Count;
                for (int i = 0; i < total; i++)
                {
                    UserGroupInfo ug = list[i];
                    List<UserGroupInfo> childs = new List<UserGroupInfo>();
                    cache.getChildGroupList2(ug.group_id, childs);

                    if (childs.Count > 0)
                    {
                        map.Add(ug.group_id, childs);
                        int sub_total = childs.Count;
                        for (int j = 0; j < sub_total; j++)
                        {
                            UserGroupInfo sub_ug = childs[j];
                            List<UserGroupInfo> sub_childs = new List<UserGroupInfo>();
                            cache.getChildGroupList2(sub_ug.group_id, sub_childs);

                            if (sub_childs.Count > 0)
                            {
                                map.Add(sub_ug.group_id, sub_childs);
                            }

                            for (int k = 0; k < sub_childs.Count; k++)
                            {
                                UserGroupInfo sub_ug2 = sub_childs[k];
                                List<UserGroupInfo> sub_childs2 = new List<UserGroupInfo>();
                                cache.getChildGroupList2(sub_ug2.group_id, sub_childs2);
                                if (sub_childs2.Count > 0)
                                {
                                    map.Add(sub_ug2.group_id, sub_childs2);
                                }
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Recursively appends the ids of all descendants of group_id found in map, depth first; a
        /// group that is not a key in map adds nothing.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!this.map.ContainsKey(group_id))
            {
                return;
            }

            List<UserGroupInfo> sub_list = (List<UserGroupInfo>)this.map[group_id];
            foreach (UserGroupInfo ginfo in sub_list)
            {
                list.Add(ginfo.group_id);
                getChildGroupList(ginfo.group_id, list);
            }
        }

        /// <summary>
        /// Appends a copy of info to group_list with its name indented by depth, then recurses into
        /// its children from map. Example: level 2 gives two spaces plus "∟" before the name, and
        /// level 0 gives no prefix. The original group objects are left unchanged.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string sp = "";

            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    sp += " ";
                }
                sp += "∟";
            }

            UserGroupInfo group = new UserGroupInfo();
            group.group_id = info.group_id;
            group.is_stat_score = info.is_stat_score;
            group.only_first_deal = info.only_first_deal;
            group.order_kind_id = info.order_kind_id;
            group.order_kind_name = info.order_kind_name;
            group.parent_id = info.parent_id;
            group.group_name = sp + info.group_name;

            this.group_list.Add(group);

            if (!map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.group_id];

            foreach (UserGroupInfo ug in list)
            {
                add_combobox_item(ug, level_id + 1);
            }
        }

        /// <summary>
        /// Rebuilds the user picker for the selected group. A group id above zero lists users of
        /// that group and its descendants, while 0 (the "-部门-" entry) or a failed conversion lists
        /// every valid user.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception)
            { }

            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo user = new UserInfoInfo();
            user.user_id = 0;
            user.real_name = "-用户-";
            user_list.Add(user);
            if (group_id > 0)
            {
                getUserList(group_id, user_list);
            }
            else
            {
                user_list.AddRange(cache.all_valid_user_list);
            }

            this.comboBoxUser.DataSource = user_list;
            this.comboBoxUser.DisplayMember = "real_name";
            this.comboBoxUser.ValueMember = "user_id";
            this.comboBoxUser.Refresh();
        }

        /// <summary>
        /// Collects the descendant ids of group_id, then adds group_id itself. Users come from an
        /// online search when checkBoxOnlyOnline is ticked, otherwise from the cache.
        /// </summary>
        private void getUserList(int group_id, List<UserInfoInfo> user_list)
        {
            List<int> group_list = new List<int>();
            getChildGroupList(group_id, group_list);
            group_list.Add(group_id);

            if (this.checkBoxOnlyOnline.Checked)
            {
                UserInfoDB udb = new UserInfoDB();
                udb.searchOnline(group_list, user_list);
            }
            else
            {
                cache.getUserListByGroup(group_list, user_list);
            }
        }

        /// <summary>
        /// Passes the same customer list to the proportional allocation dialog; this form closes
        /// after that dialog returns, whatever it did.
        /// </summary>
        private void linkLabelAvgAlloc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AvgAllocCustomerForm f = new AvgAllocCustomerForm(this.customer_id_list);
            f.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Reuses the group handler with null arguments so the user list is rebuilt with the online
        /// filter applied to the current group.
        /// </summary>
        private void checkBoxOnlyOnline_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxGroup_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the click, link and change handlers.
        /// CancelButton points to CityInfoButton_Cancel, so Esc closes the dialog too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReAllocCustomerForm));
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxUser = new System.Windows.Forms.ComboBox();
            this.CityInfoButton_Cancel = new System.Windows.Forms.Button();
            this.CityInfoButton_Enter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPropertyId = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabelSearch = new System.Windows.Forms.LinkLabel();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.linkLabelAvgAlloc = new System.Windows.Forms.LinkLabel();
            this.checkBoxFast = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxOnlyOnline = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new System.Drawing.Point(72, 23);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new System.Drawing.Size(65, 12);
            this.labelCustomerName.TabIndex = 0;
            this.labelCustomerName.Text = "客户名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "分配给：";
            // 
            // comboBoxUser
            // 
            this.comboBoxUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUser.FormattingEnabled = true;
            this.comboBoxUser.Location = new System.Drawing.Point(206, 52);
            this.comboBoxUser.Name = "comboBoxUser";
            this.comboBoxUser.Size = new System.Drawing.Size(110, 20);
            this.comboBoxUser.TabIndex = 4;
            // 
            // CityInfoButton_Cancel
            // 
            this.CityInfoButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.CityInfoButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CityInfoButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CityInfoButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.CityInfoButton_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CityInfoButton_Cancel.Location = new System.Drawing.Point(246, 153);
            this.CityInfoButton_Cancel.Name = "CityInfoButton_Cancel";
            this.CityInfoButton_Cancel.Size = new System.Drawing.Size(70, 23);
            this.CityInfoButton_Cancel.TabIndex = 9;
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
            this.CityInfoButton_Enter.Location = new System.Drawing.Point(171, 153);
            this.CityInfoButton_Enter.Name = "CityInfoButton_Enter";
            this.CityInfoButton_Enter.Size = new System.Drawing.Size(70, 23);
            this.CityInfoButton_Enter.TabIndex = 8;
            this.CityInfoButton_Enter.Text = "确定";
            this.CityInfoButton_Enter.UseVisualStyleBackColor = false;
            this.CityInfoButton_Enter.Click += new System.EventHandler(this.CityInfoButton_Enter_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户名：";
            // 
            // comboBoxPropertyId
            // 
            this.comboBoxPropertyId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPropertyId.FormattingEnabled = true;
            this.comboBoxPropertyId.Location = new System.Drawing.Point(72, 84);
            this.comboBoxPropertyId.Name = "comboBoxPropertyId";
            this.comboBoxPropertyId.Size = new System.Drawing.Size(126, 20);
            this.comboBoxPropertyId.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "归  类：";
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.Location = new System.Drawing.Point(254, 23);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new System.Drawing.Size(53, 12);
            this.linkLabelSearch.TabIndex = 1;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索工号";
            this.linkLabelSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(72, 52);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(126, 20);
            this.comboBoxGroup.TabIndex = 2;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // linkLabelAvgAlloc
            // 
            this.linkLabelAvgAlloc.AutoSize = true;
            this.linkLabelAvgAlloc.Location = new System.Drawing.Point(21, 157);
            this.linkLabelAvgAlloc.Name = "linkLabelAvgAlloc";
            this.linkLabelAvgAlloc.Size = new System.Drawing.Size(95, 12);
            this.linkLabelAvgAlloc.TabIndex = 6;
            this.linkLabelAvgAlloc.TabStop = true;
            this.linkLabelAvgAlloc.Text = "按比例/数量分配";
            this.linkLabelAvgAlloc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAvgAlloc_LinkClicked);
            // 
            // checkBoxFast
            // 
            this.checkBoxFast.AutoSize = true;
            this.checkBoxFast.Location = new System.Drawing.Point(123, 156);
            this.checkBoxFast.Name = "checkBoxFast";
            this.checkBoxFast.Size = new System.Drawing.Size(48, 16);
            this.checkBoxFast.TabIndex = 7;
            this.checkBoxFast.Text = "快速";
            this.checkBoxFast.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(281, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "注：如果你的权限列不出分配的工号，请联系管理员";
            // 
            // checkBoxOnlyOnline
            // 
            this.checkBoxOnlyOnline.AutoSize = true;
            this.checkBoxOnlyOnline.Location = new System.Drawing.Point(206, 86);
            this.checkBoxOnlyOnline.Name = "checkBoxOnlyOnline";
            this.checkBoxOnlyOnline.Size = new System.Drawing.Size(96, 16);
            this.checkBoxOnlyOnline.TabIndex = 5;
            this.checkBoxOnlyOnline.Text = "只列在线工号";
            this.checkBoxOnlyOnline.UseVisualStyleBackColor = true;
            this.checkBoxOnlyOnline.CheckedChanged += new System.EventHandler(this.checkBoxOnlyOnline_CheckedChanged);
            // 
            // ReAllocCustomerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.CityInfoButton_Cancel;
            this.ClientSize = new System.Drawing.Size(331, 183);
            this.Controls.Add(this.CityInfoButton_Enter);
            this.Controls.Add(this.checkBoxOnlyOnline);
            this.Controls.Add(this.checkBoxFast);
            this.Controls.Add(this.comboBoxPropertyId);
            this.Controls.Add(this.linkLabelAvgAlloc);
            this.Controls.Add(this.comboBoxGroup);
            this.Controls.Add(this.linkLabelSearch);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxUser);
            this.Controls.Add(this.CityInfoButton_Cancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelCustomerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReAllocCustomerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
            this.Text = "重新分配客户";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
