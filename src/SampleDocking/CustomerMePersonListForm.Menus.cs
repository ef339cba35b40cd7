/*
 * Context-menu and toolbar handlers for the customer grid: each reads the current or selected
 * rows, maps each row's Index into the list field to get a CustomerInfo, and acts on those
 * customers. Some open a status dialog and then call toolRefresh_Click to reload the grid. Others
 * push customers into the prepare_pipe named pipe, move them to the invalid resource pool through
 * db.toTrash, or send WeChat add-contact packets to a phone through RunContext.connect_adb. The
 * WeChat path runs add_contact once per customer and then local_weixin_contact once for the
 * device, and add_contact records each sent telephone in RcontactDB so later runs skip it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using com.solvetec.crm.net;
namespace SampleDocking
{
	public partial class CustomerMePersonListForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the mailed-contract dialog for the current row only when canChangeStatus allows
        /// moving the customer's status to CUSTOMER_STATUS_BY_ALREADY_EMS; the grid is reloaded
        /// after the dialog closes, whatever its result.
        /// </summary>
        private void ToolStripMenuItemAlreadyContractEms_Click(object sender, EventArgs e)
        {
            DataGridViewRow ui_row = dataGridView_Customer.CurrentRow;
            if (ui_row == null)
            {
                return;
            }
            int select_row_index = ui_row.Index;
            // The grid row Index is used directly as an index into list, so the grid must show
            // customers in the same order as list.
            CustomerInfo customer = list[select_row_index];
            CustomerStatusDefineDB status_db = new CustomerStatusDefineDB();
            if (!status_db.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_ALREADY_EMS))
            {
                CrmMessageBox.Show("当前状态不能确认已邮寄合同", "提醒窗口");
                return;
            }
            CompanyStatusAlreadyEmsForm dialog = new CompanyStatusAlreadyEmsForm(customer.customer_id);
            dialog.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Sends each selected customer to the prepare_pipe named pipe after one Yes confirmation,
        /// opening, writing and closing a separate connection per customer inside the loop. A null
        /// row or a failed WaitNamedPipe ends the handler, so any later rows are not sent.
        /// </summary>
        private void toolAddPrepareList_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection ui_rows = dataGridView_Customer.SelectedRows;
            if (ui_rows == null)
            {
                return;
            }
            if (CrmMessageBox.Show("你确认要将所选择的客户加入预呼列表吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }            
            for (int i = 0; i < ui_rows.Count; i++)
            {
                DataGridViewRow ui_row = ui_rows[i];
                if (ui_row == null)
                {
                    return;
                }
                int select_row_index = ui_row.Index;
                CustomerInfo customer = list[select_row_index];
                CustomerInfo cinfo = new CustomerInfo();
                // The customer is reloaded from db into cinfo, so the pipe message uses the stored
                // telephone and name rather than the grid copy.
                db.get(customer.customer_id, cinfo);
                string strPipeName = "\\\\.\\pipe\\prepare_pipe";
                if (!NamePipe.WaitNamedPipe(strPipeName, -1))
                {
                    return;
                }
                System.IntPtr hPipe = NamePipe.CreateFile(strPipeName,
                   0x40000000,
                   0,
                   (SECURITY_ATTRIBUTES)null,
                   3,
                   128,
                   System.IntPtr.Zero);

                // Only a valid handle is written to; CloseHandle below runs in both cases.
                if ((int)hPipe != (int)(NamePipe.INVALID_HANDLE_VALUE))
                {
                    // msgLen is 4 + 4 bytes, then the UTF-8 telephone, 4 more, then the UTF-8
                    // name; an 11-byte telephone and a 6-byte name give 4+4+11+4+6 = 29. That
                    // length is written first as its own 4-byte BitConverter value, then the body
                    // built in a MessageBlock of that size.
                    int msgLen = 4 + 4 + System.Text.UTF8Encoding.UTF8.GetBytes(cinfo.telephone).Length + 4 + System.Text.UTF8Encoding.UTF8.GetBytes(cinfo.customer_name).Length;
                    byte[] msgLenBuf = BitConverter.GetBytes(msgLen);
                    int iWriteBytes = 0;
                    NamePipe.WriteFile(hPipe, msgLenBuf, 4, out iWriteBytes, (OVERLAPPED)null);

                    MessageBlock block = new MessageBlock(msgLen);
                    block.add(cinfo.customer_id);
                    block.addUtf8(cinfo.telephone);
                    block.addUtf8(cinfo.customer_name);
                    byte[] buf_send = block.toBytes();
                    NamePipe.WriteFile(hPipe, buf_send, buf_send.Length, out iWriteBytes, (OVERLAPPED)null);
                }
                NamePipe.CloseHandle(hPipe);
            }
        }

        /// <summary>
        /// Moves the selected customers to the invalid resource pool. Each customer with a nonzero
        /// id and a positive property_id is checked first; if its property's allow_throw_to_trash
        /// is not 1, the whole action stops with a message before anything is moved. Customers with
        /// id 0 are left out of customer_ids.
        /// </summary>
        private void toolStripMenuItemToTrash_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection ui_rows = dataGridView_Customer.SelectedRows;
            if (ui_rows == null)
            {
                return;
            }
            if (ui_rows.Count == 0)
            {
                return;
            }
            DataGridViewRow ui_row = ui_rows[0];
            int select_row_index1 = ui_row.Index;
            // The first selected row's name stands for the whole selection in the confirmation and
            // log text.
            CustomerInfo cinfo = list[select_row_index1];
            string name = "";
            name = cinfo.customer_name;
            List<int> customer_ids = new List<int>();
            for (int i = 0; i < ui_rows.Count; i++)
            {
                DataGridViewRow ui_row2 = ui_rows[i];
                if (ui_row2 == null)
                {
                    return;
                }
                int select_row_index = ui_row2.Index;
                CustomerInfo customer = list[select_row_index];
                if (customer.customer_id != 0)
                {
                    /////////检查是否允许扔入扔入无效资源池列表
                    if (customer.property_id > 0)
                    {
                        CustomerPropertyInfo property = new CustomerPropertyInfo();
                        this.cache.getCustomerProperty(customer.property_id, property);
                        if (property.allow_throw_to_trash != 1)
                        {
                            CrmMessageBox.Show("'" + customer.customer_name + "'所属的分类不允许扔入无效资源池", "提醒窗口");
                            return;
                        }
                    }
                    customer_ids.Add(customer.customer_id);
                }
            }
            // With exactly one collected id, the prompt names just that customer; otherwise it
            // shows the name plus the selected row count.
            if (customer_ids.Count == 1)
            {
                if (CrmMessageBox.Show("你确认把'" + name + "'这个客户扔入无效资源池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }                
            }
            else
            {
                if (CrmMessageBox.Show("你确认把'" + name + "'等" + ui_rows.Count + "个客户扔入无效资源池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            // All collected ids go to db.toTrash in one call, then the action is logged and the
            // grid reloaded.
            db.toTrash(customer_ids);
            LogUtils.updateLog(0, "客户:" + name + "'等" + customer_ids.Count + "个客户扔入无效资源池", 0);
            toolRefresh_Click(null, null);
        }

 

        /// <summary>
        /// Sends WeChat friend requests for the selected customers whose is_weixin is not 1,
        /// through the phone bound to the first entry in cache.my_weixin_list. The phone is found
        /// by bridge_number in UserMobileDB and its USB device by device_id, and nothing is sent
        /// unless nvc_link_status is 1.
        /// </summary>
        private void toolStripMenuItemAddWeixin_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection ui_rows = dataGridView_Customer.SelectedRows;
            if (ui_rows == null)
            {
                return;
            }
            List<int> customer_ids = new List<int>();
            for (int i = 0; i < ui_rows.Count; i++)
            {
                DataGridViewRow ui_row = ui_rows[i];
                if (ui_row == null)
                {
                    return;
                }
                int select_row_index = ui_row.Index;
                CustomerInfo customer = list[select_row_index];
                if (customer.is_weixin != 1)
                {
                    customer_ids.Add(customer.customer_id);
                }
            }
            if (customer_ids.Count == 0)
            {
                return;
            }
            if (cache.my_weixin_list.Count == 0)
            {
                CrmMessageBox.Show("请先申请工作微信,并连接手机", "提醒窗口");
                return;
            }
            UserMobileDB mob = new UserMobileDB();
            UserMobileInfo mob_info = new UserMobileInfo();
            mob.get(cache.my_weixin_list[0].bridge_number, mob_info);
            UsbDeviceInfo device_info = new UsbDeviceInfo();
            UsbDeviceDB device_db = new UsbDeviceDB();
            device_db.get(mob_info.device_id, device_info);
            if (device_info.nvc_link_status != 1)
            {
                CrmMessageBox.Show("该手机不在线,无法加好友", "错误窗口");
                return;
            }
            foreach (int id in customer_ids)
            {
                add_contact(device_info,id,mob_info.mobile);
            }
            // After all per-customer requests, one more packet is sent to the same device.
            local_weixin_contact(device_info);
        }

        /// <summary>
        /// Builds a COMMAND_WEIXIN_ADD_CONTACT_REQ packet with msg_type 6 that carries only the
        /// device id, and sends it to device_ip port 9999 through connect_adb. msg_sum is 4 + UTF-8
        /// device_id bytes + 4, and body_size adds 4 more; a 10-byte device_id gives msg_sum 18,
        /// body_size 22 and a 42-byte buffer.
        /// </summary>
        private void local_weixin_contact(UsbDeviceInfo device)
        {
            EventHead head = new EventHead();
            head.command_id = (int)EventType.COMMAND_WEIXIN_ADD_CONTACT_REQ;
            head.version_id = 0;
            head.need_response = (int)ModuleEvent.COMMAND_NEED_RESPONSE_NO;

            int msg_type = 6;
            int msg_sum = 4 + Encoding.UTF8.GetBytes(device.device_id).Length + 4;

            // 构建body
            head.body_size = (uint)(4 + msg_sum);
            MessageBlock block = new MessageBlock(head.body_size);

            // 添加包体各项内容
            block.add(msg_sum);
            block.add(device.device_id);
            block.add(msg_type);

            // 写数据
            Byte[] writedata = new Byte[20 + head.body_size];
            // The first 20 bytes of head.toBytes() form the header and the block's bytes follow
            // it, so writedata is 20 + body_size bytes long.
            Array.Copy(head.toBytes(), writedata, 20);
            Array.Copy(block.toBytes(), 0, writedata, 20, head.body_size);
            RunContext.getInstance().connect_adb(device.device_ip, 9999, writedata);
        }
        
        /// <summary>
        /// Sends one add-contact packet carrying a vCard for the customer and records it in
        /// RcontactDB. A customer whose telephone already exists there is skipped, so repeated runs
        /// do not send it again.
        /// </summary>
        private void add_contact(UsbDeviceInfo device, int customer_id, string mobile)
        {
            CustomerInfo customer = new CustomerInfo();
            db.get(customer_id, customer);
            RcontactDB c_db = new RcontactDB();
            if (c_db.exist(customer.telephone))
            {
                return;
            }
            EventHead head = new EventHead();
            head.command_id = (int)EventType.COMMAND_WEIXIN_ADD_CONTACT_REQ;
            head.version_id = 0;
            head.need_response = (int)ModuleEvent.COMMAND_NEED_RESPONSE_NO;

            int msg_type = 2;
            string vcard = "";
            vcard = "BEGIN:VCARD\r\n"
                + "VERSION:3.0\r\n"
                + "FN;CHARSET=UTF-8:" + customer.customer_name + "\r\n"
                + "TEL;TYPE=CELL:" + customer.telephone + "\r\n";
            // second_tele and third_tele add extra TEL lines only when they are not empty.
            if (!customer.second_tele.Equals(""))//扩展第二个
            {
                vcard += "TEL;TYPE=CELL:" + customer.second_tele + "\r\n";
            }
            if (!customer.third_tele.Equals(""))//扩展第三个
            {
                vcard += "TEL;TYPE=CELL:" + customer.third_tele + "\r\n";
            }
            vcard += "END:VCARD\r\n";
            //这三个四字节整数结构体
            int msg_sum = 4 + Encoding.UTF8.GetBytes(device.device_id).Length + 4 + 4 + 4 + Encoding.UTF8.GetBytes(vcard).Length;

            // 构建body
            head.body_size = (uint)(4 + msg_sum);
            MessageBlock block = new MessageBlock(head.body_size);

            // 添加包体各项内容
            block.add(msg_sum);
            block.add(device.device_id);
            block.add(msg_type);
            block.add(customer.customer_id);
            block.addUtf8(vcard);
            // The RcontactDB record is added only if building and sending the packet do not throw;
            // any exception is swallowed, so a failed send leaves no record and the caller's loop
            // moves on to the next id.
            try
            {
                // 写数据
                Byte[] writedata = new Byte[20 + head.body_size];
                Array.Copy(head.toBytes(), writedata, 20);
                Array.Copy(block.toBytes(), 0, writedata, 20, head.body_size);
                RunContext.getInstance().connect_adb(device.device_ip, 9999, writedata);

                RcontactInfo item = new RcontactInfo();
                item.customer_id = customer.customer_id;
                item.telephone = customer.telephone;
                item.user_id = RunContext.getInstance().user.user_id;
                item.group_id = RunContext.getInstance().group.group_id;
                item.type = (int)ModuleEvent.RCONTACT_TYPE_APPLY_WEIXIN;
                UserWeixinDB weixin_db = new UserWeixinDB();
                // owner_weixin_number is looked up from the phone's mobile number passed in by the
                // caller.
                item.owner_weixin_number = weixin_db.getWeixinNumber(mobile);
                c_db.add(item);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Collects the ids of all selected customers, passes them to ReAllocCustomerByLevelForm
        /// and reloads the grid after it closes; an empty selection does nothing.
        /// </summary>
        private void toolStripMenuItemAllocByLevel_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection ui_rows = dataGridView_Customer.SelectedRows;
            if (ui_rows == null || ui_rows.Count == 0)
            {
                return;
            }
            List<int> customer_ids = new List<int>();
            for (int i = 0; i < ui_rows.Count; i++)
            {
                DataGridViewRow ui_row = ui_rows[i];
                if (ui_row == null)
                {
                    return;
                }
                int select_row_index = ui_row.Index;
                CustomerInfo customer = list[select_row_index];
                customer_ids.Add(customer.customer_id);
            }
            ReAllocCustomerByLevelForm dialog = new ReAllocCustomerByLevelForm(customer_ids);
            dialog.ShowDialog();
            toolRefresh_Click(null, null);
        }     

        /// <summary>
        /// Opens the apply-direct-broadcast dialog for the current row's customer and reloads
        /// afterwards; unlike the mailed-contract handler, no status check runs first.
        /// </summary>
        private void ToolStripMenuItemApplyDirectBroadcast_Click(object sender, EventArgs e)
        {
            DataGridViewRow ui_row = dataGridView_Customer.CurrentRow;
            if (ui_row == null)
            {
                return;
            }
            int select_row_index = ui_row.Index;
            CustomerInfo customer = list[select_row_index];
            CompanyStatusApplyDirectBroadcastForm dialog = new CompanyStatusApplyDirectBroadcastForm(customer.customer_id);
            dialog.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Same flow as the apply handler above, with the direct broadcast dialog.
        /// </summary>
        private void ToolStripMenuItemDirectBroadcast_Click(object sender, EventArgs e)
        {
            DataGridViewRow ui_row = dataGridView_Customer.CurrentRow;
            if (ui_row == null)
            {
                return;
            }
            int select_row_index = ui_row.Index;
            CustomerInfo customer = list[select_row_index];
            CompanyStatusDirectBroadcastForm dialog = new CompanyStatusDirectBroadcastForm(customer.customer_id);
            dialog.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Returns the rcontact type combo's selection as an int: the val of an AttributeInfo, or
        /// else the value converted by Convert.ToInt32. It returns -1 when nothing is selected or
        /// the conversion throws.
        /// </summary>
        private int getComboboxTypeSelect()
        {
            int type = -1;
            try
            {
                if (this.comboBoxRcontactType.SelectedValue != null)
                {
                    if (this.comboBoxRcontactType.SelectedValue is AttributeInfo)
                    {
                        type = (comboBoxRcontactType.SelectedValue as AttributeInfo).val;
                    }
                    else
                    {
                        type = Convert.ToInt32(this.comboBoxRcontactType.SelectedValue);
                    }
                }
            }
            catch (Exception)
            {
            }  
            return type;
        }

        //查看系统通知记录
        private void ToolStripMenuItem_history_Click(object sender, System.EventArgs e)
        {
            DataGridViewRow ui_row = dataGridView_Customer.CurrentRow;
            if (ui_row == null)
            {
                return;
            }
            int select_row_index = ui_row.Index;
            CustomerInfo customer = list[select_row_index];
            // Shows the system notification history for the current customer, passing its
            // owner_uin and customer_id with -1 as the third argument.
            RunContext.getInstance().application.showMoreHistoryMessage(customer.owner_uin, customer.customer_id, -1);
        }



        /// <summary>
        /// Designer components are disposed only on an explicit Dispose(true), and the base form is
        /// disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
