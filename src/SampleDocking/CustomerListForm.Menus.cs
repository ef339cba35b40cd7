/*
 * Menu and toolbar handlers for the customer grid: each takes the current row or the selected rows
 * and maps every row's Index into this.list to get a CustomerInfo. Status items check an allowed
 * transition through CustomerStatusDefineDB before opening a modal status dialog, and batch items
 * send collected customer ids to this.db (trash, share pool, clear notes, restore) or to a batch
 * dialog. Most handlers that change data finish by calling toolRefresh_Click so the grid reloads.
 * The restore and encrypt-out paths also store SMS records and push an SMS_EVENT packet over the
 * client socket held by RunContext, reconnecting if sending throws. The helpers at the end fill
 * the city and WeChat combo boxes and turn combo selections into ints or strings, falling back to
 * a default when nothing usable is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SampleDocking;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.net;
namespace SampleDocking
{
    public partial class CustomerListForm : Form
    {

        /// <summary>
        /// *实户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemRealAccount_Click(object sender, EventArgs e)
        {
            // Rows are matched to customers by position: row.Index must be a valid index into
            // this.list, so the grid has to show this.list in the same order.
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            // Unlike the other status handlers, this one reloads the customer from the database
            // into a fresh CustomerInfo, so both checks below see stored values rather than the
            // list entry loaded at the last refresh.
            int customer_id = this.list[index].customer_id;
            CustomerInfo info = new CustomerInfo();
            this.db.get(customer_id, info);
            CustomerStatusDefineDB cdb = new CustomerStatusDefineDB();
            // canChangeStatus decides whether the target status may follow the current one; when
            // it returns false the user is told and no dialog opens.
            if (cdb.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_REAL) == false)
            {
                CrmMessageBox.Show("当前状态不能开实户", "提醒窗口");
                return;
            }
            // A second gate for real accounts: customer_is_adv_noraml must accept the stored
            // record, and the message lists the fields it needs (name, address, 18-digit ID
            // number, bank and account).
            if (this.db.customer_is_adv_noraml(info) == false)
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位）、开户行、开户帐号才能开实户", "提醒窗口");
                return;
            }
            // The dialog works from the customer id alone; after it closes, whatever its result,
            // the grid is refreshed so the row shows the current status.
            CompanyStatusRealAccountForm f = new CompanyStatusRealAccountForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// *已入金/首次入金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemCollectionMoney_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            // Here the list entry itself is used, so the status checked is whatever was loaded at
            // the last refresh.
            CustomerInfo info = this.list[index];
            CustomerStatusDefineDB cdb = new CustomerStatusDefineDB();
            if (cdb.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_CONTRACT) == false)
            {
                CrmMessageBox.Show("当前状态不能首次入金/已入金", "提醒窗口");
                return;
            }
            CompanyStatusCollectionMoneyForm f = new CompanyStatusCollectionMoneyForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// *成交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem1Deal_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            CustomerInfo info = this.list[index];
            CustomerStatusDefineDB cdb = new CustomerStatusDefineDB();
            // Same pattern as the other status items: refuse with a message if the transition is
            // not allowed, else open the dialog and refresh.
            if (cdb.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_DEAL) == false)
            {
                CrmMessageBox.Show("当前状态不能转成交", "提醒窗口");
                return;
            }
            CompanyStatusToDealForm f = new CompanyStatusToDealForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// *成为VIP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemToVip_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            CustomerInfo info = this.list[index];
            CustomerStatusDefineDB cdb = new CustomerStatusDefineDB();
            // The VIP transition is checked against the status held in the list entry.
            if (cdb.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_VIP) == false)
            {
                CrmMessageBox.Show("当前状态不能转VIP", "提醒窗口");
                return;
            }
            CompanyStatusToVipForm f = new CompanyStatusToVipForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// *销户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemCancel_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            CustomerInfo info = this.list[index];
            CustomerStatusDefineDB cdb = new CustomerStatusDefineDB();
            // Cancellation follows the same check, dialog and refresh sequence.
            if (cdb.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_CANCEL) == false)
            {
                CrmMessageBox.Show("当前状态不能销户", "提醒窗口");
                return;
            }
            CompanyStatusCancelForm f = new CompanyStatusCancelForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }
        /// <summary>
        ///发送短信
        /// </summary>
        /// <param name="info"></param>
        private void send_sms(SmsInfo info)
        {
            // Builds and sends one SMS_EVENT notification; the SMS text is not written into the
            // packet, which carries the two user ids and three UTF-8 strings, so callers store the
            // SmsInfo with SmsDB.add first and the packet carries the same bill_sn.
            EventHead eh = new EventHead();
            eh.command_id = CrmEvent.SMS_EVENT;
            eh.version_id = 3;
            // No reply is expected, so nothing is read back from the socket after sending.
            eh.need_response = 0;
            // The size is 12 plus the UTF-8 byte length of each string, plus 4 before attach and 4
            // before bill_sn; e.g. empty org_file_name and attach with a 10-byte bill_sn give
            // 12+0+4+0+4+10 = 30.
            int body_size = 12 + System.Text.Encoding.UTF8.GetBytes(info.org_file_name).Length+4+System.Text.Encoding.UTF8.GetBytes(info.attach).Length+4+System.Text.Encoding.UTF8.GetBytes(info.bill_sn).Length;
            // The header value adds another 4, so in the example it is 34; this is both the block
            // capacity and the byte count sent for the body.
            eh.body_size = (UInt32)(4 + body_size);

            MessageBlock mb = new MessageBlock(eh.body_size);
            // The first value written into the body is the inner size (30 in the example), not the
            // header value.
            mb.add(body_size);
            mb.add(info.from_user_id);
            mb.add(info.to_user_id);
            mb.addUtf8(info.org_file_name);
            mb.addUtf8(info.attach);
            mb.addUtf8(info.bill_sn);
            Socket sock = RunContext.getInstance().client;
            try
            {
                // The header goes out as 20 bytes, then the body as eh.body_size bytes; if either
                // send throws, the exception is swallowed and RunContext reconnects, so the
                // notification is not resent and the caller sees no error.
                NetTools.send(sock, eh.toBytes(), 20);
                NetTools.send(sock, mb.toBytes(), (int)eh.body_size);
            }
            catch (Exception)
            {
                RunContext.getInstance().reconnect();
            }
        }
        /// <summary>
        /// *恢复初始状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemRestore_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            // Nothing is changed unless the user answers Yes.
            DialogResult result = CrmMessageBox.Show("你确认要恢复客户至初始状态吗？", "确认窗口", MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
            {
                return;
            }
            int index = row.Index;
            CustomerInfo info = this.list[index];
            // restoreStatus returns a status value that is passed on to the update log.
            int status = this.db.restoreStatus(info.customer_id);

            // A modify-history entry attributed to the logged-in user records the restore
            // alongside the log line.
            CustomerModifyHistoryDB chdb = new CustomerModifyHistoryDB();
            CustomerModifyHistoryInfo chinfo = new CustomerModifyHistoryInfo();
            chinfo.customer_id = info.customer_id;
            chinfo.user_id = RunContext.getInstance().user.user_id;
            chinfo.notes = "客户恢复为初始状态";
            chdb.add(chinfo);
            LogUtils.updateLog(status, "客户:" + info.customer_name + "恢复", info.customer_id);

            // The grid is refreshed before notifying; info still refers to the object taken from
            // the list before the refresh, so the SMS text uses its name and id.
            this.toolRefresh_Click(null, null);

            //恢复初始状态后短信通知 所有者
            SmsDB sidb = new SmsDB();
            SmsInfo new_sms_info = new SmsInfo();
            new_sms_info.from_user_id = RunContext.getInstance().user.user_id;
            new_sms_info.content = RunContext.getInstance().user.real_name + "将客户" + info.customer_name + "(ID:" + info.customer_id + ")的状态恢复为初始状态";
            // When the config flag is set the owner is notified: current_user_id, or first_user_id
            // when no current user is set (0).
            if (Config.CUSTOMER_STATUS_CHANGE_TO_CURRENT_USER_ID)
            {
                if (info.current_user_id == 0)
                {
                    new_sms_info.to_user_id = info.first_user_id;
                }
                else
                {
                    new_sms_info.to_user_id = info.current_user_id;
                }
                // Each recipient gets its own bill number and stored SMS row before its packet is
                // sent.
                new_sms_info.bill_sn = sidb.getBillSN();
                sidb.add(new_sms_info);
                this.send_sms(new_sms_info);
            }
            // The group's configured user, if its id is above 0, is notified too; the same SmsInfo
            // object is reused with a new to_user_id and bill_sn, so with both branches active two
            // records are stored and two packets sent.
            if (RunContext.getInstance().group.customer_status_change_to_user_id > 0)
            {
                new_sms_info.to_user_id = RunContext.getInstance().group.customer_status_change_to_user_id;
                new_sms_info.bill_sn = sidb.getBillSN();
                sidb.add(new_sms_info);
                this.send_sms(new_sms_info);
            }
        }
        /// <summary>
        /// *邮寄合同（申请邮寄合同20、邮寄合同30、已邮寄38）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemContractEms_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            CustomerInfo info = this.list[index];
            CustomerStatusDefineDB cdb = new CustomerStatusDefineDB();
            // Applying for contract mailing is gated by the CUSTOMER_STATUS_BY_APPLY_EMS
            // transition.
            if (cdb.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_APPLY_EMS) == false)
            {
                CrmMessageBox.Show("当前状态不能申请邮寄合同", "提醒窗口");
                return;
            }
            CompanyStatusApplyEmsForm f = new CompanyStatusApplyEmsForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        ///*已邮寄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemAlreadyContractEms_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            CustomerInfo info = this.list[index];
            CustomerStatusDefineDB cdb = new CustomerStatusDefineDB();
            // Confirming a mailed contract needs the CUSTOMER_STATUS_BY_ALREADY_EMS transition to
            // be allowed from the current status.
            if (cdb.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_ALREADY_EMS) == false)
            {
                CrmMessageBox.Show("当前状态不能确认已邮寄合同", "提醒窗口");
                return;
            }
            CompanyStatusAlreadyEmsForm f = new CompanyStatusAlreadyEmsForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        private void toolShare_Click(object sender, EventArgs e)
        {
            // Works on every selected row, not just the current one; an empty selection does
            // nothing.
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null) return;
            if (rows.Count == 0) return;

            List<int> list = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                // A null row ends the whole handler without opening the dialog; the other batch
                // loops in this file behave the same way.
                if (row == null) return;
                int index = row.Index;
                // Ids are collected as they are, including 0.
                CustomerInfo info = this.list[index];
                list.Add(info.customer_id);
            }
            CustomerShareModifyForm f = new CustomerShareModifyForm(list);
            // Only when the share dialog returns OK is the list of shared customers opened as
            // another window; the grid itself is not refreshed here.
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CustomerMyShareListForm f2 = new CustomerMyShareListForm();
                f2.Text = "我共享的客户";
                RunContext.getInstance().application.addOtherWindow(f2.Text, f2);
            }
        }

        private void toolStripButtonBatCustomerTalkback_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null) return;
            List<int> list = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                CustomerInfo info = this.list[index];
                // Rows with customer id 0 are skipped, and if none remain the batch dialog is not
                // opened.
                if (info.customer_id != 0)
                {
                    list.Add(info.customer_id);
                }
            }
            if(list.Count==0) return;
            CustomerTalkbackBatModifyForm f = new CustomerTalkbackBatModifyForm(list);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        private void comboBoxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The city box is unbound first so it never keeps the previous province's cities while
            // the new list is built.
            comboBoxCity.DataSource = null;
            int province_id = 0;
            try
            {
                // During data binding SelectedValue can still be the whole ProvinceInfoInfo item
                // rather than its id; that case, and any value that fails conversion, leaves
                // province_id at 0.
                if (!(this.comboBoxProvince.SelectedValue is ProvinceInfoInfo))
                {
                    province_id = Convert.ToInt32(this.comboBoxProvince.SelectedValue);
                }
            }
            catch (Exception)
            {
            }

            // With no province (0) the city box gets a list holding only the placeholder entry
            // with city_id 0.
            if (province_id == 0)
            {
                List<CityInfoInfo> cities = new List<CityInfoInfo>();
                CityInfoInfo ci = new CityInfoInfo();
                ci.city_id = 0;
                ci.city_name = "-城市-";
                cities.Add(ci);
                this.comboBoxCity.DataSource = cities;
                this.comboBoxCity.DisplayMember = "city_name";
                this.comboBoxCity.ValueMember = "city_id";
                this.comboBoxCity.Refresh();
                return;
            }
            CityCache cc = CityCache.getInstance();
            List<CityInfoInfo> city_list = cc.getCityListByProvince(province_id);
            // If the cache returns null the city box stays unbound.
            if (city_list != null)
            {
                if (city_list.Count > 0)
                {
                    CityInfoInfo first = city_list[0];
                    // The placeholder is inserted into the list returned by getCityListByProvince
                    // only when its first city has a positive id, so a list already starting with
                    // an id-0 entry does not get a second one; an empty list is bound without a
                    // placeholder.
                    if (first.city_id > 0)
                    {
                        CityInfoInfo ci = new CityInfoInfo();
                        ci.city_id = 0;
                        ci.city_name = "-城市-";
                        city_list.Insert(0, ci);
                    }
                }
                this.comboBoxCity.DataSource = city_list;
                this.comboBoxCity.DisplayMember = "city_name";
                this.comboBoxCity.ValueMember = "city_id";
                this.comboBoxCity.Refresh();
            }
        }
        /// <summary>
        /// 扔入无效资源池
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolThrowToTrash_Click(object sender, EventArgs e)
        {
            // Stricter than toolStripMenuItemToTrash: every selected customer with a nonzero id
            // must have a category whose allow_throw_to_trash is 1, and the first failing row
            // aborts the whole batch before anything changes.
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null) return;
            if (rows.Count == 0) return;

            // The first selected row's name stands for the whole batch in the prompt and the log
            // line.
            DataGridViewRow r1 = rows[0];
            CustomerInfo info1 = this.list[r1.Index];
            string customer_name = "";
            customer_name = info1.customer_name;
            List<int> list = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                CustomerInfo info = this.list[index];
                if (info.customer_id != 0)
                {
                    // A missing category (property_id 0 or below) blocks the batch here, whereas
                    // the share-pool handler lets such customers through.
                    if (info.property_id <= 0)
                    {
                        CrmMessageBox.Show("'" + info.customer_name + "'没有设置分类，不能扔入无效资源池", "提醒窗口");
                        return;
                    }
                    if (info.property_id > 0)
                    {
                        CustomerPropertyInfo cpi = new CustomerPropertyInfo();
                        // Category rules come from the cache, which fills cpi in place.
                        cache.getCustomerProperty(info.property_id, cpi);
                        if (cpi.allow_throw_to_trash != 1)
                        {
                            CrmMessageBox.Show("'" + info.customer_name + "'所属的分类不允许扔入无效资源池", "提醒窗口");
                            return;
                        }
                    }
                    list.Add(info.customer_id);
                }
            }
            // Exactly one collected id gives the single-name prompt; any other count gives the
            // name-and-N prompt, where N is rows.Count while the log line uses list.Count.
            if (list.Count == 1)
            {
                if (CrmMessageBox.Show("你确认把'" + customer_name + "'这个客户扔入无效资源池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                if (CrmMessageBox.Show("你确认把'" + customer_name + "'等" + rows.Count + "个客户扔入无效资源池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            // toTrash receives only the collected ids; the log call passes 0 for its status and
            // customer id arguments.
            this.db.toTrash(list);
            LogUtils.updateLog(0, "客户:" + customer_name + "'等" + list.Count + "个客户扔入无效资源池", 0);
            this.toolRefresh_Click(null, null);
        }
        /// <summary>
        /// 清空备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripDeleteNotes_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null) return;
            // The prompt shows rows.Count before zero-id rows are filtered out; an empty list
            // after filtering ends without touching the database, and this handler does not call
            // toolRefresh_Click.
            if (CrmMessageBox.Show("你确认要删除所选择的" + rows.Count + "个客户的备注吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            List<int> list = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                CustomerInfo info = this.list[index];
                if (info.customer_id != 0)
                {
                    list.Add(info.customer_id);
                }
            }
            if (list.Count == 0) return;
            this.db.clearNotes(list);
            LogUtils.deleteLog(0, "删除客户备注，共" + list.Count + "个", 0);
        }
        //名称, 或联系人关键字符加密转到隐私
        private void toolStripMenuItemEncryptOut_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null) return;
            // Nothing is changed unless the user confirms.
            if (CrmMessageBox.Show("确定该操作只能针对外部自动同步的数据操作？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            CustomerDB cdb = new CustomerDB();
            int count1 = 0;
            int count2 = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                CustomerInfo info = this.list[index];
                // getNoEncryptCustomer fills the list entry itself with the stored record, so the
                // steps below and this.list hold these reloaded values.
                cdb.getNoEncryptCustomer(info.customer_id, info);
                // Hyphens are stripped from all three phone numbers; only the main telephone
                // decides what happens next.
                info.telephone = info.telephone.Replace("-", "");
                info.second_tele = info.second_tele.Replace("-", "");
                info.third_tele = info.third_tele.Replace("-", "");
                // A main telephone that Tools.IsNumber rejects is skipped and counted neither as
                // encrypted nor as duplicate.
                if (Tools.IsNumber(info.telephone))
                {
                    // When existAllTelephone reports a match, the selected customer is treated as
                    // a duplicate: the customer found by telephone gets a talkback note and its
                    // current user an SMS, and then the selected customer is deleted.
                    if (cdb.existAllTelephone(info.customer_id, info.telephone))
                    {
                        CustomerInfo deleteInfo = new CustomerInfo();
                        cdb.get(info.telephone, deleteInfo);
                        CustomerTalkbackInfo talkInfo = new CustomerTalkbackInfo();
                        talkInfo.customer_id=deleteInfo.customer_id;
                        string now = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The note and the SMS both append the selected customer's content, so the
                        // other record's owner sees what was submitted.
                        talkInfo.talk_content = "通过网站、短信或其他途径又提交了信息，请关注\n" + info.content;
                        talkInfo.user_id = RunContext.getInstance().user.user_id;
                        talkInfo.talkback_date = now;
                        CustomerTalkbackDB tdb = new CustomerTalkbackDB();
                        tdb.add(talkInfo);
                        SmsDB smsdb = new SmsDB();
                        SmsInfo smsinfo = new SmsInfo();
                        smsinfo.content = deleteInfo.customer_name + ",客户ID:" + deleteInfo.customer_id + ",通过网站、短信或其他途径又提交了信息，请关注\n" + info.content;
                        smsinfo.from_user_id = RunContext.getInstance().user.user_id;
                        smsinfo.to_user_id = deleteInfo.current_user_id;
                        smsinfo.pdate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        smsinfo.is_read = 0;
                        smsinfo.bill_sn = smsdb.getBillSN();

                        smsdb.add(smsinfo);
                        // Builds and sends the same SMS_EVENT packet as send_sms, with the same
                        // size arithmetic and the same reconnect on failure.
                        EventHead eh = new EventHead();
                        eh.command_id = CrmEvent.SMS_EVENT;
                        eh.version_id = 3;
                        eh.need_response = 0;
                        int body_size = 12 + System.Text.Encoding.UTF8.GetBytes(smsinfo.org_file_name).Length + 4 + System.Text.Encoding.UTF8.GetBytes(smsinfo.attach).Length + 4 + System.Text.Encoding.UTF8.GetBytes(smsinfo.bill_sn).Length;
                        eh.body_size = (UInt32)(4 + body_size);
                        MessageBlock mb = new MessageBlock(eh.body_size);
                        mb.add(body_size);
                        mb.add(smsinfo.from_user_id);
                        mb.add(smsinfo.to_user_id);
                        mb.addUtf8(smsinfo.org_file_name);
                        mb.addUtf8(smsinfo.attach);
                        mb.addUtf8(smsinfo.bill_sn);
                        Socket sock = RunContext.getInstance().client;
                        try
                        {
                            NetTools.send(sock, eh.toBytes(), 20);
                            NetTools.send(sock, mb.toBytes(), (int)eh.body_size);
                        }
                        catch (Exception)
                        {
                            RunContext.getInstance().reconnect();
                        }
                        // The delete runs after the notification attempt whether or not sending
                        // succeeded.
                        cdb.delete(info.customer_id);
                        count2 += 1;
                    }
                    else
                    {
                        count1 += 1;
                        // Otherwise the record is rewritten through
                        // updateImportantEncTelephoneAddr and counted as encrypted.
                        cdb.updateImportantEncTelephoneAddr(info.customer_id, info);
                    }
                }
            }
            // count1 is the encrypted total and count2 the duplicates; the grid is not refreshed,
            // so deleted customers stay in this.list until the next reload.
            CrmMessageBox.Show("一共有" + count1 + "条客户信息加密成功," + count2 + "条信息重复", "提醒窗口");
        }

        private void toolStripMenuItemImportFast_Click(object sender, EventArgs e)
        {
            // Opens the quick import dialog modally; no refresh follows.
            CustomerImportFastForm cif = new CustomerImportFastForm();
            cif.ShowDialog();
        }

        /// <summary>
        /// 扔入无效资源池
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemToTrash_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null) return;
            if (rows.Count == 0) return;
            // Unlike toolThrowToTrash, this version confirms before collecting, checks no category
            // rules, keeps zero ids and writes no log.
            if (CrmMessageBox.Show("你确认要将这" + rows.Count + "个客户扔入无效资源池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            List<int> list = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                CustomerInfo info = this.list[index];
                list.Add(info.customer_id);
            }
            this.db.toTrash(list);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// 扔入资源池
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemThrowToShare_Click(object sender, EventArgs e)
        {
            // Customers without a category pass; only those with one need allow_throw_to_share set
            // to 1, and one failure aborts the whole batch.
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null) return;
            if (rows.Count == 0) return;
            DataGridViewRow r1 = rows[0];
            CustomerInfo info1 = this.list[r1.Index];
            string customer_name = "";
            customer_name = info1.customer_name;
            List<int> list = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                CustomerInfo info = this.list[index];
                if (info.customer_id != 0)
                {
                    if (info.property_id > 0)
                    {
                        CustomerPropertyInfo cpi = new CustomerPropertyInfo();
                        cache.getCustomerProperty(info.property_id, cpi);
                        if (cpi.allow_throw_to_share != 1)
                        {
                            CrmMessageBox.Show("'" + info.customer_name + "'所属的分类不允许扔入共享池", "提醒窗口");
                            return;
                        }
                    }
                    list.Add(info.customer_id);
                }
            }
            // Same prompt choice as the trash handler: one collected id gives the single-name
            // text, otherwise rows.Count is shown.
            if (list.Count == 1)
            {
                if (CrmMessageBox.Show("你确认把'" + customer_name + "'这个客户扔入共享池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                if (CrmMessageBox.Show("你确认把'" + customer_name + "'等" + rows.Count + "个客户扔入共享池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            // The log line names the first selected customer and counts the ids actually moved.
            this.db.toShare(list);
            LogUtils.updateLog(0, "客户:" + customer_name + "'等" + list.Count + "个客户扔入共享池", 0);
            this.toolRefresh_Click(null, null);
        }


        private void ToolStripMenuItemApplyDirectBroadcast_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            CustomerInfo info = this.list[index];
            // No status transition is checked before this dialog opens, unlike the status items
            // above.
            CompanyStatusApplyDirectBroadcastForm f = new CompanyStatusApplyDirectBroadcastForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        private void ToolStripMenuItemDirectBroadcast_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            CustomerInfo info = this.list[index];
            // As with the apply item, the dialog opens without a transition check and the grid is
            // refreshed afterwards.
            CompanyStatusDirectBroadcastForm f = new CompanyStatusDirectBroadcastForm(info.customer_id);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        private void toolStripMenuItemModifyResource_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null||rows.Count==0) return;
            List<int> list = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                CustomerInfo info = this.list[index];
                // Only ids above 0 are collected, and with none left nothing opens; the dialog
                // also gets 0 as its second argument.
                if (info.customer_id > 0)
                {
                    list.Add(info.customer_id);
                }
            }
            if (list.Count == 0) return;
            CustomerResourceModifyForm f = new CustomerResourceModifyForm(list, 0);
            f.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        private int getComboboxTypeSelect()
        {
            // Returns -1 when nothing is selected or conversion throws; a bound AttributeInfo item
            // yields its val, and any other value is converted, e.g. a selected value of 3 gives
            // 3.
            int rtype = -1;
            try
            {
                if (this.comboBoxRcontactType.SelectedValue != null)
                {
                    if (this.comboBoxRcontactType.SelectedValue is AttributeInfo)
                    {
                        rtype = (this.comboBoxRcontactType.SelectedValue as AttributeInfo).val;
                    }
                    else
                    {
                        rtype = Convert.ToInt32(this.comboBoxRcontactType.SelectedValue);
                    }
                }
            }
            catch (Exception)
            {
            }
            return rtype;
        }
        /// <summary>
        /// 选中后条件改变处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxUserId_SelectedIndexChanged(object sender, EventArgs e)
        {
            int user_id = 0;
            try
            {
                // A failed conversion leaves user_id at 0, and Convert.ToInt32 of a null
                // SelectedValue also gives 0, so then only the placeholder is bound.
                user_id = Convert.ToInt32(this.comboBoxUserId.SelectedValue);
            }
            catch (Exception)
            {
            }
            List<UserWeixinInfo> weixinlist = new List<UserWeixinInfo>();
            UserWeixinInfo ci = new UserWeixinInfo();
            ci.weixin_number = "-微信-";
            // The placeholder has an empty uin, so choosing it makes getSelectWeixin return an
            // empty string.
            ci.uin = "";
            weixinlist.Add(ci);
            if (user_id > 0)
            {
                // getUserWeixinList adds the user's accounts to the list that already holds the
                // placeholder.
                cache.getUserWeixinList(user_id, weixinlist);
            }
            this.comboBoxWeixin.DataSource = weixinlist;
            this.comboBoxWeixin.DisplayMember = "weixin_number";
            this.comboBoxWeixin.ValueMember = "uin";
        }
        private string getSelectWeixin()
        {
            // Falls back to an empty string; Convert.ToString of a null value also returns an
            // empty string.
            string v = "";
            try
            {
                if (this.comboBoxWeixin.SelectedValue is UserWeixinInfo)
                {
                    v = (this.comboBoxWeixin.SelectedValue as UserWeixinInfo).uin;
                }
                else
                {
                    v = Convert.ToString(this.comboBoxWeixin.SelectedValue);
                }
            }
            catch (Exception)
            {
            }
            return v;
        }

        private void ToolStripMenuItem_history_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            // The history view is keyed by the customer's owner_uin and customer id, with -1 as
            // the third argument.
            CustomerInfo info = this.list[index];

            RunContext.getInstance().application.showMoreHistoryMessage(info.owner_uin, info.customer_id, -1);
        }
        private int getSelectJoinVersion()
        {
            // The -1 default survives only when conversion throws: unlike getComboboxTypeSelect
            // there is no null check, and Convert.ToInt32 of a null SelectedValue returns 0, so no
            // selection gives 0 here.
            int v = -1;
            try
            {
                if (this.comboBoxJoinVersion.SelectedValue is JoinVersionInfo)
                {
                    v = (this.comboBoxJoinVersion.SelectedValue as JoinVersionInfo).id;
                }
                else
                {
                    v = Convert.ToInt32(this.comboBoxJoinVersion.SelectedValue);
                }
            }
            catch (Exception)
            {
            }
            return v;
        }

        private void dataGridView_Customer_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose, not
            // from a finalizer; base.Dispose then lets Form release the window and its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
