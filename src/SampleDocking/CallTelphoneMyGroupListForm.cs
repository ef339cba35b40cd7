using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.solvetec.crm.net;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;


namespace SampleDocking
{
	/// <summary>
	/// 从数据库里取得数据显示在datagridview里
	/// </summary>
	public class CallTelphoneMyGroupListForm: Form
	{
        private int ps;//每页记录条数
        private int p;//当前是第几页0,1,2,...
        private int total_page;        
        private List<CallTelphoneInfo> list;
        private CallTelphoneDB db;
        private int big_group_id;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView_CallTelphone;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton toolDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_CallTelphone;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ToolBatDelete;
        private System.Windows.Forms.ToolStripButton toolDeleteMore;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolStripPlayWav;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuPlayWav;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolStripButtonCustomerDetail;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlayWav;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteWav;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteWav;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPlayWav;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxTalkTimes;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxProperty;
        private System.Windows.Forms.ToolStripButton toolDail;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDail;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxGroupList;
        private System.Windows.Forms.ToolStripButton toolStripButtonRecommend;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRecommend;
        private System.Windows.Forms.CheckBox checkBoxStat;
        private string ip = "";
        private UserGroupDB groupDB = new UserGroupDB();
        CommonDataCache cache = CommonDataCache.getInstance();
        List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        public Hashtable map = new Hashtable();
        private CustomerDB customerDB = new CustomerDB();

