/*
 * Shows chat customers in a paged, filtered grid and, when a row is clicked, embeds a message
 * history form beside it. The constructor builds a parent-to-children department map from the
 * cache, fills the filter boxes from that map, then runs the first search. Each search reads the
 * filters, asks CustomerNewDB for a total count and then for one page of rows into the shared
 * mList. It fills display fields on each row and rebinds the grid. The search button, refresh,
 * previous, next, the page box and Enter in either text box change p or the filters and call
 * search again; the page-size box only changes ps for the next search.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.Collections;
using System.ComponentModel;
using com.solvetec.crm.util;
using System.Drawing;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;

using com.solvetec.crm.dao;

#pragma warning disable 0612
#pragma warning disable 1591

namespace SampleDocking
{
    public class MessageGroupCustomerListForm:Form
    {
        /// <summary>
        /// Set to 20 in the constructor; the page-size handler resets it to 20 for zero, negative
        /// or unparseable input, which lets search divide by it.
        /// </summary>
        private int ps; //每页显示条数
        /// <summary>
        /// Zero-based, so the page box and page label show p + 1; search clamps it to total_page -
        /// 1 after every count.
        /// </summary>
        private int p; //当前查看第几页
        /// <summary>
        /// Recomputed from the row count on every search; toolNext_Click uses it as the upper bound
        /// for paging.
        /// </summary>
        private int total_page; //一共有多少页数据

        /// <summary>
        /// Items bound to comboBoxGroup: the signed-in user's own department first, then indented
        /// copies of its descendants in depth-first order.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo> ();
        /// <summary>
        /// Shared cache that supplies departments, users, categories and privilege checks, and the
        /// name lookups used by supply.
        /// </summary>
        CommonDataCache mCache = CommonDataCache.getInstance();
        /// <summary>
        /// Runs the count query and the page query with the same filter arguments.
        /// </summary>
        CustomerNewDB mCusDB = new CustomerNewDB();

        private List<int> all_call_select_group_id_list = new List<int>();
        private List<int> mCustomerIdList = new List<int>();
        /// <summary>
        /// Holds one page of rows. The same list object is cleared, refilled by searchCustomer and
        /// bound to the grid; the row-click and row-color handlers index it by grid row position.
        /// </summary>
        private List<WeixinMsgCustomerInfo> mList = new List<WeixinMsgCustomerInfo>();

        /// <summary>
        /// Maps a department id to the List&lt;UserGroupInfo&gt; of its direct children, keyed by
        /// parent_id. getGroupList builds it once, and setSeachBox, add_combobox_item and
        /// getChildGroupList read it.
        /// </summary>
        private Hashtable map = new Hashtable();
        private Hashtable mMap = new Hashtable();
        
        /// <summary>
        /// History form embedded in the right panel of splitContainer1; it is created on the first
        /// successful showMsg and reused afterwards.
        /// </summary>
        private Form mHistoryForm;
        /// <summary>
        /// Becomes true once the history form is embedded; from then on showMsg resets the existing
        /// form instead of creating a new one.
        /// </summary>
        private bool mHasShowHistory;

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private Panel panel1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolRefresh;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripTextBox_page;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBox_Number;
        private ToolStripLabel toolStripLabel3;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView_Message;
        private ComboBox comboBoxGroup;
        private ComboBox comboBoxUserId;
        private DateTimePicker dateTimeBegin;
        private DateTimePicker dateTimeEnd;
        private Label label4;
        private Label label3;
        private Button searchButton;
        private TextBox textBoxOwnerWx;
        private TextBox textBoxCustomerWx;
        private Label label5;
        private Label label2;
        private Label label6;
        private ComboBox comboBoxProperty;
        


        public MessageGroupCustomerListForm ()
        {
            ps  = 20;//default 20
            p  = 0;
            total_page = 0;
          
            // The controls must exist before the filter setup and search read or bind them.
            InitializeComponent ();
            // Must run before setSeachBox, which reads map to build the department list and its
            // subtree.
            getGroupList();
            // Sets the defaults the first search uses: today's time range, the user's own
            // department, the any-user entry and all categories.
            setSeachBox();

            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_Message.Handle;
            // Loads page 0 with those defaults, so the grid is filled as soon as the form is
            // constructed.
            search();
      
        }

        private void check_privi ()
        {
        }
       

        /// <summary>
        /// Reads every filter, counts matching rows, updates the paging labels, then loads and
        /// binds one page. Callers set p before calling; this is the only place the grid is bound
        /// to rows.
        /// </summary>
        private void search ()
        {
            // mList is reused and stays bound to the grid until DataSource is set to null further
            // down, so the grid may briefly refer to an emptied list.
            mList.Clear();

            // The owner account text is resolved through the cache into a list of uins; a blank
            // box skips the lookup and passes an empty list.
            String customerWx = textBoxOwnerWx.Text;//ownerUin
            List<String> ownerUinList = new List<string>();
            if (!customerWx.Trim().Equals("")) {
                 // getUinListByStr fills ownerUinList in place rather than returning a list.
                 mCache.getUinListByStr(customerWx, ownerUinList);
                 // 没有该员工微信时不再列出所有客户
                 if (ownerUinList.Count == 0) { dataGridView_Message.DataSource = null; toolTotalCount.Text = "共:0条"; return; }
           }
            
            String customerWx1 = this.textBoxCustomerWx.Text;//customer wx
           
            // Both bounds are formatted to the minute, matching the pickers' custom format, so
            // seconds are dropped; the default end is today at 23:59.
            string begin = this.dateTimeBegin.Value.ToString("yyyy-MM-dd HH:mm");
            string end = this.dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm");

            // SelectedValue can be null or not an int while the combo boxes are being bound; a
            // failed conversion leaves 0, meaning no filter.
            int group_id = 0;
            try{
                group_id = System.Convert.ToInt32(comboBoxGroup.SelectedValue);
            }catch(Exception ){}
            int call_user_id = 0;
            try{
                call_user_id = System.Convert.ToInt32(comboBoxUserId.SelectedValue);
            }catch(Exception ){}
            
            
            // With a department chosen, the filter covers it and every descendant found through
            // map. With none chosen, it falls back to all_call_select_group_id_list, which this
            // class never fills, so that branch passes an empty list.
            List<int> callGroupIdList =new List<int>();
            if (group_id > 0){
                callGroupIdList.Add(group_id);
                // Descendants follow the chosen id. For example, choosing 5 with children 7 and 9,
                // where 7 has child 8, gives [5, 7, 8, 9].
                getChildGroupList(group_id, callGroupIdList);
            }else{
                callGroupIdList.AddRange(all_call_select_group_id_list);
            }

            int customer_id = 0;
            // A purely numeric entry is taken as a customer number rather than a chat account. If
            // no such customer exists, customer_id becomes -1 and the text is still passed on; if
            // it exists, the text is blanked so the search matches by number alone.
            if (Tools.IsNumber(customerWx1))
            {
                // If the text cannot be converted to int, customer_id stays 0 before the existence
                // check.
                try { customer_id = System.Convert.ToInt32(customerWx1); } catch (Exception) { }
                CustomerNewDB cusDb = new CustomerNewDB();
                if (!cusDb.exist(customer_id))
                {
                    customer_id = -1;
                }
                else
                {
                    customerWx1 = "";
                }

            }


            // -1 means no category, which matches the placeholder item added in setSeachBox. If
            // conversion fails the value stays -1.
            int propertyId = -1;
            try
            {
                propertyId = System.Convert.ToInt32(comboBoxProperty.SelectedValue);
            }
            catch (Exception) { 
            }

            // The count takes exactly the same arguments as the page query below, so the totals
            // shown agree with the rows loaded.
            int count = mCusDB.searchCount(callGroupIdList, call_user_id, customer_id, customerWx1, ownerUinList, begin, end, propertyId);

            // Page count is the ceiling of count / ps, e.g. 45 rows at 20 per page gives 2 + 1 = 3
            // pages; 40 rows gives exactly 2. ps is kept above zero by the page-size handler, so
            // the division cannot fail.
            this.total_page = count / ps;
            if (count % ps > 0)
            {
                this.total_page++;
            }
            // Clamps the current page to the last page after the total shrinks, e.g. p = 4 with
            // only 3 pages becomes 2. When count is 0, total_page is 0 and p becomes -1, so the
            // label shows page 0 of 0 and the early return skips the data query.
            if (this.p > (this.total_page - 1))
            {
                this.p = this.total_page - 1;
            }

            this.toolTotalCount.Visible = true;
            this.toolTotalPage.Visible = true;
            this.toolTotalCount.Text = "共:" + count + "条";
            // For example, p = 1 with 3 pages shows page 2 of 3.
            this.toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";

            this.toolStripTextBox_page.Text = ""+(p+1);
            // Unbinding here, before the zero-count return, leaves the grid empty instead of still
            // showing the previous page.
            this.dataGridView_Message.DataSource = null;

            this.toolStripTextBox_page.Text = "" + (p + 1);
            // If this text differs from the box's current text, the TextChanged handler parses it
            // back into ps.
            this.toolStripTextBox_Number.Text = "" + ps;
            if (count == 0) return;



            // Loads page p of ps rows into mList. supply then fills each row's display fields
            // before binding, because the grid reads the property values when it binds.
            mCusDB.searchCustomer(callGroupIdList, call_user_id, customer_id, customerWx1, ownerUinList, begin, end, propertyId, mList, ps, p);

            if (this.mList == null || this.mList.Count == 0) return;
            foreach (WeixinMsgCustomerInfo info in mList)
            {
                supply(info);
            }


            // Binding to mList generates one column per public property, so every column named
            // below must exist on WeixinMsgCustomerInfo; a missing name makes Columns[field]
            // return null and the setter throws. Display order follows the index counter, so
            // hidden privilege-gated columns leave no gap.
            dataGridView_Message.DataSource = mList;
            {
                int index = 0;
                // These raw id and code columns stay hidden; supply fills their readable forms
                // into PropertyName, OwnerWeixin, RcontactTypeName and CurrentUserName.
                setVisableFalse("PropertyId");
                setVisableFalse("OwnerUin");
                setVisableFalse("RcontactType");
                setVisableFalse("CurrentUserId");
                setVisableFalse("GroupId");
                // Each shown column takes the next display slot: CustomerId 0, CustomerName 1,
                // NickName 2, RemarkName 3. With both privileges, PropertyName lands in slot 6;
                // with neither, it lands in slot 4.
                setVisableTrue("CustomerId","客户编号",80,index++);
                setVisableTrue("CustomerName", "客户姓名", 100, index++);
                setVisableTrue("NickName", "客户昵称", 100, index++);
                setVisableTrue("RemarkName", "客户备注", 100, index++);
                // The account and phone columns are shown only when the cached privilege check
                // passes; otherwise they stay bound but hidden.
                if (mCache.hasPrivi(2468))
                {
                    setVisableTrue("Alias", "微信号", 100, index++);
                }
                else
                {
                    setVisableFalse("Alias");
                }
                if (mCache.hasPrivi(2199))
                {
                    setVisableTrue("Telephone", "联系电话", 100, index++);
                }
                else
                {
                    setVisableFalse("Telephone");
                }
                setVisableTrue("PropertyName", "客户分类", 80, index++);
                setVisableTrue("RcontactTypeName", "客户类型", 80, index++);
                setVisableTrue("OwnerWeixin", "归属微信", 100, index++);
                setVisableTrue("CurrentUserName", "归属人", 100, index++);
                setVisableTrue("RegDate", "创建时间", 120, index++);

                this.Refresh();
            }
        }

        /// <summary>
        /// Only Visible changes; the column and its values stay in the grid.
        /// </summary>
        private void setVisableFalse(String field)
        {
            dataGridView_Message.Columns[field].Visible = false;
        }
        /// <summary>
        /// Sets the header text, width and display position only. Visible is left alone, so these
        /// columns stay visible as the binding generated them.
        /// </summary>
        private void setVisableTrue(String field, String name, int width, int index)
        {
            dataGridView_Message.Columns[field].HeaderText = name;
            dataGridView_Message.Columns[field].Width = width;
            dataGridView_Message.Columns[field].DisplayIndex = index;
        }
        

        /// <summary>
        /// Starts again at the first page with the current filters.
        /// </summary>
        void searchButton_Click(object sender, System.EventArgs e)
        {
            this.dataGridView_Message.DataSource = null;
            this.p = 0;
            search();
        }
        /// <summary>
        /// Does nothing when already on the first page.
        /// </summary>
        void toolPrev_Click(object sender, System.EventArgs e)
        {
            if (this.p > 0){
                this.p--;
                this.dataGridView_Message.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Stops at the last page. After a zero-count search, p is -1 and total_page is 0, so -1
        /// &lt; -1 is false and nothing happens.
        /// </summary>
        void toolNext_Click(object sender, System.EventArgs e)
        {
            if ((this.p) < (this.total_page - 1)){
                this.p++;
                this.dataGridView_Message.DataSource = null;
                search();
            }

        }
        /// <summary>
        /// Same as the search button: back to page 0 and reload. Enter in either search text box
        /// also comes here.
        /// </summary>
        void toolRefresh_Click(object sender, System.EventArgs e)
        {
            this.dataGridView_Message.DataSource = null;
            this.p = 0;
            search();
        }

        /// <summary>
        /// Fills the filters. Order matters here: map must already be built by getGroupList, and
        /// comboBoxGroup must be bound before comboBoxUserId, because setting its DataSource raises
        /// SelectedIndexChanged, which rebinds the user list.
        /// </summary>
        private void setSeachBox(){
            

            try
            {
                // The default period is today from 00:00 to 23:59, matching the minute precision
                // of the picker format.
                dateTimeBegin.Value = System.DateTime.Now.Date;
                dateTimeEnd.Value = System.DateTime.Now.Date.AddHours(23).AddMinutes(59);
            }
            catch (System.Exception e2)
            {

            }
       

            
       
            // The signed-in user's own department is always the first, unindented entry, followed
            // by its subtree from map at level 1 and deeper.
            group_list.Add(RunContext.getInstance().group);

            
            // The signed-in user's department also decides which users fill the user combo further
            // down.
            int group_id = RunContext.getInstance().group.group_id;
            if (map != null && map.Count > 0)
            {
                // Only the direct children of that department are listed here; add_combobox_item
                // recurses from each of them.
                List<UserGroupInfo> l = (List<UserGroupInfo>)map[group_id];
                if (l != null)
                {
                    // Level 1 gives one space before the branch mark; each deeper level adds one
                    // more space.
                    int level_id = 1;
                    foreach (UserGroupInfo group in l)
                    {
                        add_combobox_item(group, level_id);
                    }
                }
            }
            this.comboBoxGroup.DataSource = group_list;
            this.comboBoxGroup.DisplayMember = "group_name";
            // With ValueMember set, SelectedValue is the group_id that search and the department
            // handler convert to int.
            this.comboBoxGroup.ValueMember = "group_id";


            try
            {
                // Selecting by value can fail if the tree has no matching id; the list then stays
                // on its first item.
                this.comboBoxGroup.SelectedValue = RunContext.getInstance().group.group_id;
            }
            catch (System.Exception e)
            {
            }
            // The placeholder with user_id 0 means any user, because search treats 0 as no filter.
            // Users are listed only for a positive department id.
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            
            UserInfoInfo user = new UserInfoInfo();
            user.user_id = 0;
            user.real_name = "-用户-";
            user_list.Add(user);


            if (group_id > 0)
            {
                List<UserInfoInfo> list = mCache.getUserListByGroup(group_id);
                user_list.AddRange(list);
            }

            this.comboBoxUserId.DataSource = user_list;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";

            List<CustomerPropertyInfo> list1 = new List<CustomerPropertyInfo>();
            
            // The placeholder's property_id of -1 stands for all categories, matching the default
            // in search and getSelectPropertyId.
            CustomerPropertyInfo p = new CustomerPropertyInfo();
            p.property_id = -1;
            p.property_name = "-客户分类-";
            list1.Add(p);

            // Cached categories follow the placeholder, so index 0 is always the all-categories
            // item.
            list1.AddRange(CommonDataCache.getInstance().customer_property_list);
            this.comboBoxProperty.DataSource = list1;
            this.comboBoxProperty.DisplayMember = "property_name";
            this.comboBoxProperty.ValueMember = "property_id";
        }


        /// <summary>
        /// Rebuilds the user list for the chosen department, keeping the "any user" placeholder
        /// with id 0 at the top.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A failed conversion leaves 0, so the rebuilt list holds only the any-user
            // placeholder.
            int group_id = 0;
            try
            {
                group_id = System.Convert.ToInt32(this.comboBoxGroup.SelectedValue);
            }
            catch (System.Exception e2)
            {
            }
            List<UserInfoInfo> col = new List<UserInfoInfo>();

            UserInfoInfo user = new UserInfoInfo();
            user.user_id = 0;
            user.real_name = "-用户-";
            col.Add(user);


            if (group_id > 0)
            {
                List<UserInfoInfo> list = mCache.getUserListByGroup(group_id);
                col.AddRange(list);
            }

            // Binding a new list replaces the old items, so a user chosen under the previous
            // department is not kept.
            this.comboBoxUserId.DataSource = col;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";
            this.comboBoxUserId.Refresh();

        }

        

        /// <summary>
        /// Draws the row number, starting at 1, right-aligned in the row header, within a box 4
        /// pixels narrower than the header. Numbers restart on each page, so row index 0 always
        /// shows 1.
        /// </summary>
        void dataGridView_Message_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = e.RowBounds;
            Point point = rectangle.Location;

            Rectangle rectangle1 = new Rectangle(point.X, e.RowBounds.Location.Y, this.dataGridView_Message.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.dataGridView_Message.RowHeadersDefaultCellStyle.Font, rectangle1, this.dataGridView_Message.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
        /// <summary>
        /// Alternates row background colors. It indexes Rows by mList position, so it assumes one
        /// grid row per list item.
        /// </summary>
        void dataGridView_Message_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < mList.Count; i++)
            {
                // Even indexes (0, 2, 4) get the grey shade; odd indexes get AliceBlue.
                if (i % 2 == 0)
                {
                    this.dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0xDD, 0xDD, 0xDD);
                }
                else
                {
                    this.dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }

            }
        }
        /// <summary>
        /// Adds a copy of the department to the combo list, with its name prefixed by level_id
        /// spaces and a branch mark, then recurses through its children depth-first, so each child
        /// follows its parent. Level 2 gives two spaces plus the mark. Copying keeps the prefix out
        /// of the cached objects.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            String str = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    str += " ";
                }
                str += "∟";
            }


            UserGroupInfo ugi = new UserGroupInfo();
            ugi.group_id = info.group_id;
            ugi.is_stat_score = info.is_stat_score;
            ugi.only_first_deal = info.only_first_deal;
            ugi.order_kind_id = info.order_kind_id;
            ugi.order_kind_name = info.order_kind_name;
            ugi.parent_id = info.parent_id;
            ugi.group_name = str + info.group_name;

            group_list.Add(ugi);

            // Departments without children have no map entry, which ends the recursion.
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> children = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo group in children)
            {
                add_combobox_item(group, level_id + 1);
            }

        }
        /// <summary>
        /// Builds map from parent_id to the list of child departments in the cache. Removing and
        /// re-adding the same list object leaves the entry unchanged.
        /// </summary>
        public void getGroupList()
        {
            // Each valid department is appended to its parent's list in cache order, so siblings
            // keep that order both in the combo and in the id filter.
            List<UserGroupInfo> list = mCache.valid_group_list;
            foreach (UserGroupInfo info in list)
            {
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> values = (List<UserGroupInfo>)map[info.parent_id];
                    values.Add(info);
                    map.Remove(info.parent_id);

                    map.Add(info.parent_id, values);
                }
                else
                {
                    List<UserGroupInfo> values = new List<UserGroupInfo>();
                    values.Add(info);

                    map.Add(info.parent_id, values);

                }

            }
        }

        void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // The box shows pages starting at 1 while p starts at 0. Non-numeric input
                    // leaves p unchanged. Values above the last page are clamped inside search.
                    this.p = System.Convert.ToInt32(this.toolStripTextBox_page.Text) - 1;
                }
                catch (Exception e1)
                {
                    return;
                }
                // Typing 0 or a negative number goes to page 1.
                if (this.p < 0)
                {
                    this.p = 0;
                }
                // Unlike the buttons, this path does not clear DataSource first; search clears it
                // itself before loading.
                search();
            }
        }
        /// <summary>
        /// Only sets the page size; it takes effect on the next search. Zero or an unparseable
        /// number falls back to 20.
        /// </summary>
        void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
        {
            // Text that does not pass the numeric check leaves ps as it was.
            if (!Tools.IsNumber(this.toolStripTextBox_Number.Text.ToString()))
            {
                return;
            }
            else
            {
                try{
                    // For example, typing 50 sets ps to 50, but the grid keeps its current rows
                    // until the next search.
                    this.ps = System.Convert.ToInt32(this.toolStripTextBox_Number.Text);
                }catch(Exception e1){
                    this.ps = 20;
                }
                if (this.ps <= 0)
                {
                    this.ps = 20;
                }
            }

        }

        /// <summary>
        /// Enter in either search text box behaves like refresh: back to page 0 and a new search.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.toolRefresh_Click(null, null);
            }
        }
        /// <summary>
        /// Appends every descendant id of group_id in depth-first order. It assumes map has no
        /// cycles, or the recursion never ends.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
         
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> children = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo info in children)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }

        /// <summary>
        /// Fills the display-only fields of one row before binding. The phone number is masked
        /// unless the run context grants the phone privilege. A date starting with 1970 is treated
        /// as unset and shown blank.
        /// </summary>
        private void supply(WeixinMsgCustomerInfo info)
        {


            if (!RunContext.getInstance().has_list_view_telephone_priv)
            { 
                info.Telephone = Tools.encodeTel(info.Telephone);
            }

            info.PropertyName = mCache.getCustomerProperty(info.PropertyId);
            // The owner column reads as the account number followed by the nickname in
            // parentheses, both looked up by OwnerUin.
            info.OwnerWeixin = mCache.getWeixinNumber(info.OwnerUin)+"("+mCache.getWeixinNickName(info.OwnerUin)+")";

            if (info.RegDate == null || info.RegDate.StartsWith("1970"))
                info.RegDate = "";

            // The current owner reads as the user's real name followed by the department name in
            // parentheses.
            info.CurrentUserName = mCache.getUserRealName(info.CurrentUserId) + "(" + mCache.getGroupName(info.GroupId)+")";
            // Contact type codes 1 to 5 map to labels; any other code gets an empty label.
            switch(info.RcontactType)
            {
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


        /// <summary>
        /// The first successful call embeds the history form in the right panel as a borderless
        /// child control. Later calls reuse that form instance through resetHistoryMsgForm instead
        /// of rebuilding it. If the first lookup returns null, the panel is left empty and the next
        /// click tries again.
        /// </summary>
        private void showMsg(int customerId, String uin)
        {
            if (!mHasShowHistory)
            {
                splitContainer1.Panel2.Controls.Clear();
                mHistoryForm = RunContext.getInstance().application.getMsgHistoryForm(customerId, uin);
                if (mHistoryForm == null)
                {
                    return;
                }
                mHasShowHistory = true;
                // A form has to stop being top-level before it can be added as a child control;
                // otherwise Controls.Add throws.
                mHistoryForm.TopLevel = false;
                mHistoryForm.FormBorderStyle = FormBorderStyle.None;
                mHistoryForm.Dock = DockStyle.Fill;

                splitContainer1.Panel2.Controls.Add(mHistoryForm);
                mHistoryForm.Show();
            }
            else
            {
                if (mHistoryForm != null)
                {
                    RunContext.getInstance().application.resetHistoryMsgForm(customerId, uin, mHistoryForm);
                }
            }

        }

        /// <summary>
        /// CurrentRow.Index is used directly as an index into mList. This holds only while the grid
        /// is bound to mList with no sorting or filtering in between.
        /// </summary>
        private void dataGridView_Message_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example after a zero-count search.
            // The handler uses CurrentRow rather than e.RowIndex, so a click on a column header
            // also opens the current row's history.
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
                return;
            int index = row.Index;
            WeixinMsgCustomerInfo info = (WeixinMsgCustomerInfo)this.mList[index];
            if (info == null)
            {
                return;
            }
            this.showMsg(info.CustomerId, info.OwnerUin);
        }

        /// <summary>
        /// Handles SelectedValue being either the whole item or just its id; any failure gives -1.
        /// </summary>
        private int getSelectPropertyId()
        {
            int propertyId = -1;
            try
            {
                if (comboBoxProperty.SelectedValue is CustomerPropertyInfo)
                {
                    propertyId = (comboBoxProperty.SelectedValue as CustomerPropertyInfo).property_id;
                }
                else
                {
                    propertyId = System.Convert.ToInt32(comboBoxProperty.SelectedValue);
                }
            }
            catch (Exception ex)
            {

            }
            return propertyId;
        }

        /// <summary>
        /// Standard designer disposal of the component container.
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
        /// Designer layout: the filter panel is docked at the top, the paging strip at the bottom,
        /// and a split container fills the rest, with the grid on the left and Panel2 empty until
        /// showMsg fills it. Every event handler in this class is wired here. The grid is read-only
        /// with full-row selection, and AllowUserToAddRows is false, so there is no extra new-row
        /// line and grid rows match mList items one to one.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageGroupCustomerListForm));
            this.toolStrip1 = new ToolStrip();
            this.toolTotalCount = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolTotalPage = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolPrev = new ToolStripButton();
            this.toolNext = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripTextBox_page = new ToolStripTextBox();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripTextBox_Number = new ToolStripTextBox();
            this.toolStripLabel3 = new ToolStripLabel();
            this.panel1 = new Panel();
            this.comboBoxProperty = new ComboBox();
            this.comboBoxGroup = new ComboBox();
            this.comboBoxUserId = new ComboBox();
            this.dateTimeBegin = new DateTimePicker();
            this.dateTimeEnd = new DateTimePicker();
            this.label4 = new Label();
            this.label3 = new Label();
            this.searchButton = new Button();
            this.textBoxOwnerWx = new TextBox();
            this.textBoxCustomerWx = new TextBox();
            this.label5 = new Label();
            this.label2 = new Label();
            this.label6 = new Label();
            this.splitContainer1 = new SplitContainer();
            this.dataGridView_Message = new DataGridView();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView_Message)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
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
            this.toolStrip1.Location = new Point(0, 270);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(1207, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolTotalCount
            // 
            this.toolTotalCount.Name = "toolTotalCount";
            this.toolTotalCount.Size = new Size(83, 22);
            this.toolTotalCount.Text = "record count";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // toolTotalPage
            // 
            this.toolTotalPage.Name = "toolTotalPage";
            this.toolTotalPage.Size = new Size(38, 22);
            this.toolTotalPage.Text = "page";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new Size(36, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolPrev
            // 
            this.toolPrev.Name = "toolPrev";
            this.toolPrev.Size = new Size(36, 22);
            this.toolPrev.Text = "上页";
            this.toolPrev.Click += new EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new Size(36, 22);
            this.toolNext.Text = "下页";
            this.toolNext.Click += new EventHandler(this.toolNext_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(20, 22);
            this.toolStripLabel1.Text = "第";
            // 
            // toolStripTextBox_page
            // 
            this.toolStripTextBox_page.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBox_page.Name = "toolStripTextBox_page";
            this.toolStripTextBox_page.Size = new Size(25, 25);
            this.toolStripTextBox_page.KeyDown += new KeyEventHandler(this.toolStripTextBox_page_KeyDown);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(20, 22);
            this.toolStripLabel2.Text = "页";
            // 
            // toolStripTextBox_Number
            // 
            this.toolStripTextBox_Number.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBox_Number.Name = "toolStripTextBox_Number";
            this.toolStripTextBox_Number.Size = new Size(30, 25);
            this.toolStripTextBox_Number.TextChanged += new EventHandler(this.toolStripTextBox_Number_TextChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(37, 22);
            this.toolStripLabel3.Text = "条/页";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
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
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1207, 59);
            this.panel1.TabIndex = 0;
            // 
            // comboBoxProperty
            // 
            this.comboBoxProperty.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProperty.FormattingEnabled = true;
            this.comboBoxProperty.Location = new Point(607, 20);
            this.comboBoxProperty.Name = "comboBoxProperty";
            this.comboBoxProperty.Size = new Size(98, 20);
            this.comboBoxProperty.TabIndex = 26;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new Point(362, 20);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new Size(135, 20);
            this.comboBoxGroup.TabIndex = 23;
            this.comboBoxGroup.SelectedIndexChanged += new EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new Point(503, 20);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new Size(98, 20);
            this.comboBoxUserId.TabIndex = 24;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimeBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new Point(773, 20);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new Size(128, 21);
            this.dateTimeBegin.TabIndex = 21;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimeEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new Point(927, 20);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new Size(128, 21);
            this.dateTimeEnd.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(711, 24);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "聊天时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(904, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "到：";
            // 
            // searchButton
            // 
            this.searchButton.AccessibleRole = AccessibleRole.PushButton;
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(1062, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // textBoxOwnerWx
            // 
            this.textBoxOwnerWx.BackColor = Color.White;
            this.textBoxOwnerWx.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxOwnerWx.ForeColor = Color.Black;
            this.textBoxOwnerWx.Location = new Point(235, 20);
            this.textBoxOwnerWx.Name = "textBoxOwnerWx";
            this.textBoxOwnerWx.Size = new Size(64, 21);
            this.textBoxOwnerWx.TabIndex = 20;
            this.textBoxOwnerWx.WordWrap = false;
            this.textBoxOwnerWx.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // textBoxCustomerWx
            // 
            this.textBoxCustomerWx.BackColor = Color.White;
            this.textBoxCustomerWx.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxCustomerWx.ForeColor = Color.Black;
            this.textBoxCustomerWx.Location = new Point(105, 20);
            this.textBoxCustomerWx.Name = "textBoxCustomerWx";
            this.textBoxCustomerWx.Size = new Size(64, 21);
            this.textBoxCustomerWx.TabIndex = 19;
            this.textBoxCustomerWx.WordWrap = false;
            this.textBoxCustomerWx.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(172, 24);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "员工微信：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(83, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "客户ID/微信：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(302, 24);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 12);
            this.label6.TabIndex = 18;
            this.label6.Text = "部门工号：";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 59);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView_Message);
            this.splitContainer1.Size = new Size(1207, 211);
            this.splitContainer1.SplitterDistance = 714;
            this.splitContainer1.TabIndex = 11;
            // 
            // dataGridView_Message
            // 
            this.dataGridView_Message.AllowUserToAddRows = false;
            this.dataGridView_Message.AllowUserToDeleteRows = false;
            this.dataGridView_Message.AllowUserToOrderColumns = true;
            this.dataGridView_Message.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_Message.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView_Message.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Message.ColumnHeadersHeight = 27;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(239, 239, 242);
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView_Message.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_Message.Dock = DockStyle.Fill;
            this.dataGridView_Message.EnableHeadersVisualStyles = false;
            this.dataGridView_Message.GridColor = Color.FromArgb(155, 155, 157);
            this.dataGridView_Message.Location = new Point(0, 0);
            this.dataGridView_Message.Name = "dataGridView_Message";
            this.dataGridView_Message.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView_Message.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_Message.RowHeadersWidth = 25;
            this.dataGridView_Message.RowTemplate.Height = 23;
            this.dataGridView_Message.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Message.Size = new Size(714, 211);
            this.dataGridView_Message.TabIndex = 0;
            this.dataGridView_Message.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_Message_CellMouseClick);
            this.dataGridView_Message.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_Message_DataBindingComplete);
            this.dataGridView_Message.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView_Message_RowPostPaint);
            // 
            // MessageGroupCustomerListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(1207, 295);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MessageGroupCustomerListForm";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView_Message)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
    }
}
