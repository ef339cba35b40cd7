/*
 * Runs the customer list's grid commands and fills in the display fields of each customer record.
 * Every row action maps a grid row's Index straight into this.list, so the grid rows and the list
 * must stay in the same order. The actions collect customer ids from those entries and then open
 * another form, call db, or export. Most changes end with toolRefresh_Click, which clears the
 * grid's DataSource and calls search. The paging buttons change the shared zero-based page index p
 * before that same reload. supply turns raw ids and flags into display text through cache and
 * masks contact fields the user may not see, the text export writes the chosen rows, page, search
 * result or whole table to a file, and write_excel_title lays out spreadsheet header rows.
 */
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class CustomerListForm : Form
    {
        /// <summary>
        /// Fills the display-only fields of one CustomerInfo in place from its ids and flags, and
        /// overwrites some raw fields (four dates, telephone, email, qq, weixin, addr) with blanked
        /// or masked text. ModifyToolStripMenuItem_Click passes the object to db.get before calling
        /// this again.
        /// </summary>
        private void supply(CustomerInfo customer)
        {
            customer.vip_name = cache.getVipName(customer.vip_id);
            // has_join values 1 and 0 get their own labels, and any other value gets the default
            // label.
            if (customer.has_join == 1)
            {
                customer.has_join_name = "有";
            }
            else if (customer.has_join == 0)
            {
                customer.has_join_name = "没";
            }
            else
            {
                customer.has_join_name = "默认";
            }
            customer.join_version_name = cache.getJoinVersionName(customer.join_version_id);
            // Date fields whose text begins with "1970" are shown as empty. These StartsWith calls
            // require the four date strings to be non-null.
            if (customer.join_version_time.StartsWith("1970"))
            {
                customer.join_version_time = "";
            }
            if (customer.vip_exten_date.StartsWith("1970"))
            {
                customer.vip_exten_date = "";
            }
            if (customer.vip_over_date.StartsWith("1970"))
            {
                customer.vip_over_date = "";
            }
            if (customer.vip_start_date.StartsWith("1970"))
            {
                customer.vip_start_date = "";
            }
            // A status of -1 leaves status_name untouched, so it keeps whatever value it already
            // held.
            if (customer.status != -1)
            {
                //跟进状态定义
                customer.status_name = cache.getCustomerStatusDefine(customer.status);
            }
            // customer_property is first reset from property_id and then extended with the child
            // name in parentheses when ad_tel_id is positive. For example, property name P and
            // child name C give "P(C)".
            customer.customer_property = cache.getCustomerProperty(customer.property_id);
            if (customer.ad_tel_id > 0)
            {
                customer.ad_tel_name = cache.getChildPropertyName(customer.ad_tel_id);
                customer.customer_property = customer.customer_property + "(" + customer.ad_tel_name + ")";
            }
            // alloc_user combines the owner's real name and the group name in the form
            // "name(group)".
            customer.alloc_user = cache.getUserRealName(customer.current_user_id) + "(" + cache.getGroupName(customer.group_id) + ")";
            // The telephone is masked only for users without the list telephone privilege. Among
            // those users, anyone with has_view_neay_30_days_tele still sees numbers of customers
            // registered 30 days ago or less. A reg_date 31 days back gives 31 > 30, so that
            // number is masked.
            if (!RunContext.getInstance().has_list_view_telephone_priv)
            {
                if ((!has_view_neay_30_days_tele) || (Tools.diff_now_days(customer.reg_date) > 30))
                {
                    customer.telephone = Tools.encodeTel(customer.telephone);
                }
            }
            // Without the address privilege, the full address is replaced by the province name
            // alone.
            if (!has_priv_view_addr)
            {
                customer.addr = CityCache.getInstance().getProvinceName(customer.province_id);
            }
            customer.source_name = cache.getCustomerSource(customer.source_id);
            // Email, QQ and weixin are each gated by their own privilege number and masked with
            // the same encodeTel routine used for phones.
            if (!cache.hasPrivi(2019))
            {
                customer.email = Tools.encodeTel(customer.email);
            }
            if (!cache.hasPrivi(2020))
            {
                customer.qq = Tools.encodeTel(customer.qq);
            }
            if (!cache.hasPrivi(2021))
            {

                customer.weixin = Tools.encodeTel(customer.weixin);
            }

            customer.platform_id_str = cache.getPlatFormName(customer.platform_id);
            // The child source name is appended in parentheses only when child_source_id is
            // positive. source_name was reset just above, so the suffix appears once per call.
            if (customer.child_source_id > 0)
            {
                customer.source_name = customer.source_name + "(" + cache.getChildSourceName(customer.child_source_id) + ")";
            }


            // is_weixin and is_weixin_agree follow the same three-way pattern: 1 and 0 map to
            // fixed labels, and any other value maps to an empty string.
            if (customer.is_weixin == 1)
            {
                customer.is_weixin_s = "有微信";
            }
            else if (customer.is_weixin == 0)
            {
                customer.is_weixin_s = "无微信";
            }
            else
            {
                customer.is_weixin_s = "";
            }

            if (customer.is_weixin_agree == 1)
            {
                customer.is_weixin_agree_s = "微信已通过";
            }
            else if (customer.is_weixin_agree == 0)
            {
                customer.is_weixin_agree_s = "微信未通过";
            }
            else
            {
                customer.is_weixin_agree_s = "";
            }

            // Values 1 to 4 have distinct labels. The value 5 and every other value, including 0
            // and negatives, share the final label.
            switch (customer.rcontact_type)
            {
                case 1:
                    customer.rcontact_type_name = "微信好友";
                    break;
                case 2:
                    customer.rcontact_type_name = "微信群";
                    break;
                case 3:
                    customer.rcontact_type_name = "公众号";
                    break;
                case 4:
                    customer.rcontact_type_name = "系统用户";
                    break;
                case 5:
                    customer.rcontact_type_name = "其他";
                    break;
                default:
                    customer.rcontact_type_name = "其他";
                    break;
            }

            // When Config.IS_CLASSIFY_ENCRYPT is on, the telephone is also masked per property
            // through cache.showTelEncrypt, independent of the privilege checks above.
            if (Config.IS_CLASSIFY_ENCRYPT)
            {
                customer.telephone = cache.showTelEncrypt(customer.property_id) ? Tools.encodeTel(customer.telephone) : customer.telephone;
            }
            // The owner nickname comes from CommonDataCache, while the owner weixin number comes
            // from cache. Both are keyed by owner_uin.
            customer.owner_weixin_nickname = CommonDataCache.getInstance().getWeixinNickName(customer.owner_uin);

            customer.owner_weixin_number = cache.getWeixinNumber(customer.owner_uin);

            customer.first_user_name = cache.getUserRealName(customer.first_user_id);

        }

        /// <summary>
        /// Edits the current row's customer in a modal CustomerModifyForm. Editing is refused when
        /// the customer's status definition has disable_modify == 1 and the user lacks privilege
        /// 2270. Because ShowDialog blocks, the reload below runs only after the form closes,
        /// whether or not anything was saved.
        /// </summary>
        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = this.dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            CustomerInfo customer = this.list[index];
            CustomerStatusDefineInfo test = new CustomerStatusDefineInfo();
            // A new CustomerStatusDefineInfo is filled for each check, so no earlier customer's
            // values are in it.
            cache.getCustomerStatusDefine(customer.status, test);

            if (!cache.hasPrivi(2270) && test.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再修改", "提醒窗口");
                return;
            }

            Form frmModifyCustomer = new CustomerModifyForm(customer.customer_id);
            frmModifyCustomer.Text = "修改客户";
            frmModifyCustomer.ShowDialog();
            // db.get is handed the same CustomerInfo that the grid row shows, and supply then
            // rebuilds its display fields. Refresh repaints the grid without rebinding or calling
            // search, so the current row and page stay where they are.
            db.get(customer.customer_id, customer);
            supply(customer);
            dataGridView_Customer.Refresh();
        }

        /// <summary>
        /// Deletes the single current-row customer after the same status lock check as editing and
        /// a yes/no confirmation. The return value of db.delete goes to the delete log along with
        /// the name and id, and the list is then reloaded.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = this.dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = this.list[index];

            CustomerStatusDefineInfo test = new CustomerStatusDefineInfo();
            cache.getCustomerStatusDefine(customer.status, test);

            // Privilege 2270 bypasses the disable_modify lock for both editing and deleting.
            if (!cache.hasPrivi(2270) && test.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再删除", "提醒窗口");
                return;
            }

            if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int retVal = db.delete(customer.customer_id);
            LogUtils.deleteLog(retVal, "客户:" + customer.customer_name, customer.customer_id);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// p is zero-based, so the first page is 0 and Prev does nothing there. DataSource is
        /// cleared before search so the grid drops the old page's rows.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                dataGridView_Customer.DataSource = null;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // With checkBoxStat checked, Next stops at the last page, total_page - 1. With it
            // unchecked, total_page is not consulted here and p always advances before search
            // runs.
            if (this.checkBoxStat.Checked)
            {
                if (p < total_page - 1)
                {
                    p++;
                    dataGridView_Customer.DataSource = null;
                    search();
                }
            }
            else
            {
                p++;
                dataGridView_Customer.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Deletes every selected customer in one db.delete call. Rows whose customer_id is 0 are
        /// skipped. For a user without privilege 2270, the first locked customer found shows its
        /// name and cancels the whole batch, so nothing is deleted in that case.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            var row_collections = dataGridView_Customer.SelectedRows;
            if (row_collections == null)
            {
                return;
            }

            // The privilege is read once before the loop. When the user has it, status definitions
            // are not looked up at all.
            bool has_priv = cache.hasPrivi(2270);

            List<int> customer_ids = new List<int>();
            for (int i = 0; i < row_collections.Count; i++)
            {
                var row = row_collections[i];
                if (row == null)
                {
                    return;
                }
                int index = row.Index;
                CustomerInfo customer = this.list[index];
                if (customer.customer_id == 0)
                {
                    continue;
                }

                CustomerStatusDefineInfo test = new CustomerStatusDefineInfo();

                if (!has_priv)
                {
                    cache.getCustomerStatusDefine(customer.status, test);
                    if (test.disable_modify == 1)
                    {
                        CrmMessageBox.Show("客户" + customer.customer_name + "已不允许再删除", "提醒窗口");
                        return;
                    }
                }

                customer_ids.Add(customer.customer_id);

            }

            // When only zero-id rows were selected, nothing is confirmed or deleted.
            if (customer_ids.Count == 0)
            {
                return;
            }

            if (CrmMessageBox.Show("你确认要删除所选择的" + customer_ids.Count + "个客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int retVal = db.delete(customer_ids);
            // The log entry records the number of ids and passes 0 as its id, since it covers
            // several customers.
            LogUtils.deleteLog(retVal, "删除客户" + customer_ids.Count + "个", 0);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Shared reload path: clearing DataSource unbinds the grid before search rebinds it. p is
        /// not changed, so the same page is reloaded.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            search();
        }

        /// <summary>
        /// Returns the selected group id, or 0 when nothing is selected or the value cannot be
        /// converted. SelectedValue may be the UserGroupInfo item itself, which WinForms returns
        /// when no ValueMember is in effect, or an already extracted id, so both shapes are
        /// handled.
        /// </summary>
        private int comboBoxGetSelectGroupId()
        {
            int group_id = 0;
            try
            {
                if (comboBoxGroup.SelectedValue != null)
                {
                    if (comboBoxGroup.SelectedValue is UserGroupInfo)
                    {
                        group_id = (comboBoxGroup.SelectedValue as UserGroupInfo).group_id;
                    }
                    else
                    {
                        group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
                    }
                }
            }
            catch (Exception exp)
            {

            }
            return group_id;
        }

        /// <summary>
        /// Rebuilds the user combo for the chosen group. The list always starts with a placeholder
        /// entry whose user_id is 0. A group id of 0 or less leaves the placeholder as the only
        /// entry.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;

            try
            {
                group_id = comboBoxGetSelectGroupId();
            }
            catch (Exception exp)
            {

            }
            List<UserInfoInfo> atts = new List<UserInfoInfo>();
            UserInfoInfo att = new UserInfoInfo();
            att.user_id = 0;
            att.real_name = "-用户-";
            atts.Add(att);

            if (group_id > 0)
            {
                List<UserInfoInfo> list = cache.getUserListByGroup(group_id);
                atts.AddRange(list);
            }
            // DataSource is assigned first, then DisplayMember and ValueMember name the
            // UserInfoInfo fields real_name and user_id. SelectedValue therefore yields the
            // numeric id that export_txt converts with Convert.ToInt32.
            comboBoxUserId.DataSource = atts;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();
        }

        /// <summary>
        /// Opens one non-modal CustomerDetailForm2 for all selected customers with positive ids.
        /// This menu item follows the toolbar button's visibility, so hiding toolStripButtonDetail
        /// also disables this path. Because the form is opened with Show, the list is not reloaded
        /// afterwards.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.toolStripButtonDetail.Visible)
            {
                return;
            }
            List<int> customer_ids = new List<int>();
            var row_collections = dataGridView_Customer.SelectedRows;
            if (row_collections == null)
            {
                return;
            }
            if (row_collections.Count == 0)
            {
                return;
            }

            for (int i = 0; i < row_collections.Count; i++)
            {
                var row = row_collections[i];
                if (row == null)
                {
                    return;
                }
                int index = row.Index;
                CustomerInfo customer = this.list[index];
                if (customer.customer_id > 0)
                {
                    customer_ids.Add(customer.customer_id);
                }
            }

            if (customer_ids.Count == 0)
            {
                return;
            }

            Form frmCustomerDetail = new CustomerDetailForm2(customer_ids,0);
            frmCustomerDetail.Text = "客户详情";
            frmCustomerDetail.Show();
        }

        /// <summary>
        /// Passes the ids of all selected rows to the modal ReAllocCustomerForm and reloads the
        /// list once the form closes. The reload lets the grid show any changed allocation.
        /// </summary>
        private void ToolStripMenuReAlloc_Click(object sender, EventArgs e)
        {
            var row_collections = dataGridView_Customer.SelectedRows;
            if (row_collections == null)
            {
                return;
            }
            if (row_collections.Count == 0)
            {
                return;
            }
            List<int> customer_ids = new List<int>();
            for (int i = 0; i < row_collections.Count; i++)
            {
                var row = row_collections[i];
                if (row == null)
                {
                    return;
                }
                int index = row.Index;
                CustomerInfo customer = this.list[index];
                customer_ids.Add(customer.customer_id);
            }


            Form frmReAlloc = new ReAllocCustomerForm(customer_ids);
            frmReAlloc.Text = "重新分配客户";
            frmReAlloc.ShowDialog();

            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens a modal DailForm for the current row's customer, and no reload follows.
        /// </summary>
        private void toolStripDail_Click(object sender, EventArgs e)
        {
            var row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            CustomerInfo customer = this.list[index];
            Form form = new DailForm(customer.customer_id);
            form.ShowDialog();
        }

        /// <summary>
        /// Pressing Enter in the search box, telephone box or money box triggers the same reload as
        /// the refresh button, keeping the current p.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.toolRefresh_Click(null, null);
            }
        }

        private void textBoxTelephone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.toolRefresh_Click(null, null);
            }
        }

        private void textBoxMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Opens a modal MobileSendSmsModifyForm for the current row's customer id.
        /// </summary>
        private void toolStripLabelSendSms_Click(object sender, EventArgs e)
        {
            var row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            CustomerInfo customer = this.list[index];

            MobileSendSmsModifyForm frm = new MobileSendSmsModifyForm(customer.customer_id);
            frm.ShowDialog();
        }

        /// <summary>
        /// A right-click on a data cell makes that cell current, so context menu commands that read
        /// CurrentRow act on the clicked row. Header cells have index -1 and are ignored. When more
        /// than one row is selected, the current cell is left untouched so the selection is kept
        /// for batch commands.
        /// </summary>
        private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    var row_collections = dataGridView_Customer.SelectedRows;
                    if (row_collections.Count > 1)
                    {
                        return;
                    }
                    dataGridView_Customer.CurrentCell = dataGridView_Customer[e.ColumnIndex, e.RowIndex];
                }
            }
        }

        /// <summary>
        /// Sets the range to the current Monday-to-Sunday week. DayOfWeek formatted with "d" gives
        /// its number, from 0 for Sunday to 6 for Saturday. Sunday is mapped to 7 so it counts as
        /// the week's last day. Example: a Wednesday gives 3, so btime is 1 - 3 = 2 days back, a
        /// Monday, and etime is 6 days later, a Sunday.
        /// </summary>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int weekNum = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
            DateTime btime = DateTime.Now.AddDays(1 - (weekNum == 0 ? 7 : weekNum));
            DateTime etime = btime.AddDays(6);
            this.dateTimeBegin.Value = btime;
            this.dateTimeEnd.Value = etime;
        }

        /// <summary>
        /// Runs from the first day of the current month to the day before the first of the next
        /// month, which handles months of 28 to 31 days.
        /// </summary>
        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            this.dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Moves back (Month - 1) % 3 months to the quarter's first month, then to day 1, and ends
        /// the day before three months later. Example: month 8, day 15 gives (8 - 1) % 3 = 1, so
        /// month 7 day 15, then 14 days back to month 7 day 1, ending on month 9 day 30.
        /// </summary>
        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime realyDt = DateTime.Now;
            DateTime btime = realyDt.AddMonths(-((realyDt.Month - 1) % 3));
            btime = btime.AddDays(1 - realyDt.Day);
            DateTime etime = btime.AddMonths(3).AddDays(-1);
            this.dateTimeBegin.Value = btime;
            this.dateTimeEnd.Value = etime;
        }

        /// <summary>
        /// Runs from January 1 to December 31 of the current year; the end is found as one year
        /// later minus one day.
        /// </summary>
        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            this.dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        /// <summary>
        /// Jumps to the last zero-based page. With total_page of 1 or less nothing happens, since
        /// the first page is then the only one.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            if (total_page > 1)
            {
                p = total_page - 1;
                dataGridView_Customer.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Reads field, format and range from CustomerExportForm after its modal dialog closes, and
        /// a field of -1 stops the export. Format 1 asks for a .txt file name and writes text
        /// through export_txt, returning whether or not a file was chosen. Every other format goes
        /// to export_excel with the same range and field.
        /// </summary>
        private void toolExport_Click(object sender, EventArgs e)
        {
            Form frm = new CustomerExportForm(true);
            frm.ShowDialog();

            int field = ((CustomerExportForm)frm).field;
            int format = ((CustomerExportForm)frm).format;
            int range = ((CustomerExportForm)frm).range;
            if (field == -1)
            {

                return;
            }

            if (format == 1)
            {
                SaveFileDialog sfileDialog = new System.Windows.Forms.SaveFileDialog();
                // The dialog starts in the process's current directory. With RestoreDirectory
                // false, the folder the user picks can become the current directory afterwards.
                sfileDialog.InitialDirectory = System.Environment.CurrentDirectory;
                sfileDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                sfileDialog.FilterIndex = 1;
                sfileDialog.RestoreDirectory = false;
                if (sfileDialog.ShowDialog() == DialogResult.OK)
                {
                    //调用导出txt方法
                    export_txt(range, field, sfileDialog.FileName);
                    return;
                }
                return;
            }
            export_excel(range, field);
        }

        /// <summary>
        /// Writes one customer as labelled lines followed by a dashed separator. Field 0 puts the
        /// city first and lists only the name and three phones. Field 1 adds address, email, QQ and
        /// weixin after the phones. Field 2 further adds dates, owner, group, contact and deal
        /// figures, source, bank details, id card and notes. Any other field writes nothing. The
        /// city line appears only when city_id is positive.
        /// </summary>
        private void write_txt_customer(StreamWriter sw, int field, CustomerInfo customer)
        {
            UserGroupDB udb = new UserGroupDB();
            CustomerSourceDB sdb = new CustomerSourceDB();
            switch (field)
            {
                case 0:
                    if (customer.city_id > 0)
                    {
                        sw.WriteLine("城市：" + CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    }
                    sw.WriteLine("联系人：" + customer.customer_name);
                    sw.WriteLine("联系电话：" + customer.telephone);
                    sw.WriteLine("传真：" + customer.second_tele);
                    sw.WriteLine("手机：" + customer.third_tele);
                    sw.WriteLine("----------------------------------------");
                    break;
                case 1:
                    sw.WriteLine("联系人：" + customer.customer_name);
                    sw.WriteLine("联系电话：" + customer.telephone);
                    sw.WriteLine("传真：" + customer.second_tele);
                    sw.WriteLine("手机：" + customer.third_tele);
                    if (customer.city_id > 0)
                    {
                        sw.WriteLine("城市：" + CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    }
                    sw.WriteLine("地址：" + customer.addr);
                    sw.WriteLine("Email：" + customer.email);
                    sw.WriteLine("QQ：" + customer.qq);
                    sw.WriteLine("MSN：" + customer.weixin);
                    sw.WriteLine("----------------------------------------");
                    break;
                case 2:
                    sw.WriteLine("联系人：" + customer.customer_name);
                    sw.WriteLine("联系电话：" + customer.telephone);
                    sw.WriteLine("传真：" + customer.second_tele);
                    sw.WriteLine("手机：" + customer.third_tele);
                    if (customer.city_id > 0)
                    {
                        sw.WriteLine("城市：" + CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    }
                    sw.WriteLine("地址：" + customer.addr);
                    sw.WriteLine("Email：" + customer.email);
                    sw.WriteLine("QQ：" + customer.qq);
                    sw.WriteLine("MSN：" + customer.weixin);
                    sw.WriteLine("登记时间：" + customer.reg_date);
                    sw.WriteLine("分配时间：" + customer.alloc_date);
                    // Owner and group names come from cache, while the source name in this block
                    // is read through the CustomerSourceDB created on each call.
                    sw.WriteLine("归属人：" + cache.getUserRealName(customer.current_user_id));
                    sw.WriteLine("归属部门：" + cache.getGroupName(customer.group_id));
                    sw.WriteLine("首次联系时间：" + customer.first_contact_date);
                    sw.WriteLine("最后联系时间：" + customer.last_contact_date);
                    sw.WriteLine("联系次数：" + customer.contact_count);
                    sw.WriteLine("最后交易时间：" + customer.last_deal_date);
                    sw.WriteLine("交易次数：" + customer.deal_times);
                    sw.WriteLine("交易金额：" + customer.total_deal_money);
                    sw.WriteLine("客户来源：" + sdb.getName(customer.source_id));
                    sw.WriteLine("实户帐号：" + customer.real_account);
                    sw.WriteLine("开户行：" + customer.bank_name);
                    sw.WriteLine("银行帐号：" + customer.bank_account);
                    sw.WriteLine("身份证号：" + customer.id_card);
                    sw.WriteLine("备注：" + customer.content);
                    sw.WriteLine("----------------------------------------");
                    break;
            }
        }

        /// <summary>
        /// Exports customers to file_name as text. Range 0 writes the selected rows, 1 the loaded
        /// page in this.list, 2 every page of a search built from the current filter controls, and
        /// 3 all customers page by page. The log entry is prepared first and saved with ldb.add
        /// only after a range completes. An early return for an empty set or an exception skips
        /// logging, and an unrecognised range logs the bare description.
        /// </summary>
        private void export_txt(int range, int field, string file_name)
        {
            UserLogDB ldb = new UserLogDB();
            UserLogInfo linfo = new UserLogInfo();
            linfo.describe = "导出客户资料";
            linfo.operators = "导出";
            linfo.username = RunContext.getInstance().user.real_name;
            switch (range)
            {
                case 0:
                    var row_collections = dataGridView_Customer.SelectedRows;
                    if (row_collections == null || row_collections.Count == 0)
                    {
                        CrmMessageBox.Show("当前没有选择一个客户", "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                    try
                    {
                        // StreamWriter(file_name) creates the file or replaces an existing one,
                        // and each row's entry from this.list is written with write_txt_customer.
                        StreamWriter sw = new StreamWriter(file_name);
                        for (int i = 0; i < row_collections.Count; i++)
                        {
                            var row = row_collections[i];
                            if (row == null)
                            {
                                return;
                            }
                            int index = row.Index;
                            CustomerInfo customer = this.list[index];
                            write_txt_customer(sw, field, customer);
                        }
                        sw.Close();
                        linfo.describe += row_collections.Count + "个客户";
                    }
                    catch (Exception exp)
                    {
                        CrmMessageBox.Show("导出失败：" + exp.Message, "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                    break;
                case 1:
                    if (this.list.Count == 0)
                    {
                        CrmMessageBox.Show("当前搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                    try
                    {
                        StreamWriter sw = new StreamWriter(file_name);
                        foreach (CustomerInfo customer in this.list)
                        {
                            if (customer.customer_id == 0) continue; //合计行
                            write_txt_customer(sw, field, customer);
                        }
                        sw.Close();
                    }
                    catch (Exception exp)
                    {
                        CrmMessageBox.Show("导出失败：" + exp.Message, "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                    // The count added here is this.list.Count, read after the loop.
                    linfo.describe += this.list.Count + "个客户";
                    break;
                case 2:
                    try
                    {
                        string search = searchBox.Text;
                        // Whitespace-only search text becomes null, while the telephone text is
                        // passed on unchanged, even when empty.
                        if (search != null && search.Trim().Equals(""))
                        {
                            search = null;
                        }
                        string telephone = textBoxTelephone.Text;
                        // Each filter falls back to a default when its control value cannot be
                        // converted: 0 for property and money, -1 for user and status.
                        int property_id = 0;
                        try
                        {
                            property_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
                        }
                        catch (Exception exp)
                        {

                        }
                        int begin_money = 0;
                        try
                        {
                            begin_money = Convert.ToInt32(textBoxBeginMoney.Text);
                        }
                        catch
                        {

                        }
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

                        string begintime = null;
                        try
                        {
                            begintime = this.dateTimeBegin.Value.ToString("yyyy-MM-dd");
                        }
                        catch (Exception exp)
                        {
                        }

                        string endtime = null;
                        try
                        {
                            endtime = this.dateTimeEnd.Value.ToString("yyyy-MM-dd");
                        }
                        catch (Exception exp)
                        {
                        }
                        // searchCount sizes the export using the same arguments the page fetches
                        // use. Pages are counted by rounding up: a count of 45 with ps 20 gives 2
                        // full pages plus 1, so 3. This assigns the form's total_page field, which
                        // the paging buttons also read.
                        int count = db.searchCount(search, telephone, property_id, begin_money, user_id, begintime, endtime, status);
                        if (count == 0)
                        {
                            CrmMessageBox.Show("全部搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                            return;
                        }
                        total_page = count / ps;
                        if (count % ps > 0)
                        {
                            total_page++;
                        }
                        StreamWriter sw = new StreamWriter(file_name);
                        for (int i = 0; i < total_page; i++)
                        {
                            List<CustomerInfo> list = new List<CustomerInfo>();
                            // Each page i from 0 is fetched into a fresh list with page size ps
                            // and written straight out, so only one page is held at a time.
                            db.search(search, telephone, property_id, begin_money, user_id, begintime, endtime, status, list, ps, i);
                            foreach (CustomerInfo customer in list)
                            {
                                write_txt_customer(sw, field, customer);
                            }
                        }
                        sw.Close();
                        linfo.describe += count + "个客户";
                    }
                    catch (Exception exp)
                    {
                        CrmMessageBox.Show("导出失败：" + exp.Message, "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                    break;
                case 3:
                    // Counts all customers with db.getCount, ignoring every filter. The page count
                    // here is a local total_page, so the form's field is left as it is.
                    int total = db.getCount();
                    if (total == 0)
                    {
                        CrmMessageBox.Show("系统没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                    try
                    {
                        StreamWriter sw = new StreamWriter(file_name);
                        int total_page = total / ps;
                        if (total % ps > 0)
                        {
                            total_page++;
                        }
                        for (int i = 0; i < total_page; i++)
                        {
                            List<CustomerInfo> list = new List<CustomerInfo>();
                            // getListAll fills one page of up to ps customers for page index i.
                            db.getListAll(list, ps, i);
                            foreach (CustomerInfo customer in list)
                            {
                                write_txt_customer(sw, field, customer);
                            }
                        }
                        sw.Close();
                        linfo.describe += total + "个客户";
                    }
                    catch (Exception exp)
                    {
                        CrmMessageBox.Show("导出失败：" + exp.Message, "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                    break;
            }
            // Reached only when a range finished without returning early.
            ldb.add(linfo);
        }

        /// <summary>
        /// Writes the header cells of one spreadsheet row for the given field level. index++ places
        /// each title in the next column starting at 0, so field 0 fills 5 columns, field 1 fills
        /// 9, field 2 fills 31 and field 3 fills 12. A data row must use the same column order to
        /// line up. Any other field leaves the row without cells.
        /// </summary>
        private void write_excel_title(IRow irow, int field)
        {
            int index = 0;
            switch (field)
            {
                case 0:
                    irow.CreateCell(index++).SetCellValue("城市");
                    irow.CreateCell(index++).SetCellValue("客户名");
                    irow.CreateCell(index++).SetCellValue("电话一");
                    irow.CreateCell(index++).SetCellValue("电话二");
                    irow.CreateCell(index++).SetCellValue("电话三");
                    break;
                case 1:
                    irow.CreateCell(index++).SetCellValue("城市");
                    irow.CreateCell(index++).SetCellValue("客户名");
                    irow.CreateCell(index++).SetCellValue("电话一");
                    irow.CreateCell(index++).SetCellValue("电话二");
                    irow.CreateCell(index++).SetCellValue("电话三");
                    irow.CreateCell(index++).SetCellValue("地址");
                    irow.CreateCell(index++).SetCellValue("Email");
                    irow.CreateCell(index++).SetCellValue("QQ");
                    irow.CreateCell(index++).SetCellValue("微信号");
                    break;
                case 2:
                    irow.CreateCell(index++).SetCellValue("城市");
                    irow.CreateCell(index++).SetCellValue("姓名");
                    irow.CreateCell(index++).SetCellValue("电话一");
                    irow.CreateCell(index++).SetCellValue("电话二");
                    irow.CreateCell(index++).SetCellValue("电话三");
                    irow.CreateCell(index++).SetCellValue("地址");
                    irow.CreateCell(index++).SetCellValue("Email");
                    irow.CreateCell(index++).SetCellValue("QQ");
                    irow.CreateCell(index++).SetCellValue("微信");
                    irow.CreateCell(index++).SetCellValue("分类");
                    irow.CreateCell(index++).SetCellValue("状态");
                    irow.CreateCell(index++).SetCellValue("平台");
                    irow.CreateCell(index++).SetCellValue("登记时间");
                    irow.CreateCell(index++).SetCellValue("分配时间");
                    irow.CreateCell(index++).SetCellValue("归属人");
                    irow.CreateCell(index++).SetCellValue("归属部门");
                    irow.CreateCell(index++).SetCellValue("首次联系时间");
                    irow.CreateCell(index++).SetCellValue("最后联系时间");
                    irow.CreateCell(index++).SetCellValue("联系次数");
                    irow.CreateCell(index++).SetCellValue("首次交易时间");
                    irow.CreateCell(index++).SetCellValue("最后交易时间");
                    irow.CreateCell(index++).SetCellValue("交易次数");
                    irow.CreateCell(index++).SetCellValue("交易金额");
                    irow.CreateCell(index++).SetCellValue("客户来源");
                    irow.CreateCell(index++).SetCellValue("子来源");
                    irow.CreateCell(index++).SetCellValue("子分类");
                    irow.CreateCell(index++).SetCellValue("实户帐号");
                    irow.CreateCell(index++).SetCellValue("开户行");
                    irow.CreateCell(index++).SetCellValue("银行帐号");
                    irow.CreateCell(index++).SetCellValue("身份证号");
                    irow.CreateCell(index++).SetCellValue("备注");
                    break;
                // Field 3 uses a separate service layout: name, three phones, product, service
                // start, end and extension times, fee, creator, owner and group.
                case 3:
                    irow.CreateCell(index++).SetCellValue("客户名称");
                    irow.CreateCell(index++).SetCellValue("电话一");
                    irow.CreateCell(index++).SetCellValue("电话二");
                    irow.CreateCell(index++).SetCellValue("电话三");
                    irow.CreateCell(index++).SetCellValue("服务产品");
                    irow.CreateCell(index++).SetCellValue("服务开始时间");
                    irow.CreateCell(index++).SetCellValue("服务结束时间");
                    irow.CreateCell(index++).SetCellValue("服务延长时间");
                    irow.CreateCell(index++).SetCellValue("服务费");
                    irow.CreateCell(index++).SetCellValue("创建人");
                    irow.CreateCell(index++).SetCellValue("归属人");
                    irow.CreateCell(index++).SetCellValue("归属部门");
                    break;
            }
        }
    }
}