        public void getGroupList()
        {
            
            big_group_id = RunContext.getInstance().group.group_id;
            if (big_group_id == 0)
            {
                big_group_id = -1;
            }
            map.Clear();
            List<UserGroupInfo> cl = new List<UserGroupInfo>();
            cache.getChildGroupList2(big_group_id, cl);
            map.Add(big_group_id, cl);
            int count = cl.Count;
            for (int i = 0; i < count; i++)
            {
                UserGroupInfo info = cl[i];
                List<UserGroupInfo> l = new List<UserGroupInfo>();
                cache.getChildGroupList2(info.group_id, l);
                if (l.Count > 0)
                {
                    map.Add(info.group_id, l);
                    int size2 = l.Count;
                    for (int i2 = 0; i2 < size2; i2++)
                    {
                        UserGroupInfo info2 = l[i2];
                        List<UserGroupInfo> l2 = new List<UserGroupInfo>();
                        cache.getChildGroupList2(info2.group_id, l2);
                        if (l2.Count > 0)
                        {
                            map.Add(info2.group_id, l2);
                        }
                        int size3 = l2.Count;
                        for (int i3 = 0; i3 < size3; i3++)
                        {
                            UserGroupInfo info3 = l2[i3];
                            List<UserGroupInfo> l3 = new List<UserGroupInfo>();
                            cache.getChildGroupList2(info3.group_id, l3);
                            if (l3.Count > 0)
                            {
                                map.Add(info3.group_id, l3);
                            }
                        }
                    }
                }
            }
        }
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string gap = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    gap += " ";
                }
                gap += "∟";
            }
            UserGroupInfo ginfo = new UserGroupInfo();
            ginfo.group_id = info.group_id;
            ginfo.is_stat_score = info.is_stat_score;
            ginfo.only_first_deal = info.only_first_deal;
            ginfo.order_kind_id = info.order_kind_id;
            ginfo.order_kind_name = info.order_kind_name;
            ginfo.parent_id = info.parent_id;
            ginfo.group_name = gap + info.group_name;
            group_list.Add(ginfo);
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo c in list)
            {
                add_combobox_item(c, level_id + 1);
            }

        }

        /// <summary>
        /// 列出是group的所有下级group
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> cl = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo item in cl)
            {
                list.Add(item.group_id);
                getChildGroupList(item.group_id, list);
            }
        }
        /// <summary>
        /// 列出所有部门人员（包括孙部门）
        /// </summary>
        private void getUserList(int group_id, List<UserInfoInfo> user_list)
        {
            if (group_id == 0)
            {
                group_id = this.big_group_id;
            }
            List<int> list = new List<int>();
            getChildGroupList(group_id, list);
            list.Add(group_id);
            cache.getUserListByGroup(list, user_list);
        } 
		public CallTelphoneMyGroupListForm()
		{
            ip = new ClientConfig().host;
            ps = 20;
            p = 0;
            total_page = 0;
            db = new CallTelphoneDB();
			InitializeComponent();
			// Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
			System.IntPtr handle = this.dataGridView_CallTelphone.Handle;
            //确定下拉列表
            getGroupList();
            init();
            check_privi();
            search();
        }

        /// <summary>
        /// 下列哪些操作
        /// </summary>
        private void check_privi()
        {
            if (!cache.hasPrivi(504))
            {
                this.toolStripPlayWav.Visible = false;
                this.ToolStripMenuPlayWav.Visible = false;
            }
            if (!cache.hasPrivi(502))
            {
                toolDelete.Visible = false;
                DeleteToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(503))
            {
                toolDeleteMore.Visible = false;
                ToolBatDelete.Visible = false;
            }
            if (!cache.hasPrivi(507))
            {
                toolStripButtonCustomerDetail.Visible = false;
                ToolStripMenuItemCustomerDetail.Visible = false;
            }
            if (!cache.hasPrivi(505))
            {
                toolStripButtonPlayWav.Visible = false;
                ToolStripMenuItemPlayWav.Visible = false;
            }
            if (!cache.hasPrivi(506))
            {
                toolStripButtonDeleteWav.Visible = false;
                ToolStripMenuItemDeleteWav.Visible = false;
            }
            if (!cache.hasPrivi(526))
            {
                toolDail.Visible = false;
                ToolStripMenuItemDail.Visible = false;
            }
            if (!cache.hasPrivi(2114))
            {
                this.ToolStripMenuItemRecommend.Visible = false;
                this.toolStripButtonRecommend.Visible = false;
            }

            
        }
        private void init()
        {
            //status列表
            List<CallStatusInfo> list = new List<CallStatusInfo>();
            CallStatusInfo status = new CallStatusInfo();
            status.status_id = -1;
            status.status_name = "-状态-";
            list.Add(status);
            status = new CallStatusInfo();
            status.status_id = 0;
            status.status_name = "已接来电";
            list.Add(status);
            status = new CallStatusInfo();
            status.status_id = 1;
            status.status_name = "未接来电";
            list.Add(status);
            status = new CallStatusInfo();
            status.status_id = 2;
            status.status_name = "拨出未接";
            list.Add(status);
            status = new CallStatusInfo();
            status.status_id = 3;
            status.status_name = "已拨电话";
            list.Add(status);
            this.comboBoxStatus.DataSource = list;
            this.comboBoxStatus.DisplayMember = "status_name";
            this.comboBoxStatus.ValueMember = "status_id";
            this.comboBoxStatus.Refresh();

            //property列表
            List<AttributeInfo> prop_list = new List<AttributeInfo>();
            AttributeInfo ainfo = new AttributeInfo();
            ainfo.val = -1;
            ainfo.name = "-不限-";
            prop_list.Add(ainfo);
            ainfo = new AttributeInfo();
            ainfo.val = 0;
            ainfo.name = "新号码";
            prop_list.Add(ainfo);
            ainfo = new AttributeInfo();
            ainfo.val = 1;
            ainfo.name = "旧号码";
            prop_list.Add(ainfo);
            comboBoxProperty.DataSource = prop_list;
            this.comboBoxProperty.DisplayMember = "name";
            this.comboBoxProperty.ValueMember = "val";
            List<UserInfoInfo> ulist = new List<UserInfoInfo>();
            UserInfoInfo u_info = new UserInfoInfo();
            u_info.user_id = -1;
            u_info.real_name = "-用户-";
            ulist.Add(u_info);
            getUserList(big_group_id, ulist);
            comboBoxUserId.DataSource = ulist;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";
            if ((map != null) && (map.Count > 0) && map.ContainsKey(this.big_group_id))
            {
                List<UserGroupInfo> plist = (List<UserGroupInfo>)map[this.big_group_id];
                int level_id = 1;
                foreach (UserGroupInfo item in plist)
                {
                    add_combobox_item(item, level_id);
                }
            }
            group_list.Insert(0, RunContext.getInstance().group);
            comboBoxGroupList.DataSource = group_list;
            this.comboBoxGroupList.DisplayMember = "group_name";
            this.comboBoxGroupList.ValueMember = "group_id";
        }

        public void search()
        {
            if (list == null)
            {
                list = new List<CallTelphoneInfo>();
            }
            else
            {
                list.Clear();
            }
            string telephone = searchBox.Text;
            if ((telephone == null) || (telephone.Trim().Equals("")))
            {
                telephone = null;
            } 
            if (Tools.IsNumber(searchBox.Text)
                && !cache.hasPrivi(1306)
                && searchBox.Text.Length < Config.TELEPHONE_SEARCH_LOWER_LEGNTH
                && Tools.getTelephoneKind(searchBox.Text) == TelephoneKind.INVALID)
            {
                CrmMessageBox.Show("输入的电话号码非法", "提醒窗口", MessageBoxButtons.OK);
                return;      
            }
            string begin_date_s = null;
            try
            {
                System.DateTime begin_date = dateTimeBegin.Value;                
                begin_date_s = begin_date.ToString("yyyy-MM-dd");                
            }
            catch(System.Exception ex)
            {
            }
            string end_date_s = null;
            try
            {
                System.DateTime end_date = dateTimeEnd.Value;                
                end_date_s = end_date.ToString("yyyy-MM-dd");
            }
            catch(System.Exception ex)
            {
            }            
            int status_id = -1;
            try
            {
                status_id = System.Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch(System.Exception ex)
            {
            }

            int tel_prop = -1;
            try
            {
                tel_prop = System.Convert.ToInt32(comboBoxProperty.SelectedValue);
            }
            catch { }
    
            int user_id = -1;
            try
            {
                user_id = System.Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch { }

            int talk_seconds = 0;
            try
            {
               talk_seconds = System.Convert.ToInt32(textBoxTalkTimes.Text);
            }
            catch { }
            //查找当前组和下级组
            List<int> group_id_list = new List<int>();
            int group_id = 0;
            try
            {
                group_id = System.Convert.ToInt32(comboBoxGroupList.SelectedValue);
            }
            catch (System.Exception ex)
            {
            }
            if (group_id <= 0)
            {
                group_id = this.big_group_id;
            }
            group_id_list.Add(group_id);
            getChildGroupList(group_id, group_id_list);
            int count = db.searchCountByGroup(telephone, status_id, tel_prop, group_id_list, user_id, talk_seconds, begin_date_s, end_date_s);
            total_page = count / ps;
            if ((count % ps) > 0)
            {
                total_page++;
            }
            if (p > (total_page - 1))
            {
                p = total_page - 1;
            }
            int sum = db.searchSumByGroup(telephone, status_id, tel_prop, group_id_list, user_id, talk_seconds, begin_date_s, end_date_s);

            this.toolTotalCount.Text = "共:" + count + "条,累计时长:" + Tools.getTimeDescribe(sum);
            this.toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            dataGridView_CallTelphone.DataSource = null;
            if(count == 0)
                return;
            db.searchByGroup(telephone, status_id, tel_prop, group_id_list, user_id, talk_seconds, begin_date_s, end_date_s, list, ps, p);
            CallTelphoneInfo info;
            UserCannelIpDB udb = new UserCannelIpDB();
            int i = list.Count;
            for (int j = 0; j < i; j++)
            {
                info = (CallTelphoneInfo)list[j];
                if (info.direction == 0)
                {
                    if (info.talk_time == 0)
                    {
                        info.direction_name = "未接来电";
                    }
                    else
                    {
                        info.direction_name = "已接电话";
                    }
                }
                else
                {
                    if (info.talk_time > 0)
                    {
                        info.direction_name = "已拨电话";
                    }
                    else
                    {
                        info.direction_name = "拨出未接";
                    }
                }
                info.user_name = cache.getUserRealName(info.user_id);
                info.customer_name = customerDB.getCustomerName(info.customer_id);
                if (info.direction == 0)
                {
                    if (!RunContext.getInstance().has_list_view_telephone_priv)
                    {
                        //不能看
                        info.from_telephone = Tools.encodeTel(info.from_telephone);                        
                    }
                    if (Config.CALL_TELEPHONE_LIST_ENCRYPT_BOTH_SIDE_TELEPHONE)
                    {
                        if (!RunContext.getInstance().has_list_view_telephone_priv)
                        {
                            //不能看
                            info.to_telephone = Tools.encodeTel(info.to_telephone);
                        }
                    }
                }
                else
                {
                    //不能看
                    if (!RunContext.getInstance().has_list_view_telephone_priv)
                    {
                        //不能看
                        info.to_telephone = Tools.encodeTel(info.to_telephone);
                    }
                    if (Config.CALL_TELEPHONE_LIST_ENCRYPT_BOTH_SIDE_TELEPHONE)
                    {
                        if (!RunContext.getInstance().has_list_view_telephone_priv)
                        {
                            //不能看
                            info.from_telephone = Tools.encodeTel(info.from_telephone);
                        }
                    }
                }

            }

            int display_index = 0;
            dataGridView_CallTelphone.DataSource = list;
            dataGridView_CallTelphone.Columns["fee_minutes"].Visible = false;
            dataGridView_CallTelphone.Columns["tel_id"].Visible = false;
            dataGridView_CallTelphone.Columns["end_date"].Visible = false;
            dataGridView_CallTelphone.Columns["trunk_cannel_id"].Visible = false;
            dataGridView_CallTelphone.Columns["direction"].HeaderText = "direction";
            dataGridView_CallTelphone.Columns["direction"].Visible = false;
            dataGridView_CallTelphone.Columns["direction_name"].HeaderText = "状态";
            dataGridView_CallTelphone.Columns["direction_name"].DisplayIndex = display_index++;

            dataGridView_CallTelphone.Columns["direction_name"].Width = 60;
            dataGridView_CallTelphone.Columns["from_telephone"].HeaderText = "主叫号码";
            dataGridView_CallTelphone.Columns["from_telephone"].Width = 90;
            dataGridView_CallTelphone.Columns["from_telephone"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["to_telephone"].HeaderText = "被叫号码";
            dataGridView_CallTelphone.Columns["to_telephone"].Width = 90;
            dataGridView_CallTelphone.Columns["to_telephone"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["customer_id"].HeaderText = "customer_id";
            dataGridView_CallTelphone.Columns["customer_id"].Visible = false;
            dataGridView_CallTelphone.Columns["customer_name"].HeaderText = "客户名";
            dataGridView_CallTelphone.Columns["customer_name"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["customer_name"].Width = 70;

            dataGridView_CallTelphone.Columns["call_date"].HeaderText = "通话时间";
            dataGridView_CallTelphone.Columns["call_date"].ReadOnly = true;
            dataGridView_CallTelphone.Columns["call_date"].Width = 130;
            dataGridView_CallTelphone.Columns["call_date"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["user_id"].HeaderText = "user_id";
            dataGridView_CallTelphone.Columns["user_id"].Visible = false;
            dataGridView_CallTelphone.Columns["user_name"].HeaderText = "员工";
            dataGridView_CallTelphone.Columns["user_name"].Width = 60;
            dataGridView_CallTelphone.Columns["user_name"].DisplayIndex = display_index++;

            dataGridView_CallTelphone.Columns["wav_file"].Visible = false;
            dataGridView_CallTelphone.Columns["wav_file"].ReadOnly = true;
            dataGridView_CallTelphone.Columns["wav_file"].Width = 120;
            dataGridView_CallTelphone.Columns["wav_file"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["user_cannel_id"].HeaderText = "内线";
            dataGridView_CallTelphone.Columns["user_cannel_id"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["user_cannel_id"].Width = 50;
            if (cache.hasPrivi(1307))
            {
                dataGridView_CallTelphone.Columns["talk_time"].HeaderText = "通话时长(秒)";
                dataGridView_CallTelphone.Columns["talk_time"].DisplayIndex = display_index++;
                dataGridView_CallTelphone.Columns["talk_time"].Width = 100;
            }
            else
            {
                dataGridView_CallTelphone.Columns["talk_time"].Visible = false;
            }
            dataGridView_CallTelphone.Columns["server_id"].HeaderText = "服务器ID";
            dataGridView_CallTelphone.Columns["server_id"].Width = 80;
            dataGridView_CallTelphone.Columns["server_id"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["record_type_id"].Visible = false;
            dataGridView_CallTelphone.Columns["record_type"].Visible = false;
            dataGridView_CallTelphone.Columns["status_id"].Visible = false;
            dataGridView_CallTelphone.Columns["status_name"].Visible = false;
            dataGridView_CallTelphone.Columns["store_dir"].Visible = false;
            
            dataGridView_CallTelphone.Columns["has_stop_word"].Visible = false;
            dataGridView_CallTelphone.Columns["has_stop_word_describe"].Visible = false;
            dataGridView_CallTelphone.Columns["wav_to_text"].Visible = false;
            
            dataGridView_CallTelphone.Columns["wait_seconds"].HeaderText = "等待时长(S)";
            dataGridView_CallTelphone.Columns["wait_seconds"].Width = 120;
            dataGridView_CallTelphone.Columns["wait_seconds"].DisplayIndex = display_index++;
        }        

        void searchButton_Click(object sender, System.EventArgs e)
        {
            dataGridView_CallTelphone.DataSource = null;
            p = 0;
            search();
        }

        void DeleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGridViewRow row = dataGridView_CallTelphone.CurrentRow;
            if(row == null)
            return;
            int index = row.Index;
            if(CrmMessageBox.Show("你确认要删除所选择的通话录音吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            CallTelphoneInfo info = (CallTelphoneInfo)list[index];
            int count=db.delete(info.tel_id);
            LogUtils.deleteLog(count, "通话录音", info.tel_id);
            dataGridView_CallTelphone.DataSource = null;
            search();

        }

        void toolPrev_Click(object sender, System.EventArgs e)
        {            
            if(p > 0)
            {
                p--;
                dataGridView_CallTelphone.DataSource = null;
                search();
            }

        }

        void toolNext_Click(object sender, System.EventArgs e)
        {            
            if(p < (total_page - 1))
            {
                p++;
                dataGridView_CallTelphone.DataSource = null;
                search();
            }

        }

        void ToolBatDelete_Click(object sender, System.EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_CallTelphone.SelectedRows;
            if(rows == null)
            return;
            for(int j = 0;j < rows.Count;j++)
            {
                DataGridViewRow row = rows[j];
                if(row == null)
                    return;
                int index = row.Index;
                CallTelphoneInfo info = (CallTelphoneInfo)list[index];
                db.delete(info.tel_id);
            }
            dataGridView_CallTelphone.DataSource = null;
            search();
        }

        void toolRefresh_Click(object sender, System.EventArgs e)
        {
            dataGridView_CallTelphone.DataSource = null;
            p = 0;
            search();
        }

        void toolStripPlayWav_Click(object sender, System.EventArgs e)
        {
            DataGridViewRow row = dataGridView_CallTelphone.CurrentRow;
            if(row == null)
                return;
            int index = row.Index;
 
            CallTelphoneInfo info = (CallTelphoneInfo)list[index];

            if(info.wav_file.Equals(""))
            {
                CrmMessageBox.Show("没有对应的录音文件，不能下载", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            RecordDownloader.download(info);
        }

        void searchBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }
        /// <summary>
        /// 客户详情
        /// </summary>
        void toolStripLabelCustomerDetail_Click(object sender, System.EventArgs e)
        {
            if (!this.toolStripButtonCustomerDetail.Visible)
            {
                return;
            }
            DataGridViewRow row = dataGridView_CallTelphone.CurrentRow;
            if (row == null)
                return;
            int index = row.Index;

            CallTelphoneInfo info = (CallTelphoneInfo)list[index];
            if (info.tel_id == 0)
            {
                return;
            }

            CallTelphoneInfo tel_info = new CallTelphoneInfo();
            db.get(info.tel_id, tel_info);
            string telephone = "";
            if (info.direction == 0)
            {
                telephone = tel_info.from_telephone;
            }
            else
            {
                telephone = tel_info.to_telephone;
            }
            TelephoneKind kind = Tools.getTelephoneKind(telephone);
            if (kind == TelephoneKind.OUTSIDE_MOBILE)
            {
                string t = telephone.Substring(1);
                telephone = t;
            }
            if (info.customer_id == 0 && customerDB.existAllTelephone(0, telephone))
            {
                info.customer_id = customerDB.getCustomerIDByTelephone(telephone);
            }
            if (info.customer_id > 0)
            {
                
                CustomerDetailForm2 c2 = null;
                if (customerDB.existShare(info.customer_id))
                {
                    c2 = new CustomerDetailForm2(info.customer_id, 1);
                }
                else
                {
                    c2 = new CustomerDetailForm2(info.customer_id);
                }
                c2.Text = "客户详情";
                c2.ShowDialog();

                return;
            }
            CommonDataCache cache = CommonDataCache.getInstance();
            if (!cache.hasPrivi(255))
            {
                CrmMessageBox.Show("你没有增加新客户的权限,请向管理员申请编号为255的权限", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            DialogResult dialog = CrmMessageBox.Show("没有为该客户建资料，是否现在就为客户增加资料？", "提醒窗口", MessageBoxButtons.YesNo);
            if (dialog == DialogResult.Yes)
            {
                
                CustomerModifyForm c = new CustomerModifyForm(telephone);
                c.Text = "新建客户资料";
                c.ShowDialog();
            }
        }

        void toolDeleteMore_Click(object sender, System.EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_CallTelphone.SelectedRows;
            if(rows == null)
                return;
            if(rows.Count == 0)
                return;
            if(CrmMessageBox.Show("你确认要删除所选择的通话录音吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            for(int j = 0;j < rows.Count;j++)
            {
                DataGridViewRow row = rows[j];
                if(row == null)
                    return;
                int index = row.Index;
                CallTelphoneInfo info = (CallTelphoneInfo)list[index];
                int count = db.delete(info.tel_id);
                LogUtils.deleteLog(count, "通话录音", info.tel_id);
         
            }
            dataGridView_CallTelphone.DataSource = null;
            search();
        }

        void toolStripLabelPlayWav_Click(object sender, System.EventArgs e)
        {
            DataGridViewRow row = dataGridView_CallTelphone.CurrentRow;
            if(row == null)
                return;
            int index = row.Index;
 
            CallTelphoneInfo info = (CallTelphoneInfo)list[index];

            if(info.wav_file.Equals(""))
            {
                CrmMessageBox.Show("没有对应的录音文件，不能播放", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            RecordPlayer.play(info.server_id, info.tel_id, info.wav_file);
        }

        void toolStripLabelDeleteWav_Click(object sender, System.EventArgs e)
        {
            DataGridViewRow row = dataGridView_CallTelphone.CurrentRow;
            if(row == null)
                return;
            int index = row.Index;
 
            CallTelphoneInfo info = (CallTelphoneInfo)list[index];

            if(info.wav_file.Equals(""))
            {
                return;
            }
            if(CrmMessageBox.Show("你确认要删除所选择的录音文件吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            string file_name = info.store_dir + info.wav_file;
            EventHead header = new EventHead();
            header.command_id = CrmEvent.FILE_DELETE_EVENT;
            header.version_id = 2;
            header.need_response = 0;
            int text_byte_count = System.Text.Encoding.ASCII.GetBytes(file_name).Length;
            int data_len = 4 + text_byte_count;
            header.body_size = (uint)(4 + data_len);
            System.Net.Sockets.Socket s = RunContext.getInstance().client;
            MessageBlock block = new MessageBlock((int)header.body_size);
            block.add(data_len);
            block.add(file_name);
            try
            {
                NetTools.send(s, header.toBytes(), 20);
                NetTools.send(s, block.toBytes(), (int)header.body_size);
            }
            catch(System.Exception ex)
            {
                RunContext.getInstance().reconnect();
            }

            CallTelphoneDB db = new CallTelphoneDB();
            db.removeAttach(info.tel_id);
            info.wav_file = "";
            dataGridView_CallTelphone.Refresh();

        }


        /// <summary>
        /// 右击时选中行
        /// </summary>
        void dataGridView_CallTelphone_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
			if(e.Button == MouseButtons.Right
				&& e.ColumnIndex > -1
				&& e.RowIndex > -1)
			{

				DataGridViewSelectedRowCollection rows = dataGridView_CallTelphone.SelectedRows;
				if(rows.Count > 1)
				{
					return ;
				}
				dataGridView_CallTelphone.CurrentCell = dataGridView_CallTelphone[e.ColumnIndex, e.RowIndex];
			}
        }

        void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int wk = System.Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString("d"));
            DateTime firstDayOfWeek = System.DateTime.Now.AddDays(1 - (wk == 0 ? 7 : wk));
            DateTime lastDayOfWeek = firstDayOfWeek.AddDays(6);
            dateTimeBegin.Value = firstDayOfWeek;
            dateTimeEnd.Value = lastDayOfWeek;            
        }

        void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.DateTime tm = System.DateTime.Today;
            dateTimeBegin.Value = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);
            System.DateTime tm2 = System.DateTime.Today;
            DateTime dstart = new DateTime(tm2.Year, System.DateTime.Today.Month, 1);           
            DateTime dend = dstart.AddMonths(1).AddDays(-1);
            dateTimeEnd.Value = dend;
        }

        void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dt = System.DateTime.Now;
            DateTime firstDay = dt.AddMonths(0 - ((dt.Month - 1) % 3));
            DateTime CurrQuarterFirstDate = firstDay.AddDays((double)(1 - dt.Day));
            DateTime CurrQuarterEndDate = CurrQuarterFirstDate.AddMonths(3).AddDays(-1);
            dateTimeBegin.Value = CurrQuarterFirstDate;
            dateTimeEnd.Value = CurrQuarterEndDate;            
        }

        void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.DateTime tm = System.DateTime.Today;
            dateTimeBegin.Value = new DateTime(System.DateTime.Today.Year, 1, 1);
            System.DateTime tm2 = System.DateTime.Today;
            DateTime dstart = new DateTime(tm2.Year, 1, 1);
            DateTime dend = dstart.AddYears(1).AddDays(-1);
            dateTimeEnd.Value = dend;            
        }

        private void toolDail_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_CallTelphone.CurrentRow;
            if (row == null)
                return;
            int index = row.Index;

            CallTelphoneInfo info = (CallTelphoneInfo)list[index];
            CallTelphoneInfo tel_info = new CallTelphoneInfo();
            db.get(info.tel_id, tel_info);
            if (tel_info.direction == 0)
            {
                DailForm dail = new DailForm(info.customer_id, tel_info.from_telephone);
                dail.ShowDialog();
                return;
            }
            DailForm dail1 = new DailForm(info.customer_id, tel_info.to_telephone);
            dail1.ShowDialog();
        }

        void toolEnd_Click(object sender, System.EventArgs e)
        {            
            if (total_page > 1)
            {
                p = total_page - 1;
                dataGridView_CallTelphone.DataSource = null;
                search();
            }

        }

        void dataGridView_CallTelphone_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            int size = list.Count;
            for (int i = 0; i < size; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        void comboBoxGroupList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = System.Convert.ToInt32(comboBoxGroupList.SelectedValue);
            }
            catch (System.Exception ex)
            {
            }
            List<UserInfoInfo> ulist=new List<UserInfoInfo>();
            UserInfoInfo u_info = new UserInfoInfo();
            u_info.user_id =-1;
            u_info.real_name="-用户-";
            ulist.Add(u_info);
            if (group_id <= 0)
            {
                group_id = this.big_group_id;
            }
            getUserList(group_id, ulist);
            comboBoxUserId.DataSource = ulist;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";
        }

        private void toolStripButtonRecommend_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_CallTelphone.CurrentRow;
            if (row == null)
                return;
            int index = row.Index;

            CallTelphoneInfo info = (CallTelphoneInfo)list[index];
            if (info.tel_id == 0)
            {
                return;
            }
            CallTelephoneRecommendModifyForm recommend = new CallTelephoneRecommendModifyForm(info.tel_id);
            recommend.ShowDialog();
        }

        void dateTimeEnd_ValueChanged(object sender, System.EventArgs e)
        {
            
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required by the Windows Form Designer.
		/// It contains the information about the controls.
		/// Do not edit this method;
		/// instead use Forms and Controls Designer.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleDocking.CallTelphoneMyGroupListForm));
            this.dataGridView_CallTelphone = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_CallTelphone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuPlayWav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCustomerDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteWav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPlayWav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDail = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRecommend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
            this.toolStripPlayWav = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPlayWav = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteWav = new System.Windows.Forms.ToolStripButton();
            this.toolDail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCustomerDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRecommend = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxStat = new System.Windows.Forms.CheckBox();
            this.textBoxTalkTimes = new System.Windows.Forms.TextBox();
            this.comboBoxGroupList = new System.Windows.Forms.ComboBox();
            this.comboBoxProperty = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelphone)).BeginInit();
            this.contextMenuStrip_CallTelphone.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_CallTelphone
            // 
            this.dataGridView_CallTelphone.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(242)));
            this.dataGridView_CallTelphone.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_CallTelphone.ColumnHeadersHeight = 27;
            this.dataGridView_CallTelphone.ContextMenuStrip = this.contextMenuStrip_CallTelphone;
            this.dataGridView_CallTelphone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_CallTelphone.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_CallTelphone.Name = "dataGridView_CallTelphone";
            this.dataGridView_CallTelphone.ReadOnly = true;
            this.dataGridView_CallTelphone.RowHeadersWidth = 25;
            this.dataGridView_CallTelphone.RowTemplate.Height = 23;
            this.dataGridView_CallTelphone.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CallTelphone.Size = new System.Drawing.Size(790, 226);
            this.dataGridView_CallTelphone.TabIndex = 0;
            this.dataGridView_CallTelphone.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CallTelphone_CellMouseDown);
            this.dataGridView_CallTelphone.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CallTelphone_DataBindingComplete);
            this.dataGridView_CallTelphone.DoubleClick += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
            // 
            // contextMenuStrip_CallTelphone
            // 
            this.contextMenuStrip_CallTelphone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteToolStripMenuItem,
            this.ToolBatDelete,
            this.ToolStripMenuPlayWav,
            this.ToolStripMenuItemCustomerDetail,
            this.ToolStripMenuItemDeleteWav,
            this.ToolStripMenuItemPlayWav,
            this.ToolStripMenuItemDail,
            this.ToolStripMenuItemRecommend});
            this.contextMenuStrip_CallTelphone.Name = "contextMenuStrip_CallTelphone";
            this.contextMenuStrip_CallTelphone.Size = new System.Drawing.Size(149, 180);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new System.Drawing.Size(148, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Click += new System.EventHandler(this.toolDeleteMore_Click);
            // 
            // ToolStripMenuPlayWav
            // 
            this.ToolStripMenuPlayWav.Name = "ToolStripMenuPlayWav";
            this.ToolStripMenuPlayWav.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuPlayWav.Text = "下载录音";
            this.ToolStripMenuPlayWav.Click += new System.EventHandler(this.toolStripPlayWav_Click);
            // 
            // ToolStripMenuItemCustomerDetail
            // 
            this.ToolStripMenuItemCustomerDetail.Name = "ToolStripMenuItemCustomerDetail";
            this.ToolStripMenuItemCustomerDetail.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemCustomerDetail.Text = "客户详情";
            this.ToolStripMenuItemCustomerDetail.Click += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
            // 
            // ToolStripMenuItemDeleteWav
            // 
            this.ToolStripMenuItemDeleteWav.Name = "ToolStripMenuItemDeleteWav";
            this.ToolStripMenuItemDeleteWav.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemDeleteWav.Text = "删除录音文件";
            this.ToolStripMenuItemDeleteWav.Click += new System.EventHandler(this.toolStripLabelDeleteWav_Click);
            // 
            // ToolStripMenuItemPlayWav
            // 
            this.ToolStripMenuItemPlayWav.Name = "ToolStripMenuItemPlayWav";
            this.ToolStripMenuItemPlayWav.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemPlayWav.Text = "播放录音";
            this.ToolStripMenuItemPlayWav.Click += new System.EventHandler(this.toolStripLabelPlayWav_Click);
            // 
            // ToolStripMenuItemDail
            // 
            this.ToolStripMenuItemDail.Name = "ToolStripMenuItemDail";
            this.ToolStripMenuItemDail.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemDail.Text = "回拨";
            this.ToolStripMenuItemDail.Click += new System.EventHandler(this.toolDail_Click);
            // 
            // ToolStripMenuItemRecommend
            // 
            this.ToolStripMenuItemRecommend.Name = "ToolStripMenuItemRecommend";
            this.ToolStripMenuItemRecommend.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemRecommend.Text = "推荐给大家";
            this.ToolStripMenuItemRecommend.Click += new System.EventHandler(this.toolStripButtonRecommend_Click);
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
            this.toolDelete,
            this.toolDeleteMore,
            this.toolStripPlayWav,
            this.toolStripButtonPlayWav,
            this.toolStripButtonDeleteWav,
            this.toolDail,
            this.toolStripButtonCustomerDetail,
            this.toolStripButtonRecommend,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(790, 25);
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
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new System.Drawing.Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new System.Drawing.Size(60, 22);
            this.toolDeleteMore.Text = "批量删除";
            this.toolDeleteMore.Click += new System.EventHandler(this.toolDeleteMore_Click);
            // 
            // toolStripPlayWav
            // 
            this.toolStripPlayWav.Name = "toolStripPlayWav";
            this.toolStripPlayWav.Size = new System.Drawing.Size(60, 22);
            this.toolStripPlayWav.Text = "下载录音";
            this.toolStripPlayWav.Click += new System.EventHandler(this.toolStripPlayWav_Click);
            // 
            // toolStripButtonPlayWav
            // 
            this.toolStripButtonPlayWav.Name = "toolStripButtonPlayWav";
            this.toolStripButtonPlayWav.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonPlayWav.Text = "播放录音";
            this.toolStripButtonPlayWav.Click += new System.EventHandler(this.toolStripLabelPlayWav_Click);
            // 
            // toolStripButtonDeleteWav
            // 
            this.toolStripButtonDeleteWav.Name = "toolStripButtonDeleteWav";
            this.toolStripButtonDeleteWav.Size = new System.Drawing.Size(84, 22);
            this.toolStripButtonDeleteWav.Text = "删除录音文件";
            this.toolStripButtonDeleteWav.Click += new System.EventHandler(this.toolStripLabelDeleteWav_Click);
            // 
            // toolDail
            // 
            this.toolDail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolDail.Image = ((System.Drawing.Image)(resources.GetObject("toolDail.Image")));
            this.toolDail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDail.Name = "toolDail";
            this.toolDail.Size = new System.Drawing.Size(36, 22);
            this.toolDail.Text = "回拨";
            this.toolDail.ToolTipText = "回拨来电";
            this.toolDail.Click += new System.EventHandler(this.toolDail_Click);
            // 
            // toolStripButtonCustomerDetail
            // 
            this.toolStripButtonCustomerDetail.Name = "toolStripButtonCustomerDetail";
            this.toolStripButtonCustomerDetail.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonCustomerDetail.Text = "客户详情";
            this.toolStripButtonCustomerDetail.Click += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
            // 
            // toolStripButtonRecommend
            // 
            this.toolStripButtonRecommend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonRecommend.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRecommend.Image")));
            this.toolStripButtonRecommend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRecommend.Name = "toolStripButtonRecommend";
            this.toolStripButtonRecommend.Size = new System.Drawing.Size(72, 22);
            this.toolStripButtonRecommend.Text = "推荐给大家";
            this.toolStripButtonRecommend.ToolTipText = "把这个录音推荐给大家，让大家分享优秀录音";
            this.toolStripButtonRecommend.Click += new System.EventHandler(this.toolStripButtonRecommend_Click);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxStat);
            this.panel1.Controls.Add(this.textBoxTalkTimes);
            this.panel1.Controls.Add(this.comboBoxGroupList);
            this.panel1.Controls.Add(this.comboBoxProperty);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.comboBoxStatus);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 82);
            this.panel1.TabIndex = 3;
            // 
            // checkBoxStat
            // 
            this.checkBoxStat.AutoSize = true;
            this.checkBoxStat.Location = new System.Drawing.Point(636, 18);
            this.checkBoxStat.Name = "checkBoxStat";
            this.checkBoxStat.Size = new System.Drawing.Size(48, 16);
            this.checkBoxStat.TabIndex = 5;
            this.checkBoxStat.Text = "统计";
            this.checkBoxStat.UseVisualStyleBackColor = true;
            // 
            // textBoxTalkTimes
            // 
            this.textBoxTalkTimes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTalkTimes.Location = new System.Drawing.Point(537, 46);
            this.textBoxTalkTimes.Name = "textBoxTalkTimes";
            this.textBoxTalkTimes.Size = new System.Drawing.Size(50, 21);
            this.textBoxTalkTimes.TabIndex = 9;
            this.textBoxTalkTimes.WordWrap = false;
            this.textBoxTalkTimes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // comboBoxGroupList
            // 
            this.comboBoxGroupList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupList.FormattingEnabled = true;
            this.comboBoxGroupList.Location = new System.Drawing.Point(205, 16);
            this.comboBoxGroupList.Name = "comboBoxGroupList";
            this.comboBoxGroupList.Size = new System.Drawing.Size(141, 20);
            this.comboBoxGroupList.TabIndex = 2;
            this.comboBoxGroupList.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroupList_SelectedIndexChanged);
            // 
            // comboBoxProperty
            // 
            this.comboBoxProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProperty.FormattingEnabled = true;
            this.comboBoxProperty.Location = new System.Drawing.Point(537, 16);
            this.comboBoxProperty.Name = "comboBoxProperty";
            this.comboBoxProperty.Size = new System.Drawing.Size(88, 20);
            this.comboBoxProperty.TabIndex = 4;
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(396, 16);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(90, 20);
            this.comboBoxUserId.TabIndex = 3;
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(65, 46);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(88, 20);
            this.comboBoxStatus.TabIndex = 6;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(396, 46);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 8;
            this.dateTimeEnd.ValueChanged += new System.EventHandler(this.dateTimeEnd_ValueChanged);
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(205, 46);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(358, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "到：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(588, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "秒以上";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(497, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "时长：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(166, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "时间：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(86)), ((System.Byte)(155)));
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(636, 45);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 10;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(65, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(88, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(497, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "特征：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(166, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "部门：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(358, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "人员：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "状态：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "电话：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_CallTelphone);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 82);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(790, 226);
            this.panel2.TabIndex = 4;
            // 
            // CallTelphoneMyGroupListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(242)));
            this.ClientSize = new System.Drawing.Size(790, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CallTelphoneMyGroupListForm";
            this.Tag = "54";
            this.Text = "CallTelphone List";

            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelphone)).EndInit();
            this.contextMenuStrip_CallTelphone.ResumeLayout(false);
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
