/*
 * Handles the action buttons and links of the customer detail form. It moves a customer out of the
 * shared pool or into the invalid pool after quota and category checks, and opens related dialogs.
 * It dials a number through the desk phone or through the server, and adds the customer as a
 * WeChat friend through a linked phone. It also loads recent WeChat messages into a grid. The
 * handlers share the form's customer, customer_id, is_normal, type, is_user_local, cache and db
 * fields. Each dial button sets is_user_local before it shows the number menu, and the menu items
 * read that flag to choose dail or dailByMobile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using System.Threading;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Common;
using com.solvetec.crm.form;
using com.solvetec.crm.bean;
using System.Net.Sockets;
using com.solvetec.crm.net;
using Crownwood.DotNetMagic.Forms;
using SampleDocking;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class CustomerDetailForm2 : DotNetMagicForm
    {
        /// <summary>
        /// Checks run in this order: the global daily limit, the role's daily limit, the role's
        /// total customer limit, then the per-category limits. The first check that fails shows a
        /// message and returns before the transfer dialog opens. The move itself is left to
        /// GetCustomerFromShareForm.
        /// </summary>
        private void buttonToNormal_Click(object sender, EventArgs e)
        {
            CustomerGetHistoryDB history_db = new CustomerGetHistoryDB();
            int today_get_count = history_db.getTodayCount(RunContext.getInstance().user.user_id);
            // The test is >=, so reaching the limit already blocks. With a limit of 10 and 10
            // taken today, the handler stops here.
            if (today_get_count >= Config.CAN_GET_MANY_CUSTOMER_FROM_TRASH_EVERYDAY)
            {
                CrmMessageBox.Show("你今天从共享池中获取的数量已超过限制", "提醒窗口");
                return;
            }
            // A role limit of zero or less means the role has no daily limit. With a role limit of
            // 5 and 5 taken today, the handler stops here even when the global limit is higher.
            if (RunContext.getInstance().role.get_customer_from_share_limit > 0 && today_get_count >= RunContext.getInstance().role.get_customer_from_share_limit)
            {
                CrmMessageBox.Show("你今天从共享池中获取的数量已超过限制", "提醒窗口");
                return;
            }
            //判断是否超过了总数限制
            if (RunContext.getInstance().role.total_customer_limit > 0)
            {
                CustomerDB cdb = new CustomerDB();
                int current_count = cdb.getCount(RunContext.getInstance().user.user_id);
                if (current_count >= RunContext.getInstance().role.total_customer_limit)
                {
                    CrmMessageBox.Show("你的客户总数将超过" + RunContext.getInstance().role.total_customer_limit + "个,不能获取新客户了", "提醒窗口");
                    return;
                }
            }
            if (Config.USE_CUSTOMER_PROPERTY_AMOUNT_LIMIT)
            {
                // Each category with a positive customer_limit is counted separately for this
                // user. The first category already at its limit stops the whole action.
                foreach (CustomerPropertyInfo cpi in cache.customer_property_list)
                {
                    if (cpi.customer_limit > 0)
                    {
                        CustomerDB cdb = new CustomerDB();
                        int current_count = cdb.getCount(RunContext.getInstance().user.user_id, cpi.property_id);
                        if (current_count >= cpi.customer_limit)
                        {
                            CrmMessageBox.Show("你" + cpi.property_name + "分类的客户将超过" + cpi.customer_limit + "个,请先扔回共享池", "提醒窗口");
                            return;
                        }
                    }
                }
            }
            // The dialog takes a list, so the single customer is wrapped in a one-item list built
            // from the customer_id field.
            List<int> list = new List<int>();
            list.Add(customer_id);
            GetCustomerFromShareForm gcfsf = new GetCustomerFromShareForm(list);
            DialogResult dr = gcfsf.ShowDialog();
            // The detail form closes only when the dialog reports OK. Any other result leaves it
            // open and unchanged.
            if (dr == DialogResult.OK)
            {
                // 如果处理成功, 关闭当前窗口
                this.Close();
            }
        }

        private void buttonToTrash_Click(object sender, EventArgs e)
        {
            // A property_id of zero or less means the customer has no category, and such a
            // customer cannot be trashed.
            if (customer.property_id <= 0)
            {
                CrmMessageBox.Show("该客户没有设置分类，不能扔入无效池", "提醒窗口");
                return;
            }
            if (customer.property_id > 0)
            {
                CustomerPropertyInfo pinfo = new CustomerPropertyInfo();
                // The category record is filled from the cache. Only a category whose
                // allow_throw_to_trash is exactly 1 lets the customer be moved.
                cache.getCustomerProperty(customer.property_id, pinfo);
                if (pinfo.allow_throw_to_trash != 1)
                {
                    CrmMessageBox.Show("该分类不允许扔入无效池", "提醒窗口");
                    return;
                }
            }
            // The user must answer Yes. Any other answer leaves the customer where it is.
            DialogResult dr = CrmMessageBox.Show("你确认将这个客户'" + customer.customer_name + "'扔入无效池吗？", "确认窗口", MessageBoxButtons.YesNo);
            if (dr != DialogResult.Yes)
            {
                return;
            }
            // The same one-item list goes to toTrash and to the modify history, so the history
            // entry names exactly the customer that was moved.
            List<int> list = new List<int>();
            list.Add(customer.customer_id);
            this.db.toTrash(list);
            CustomerModifyHistoryDB modifydb = new CustomerModifyHistoryDB();
            modifydb.add(RunContext.getInstance().user.user_id, list, "扔入无效池");
            // The form closes before the log line is written. The log still reads customer_name
            // from this object's field.
            this.Close();
            LogUtils.updateLog(0, "将客户:" + customer.customer_name + "扔入无效池", 0);
        }

        private void linkLabelModifyCustomer_Click(object sender, EventArgs e)
        {
            // Whatever the edit dialog returns, read reloads the customer afterwards so the form
            // shows any saved changes.
            Form modifyCustomerForm = new CustomerModifyForm(this.customer_id);
            modifyCustomerForm.Text = "修改客户";
            modifyCustomerForm.ShowDialog();
            read(this.customer_id);
        }
        private void linkLabelSetAlert_Click(object sender, EventArgs e)
        {
            String customer_name = this.customer.customer_name;
            // The alert dialog gets this customer as a one-item id list, together with the
            // constant 2 and the customer name.
            Form alertModifyForm = new AlertModifyForm(new List<int>() { this.customer_id }, 2, customer_name);
            alertModifyForm.Text = "设置客户" + customer_name + "的提醒";
            alertModifyForm.ShowDialog();
        }

        private void linkLabelDailNumber_Click(object sender, EventArgs e)
        {
            DailForm dailForm = new DailForm(customer_id);
            dailForm.ShowDialog();
        }

        private void linkLabelSendSms_Click(object sender, EventArgs e)
        {
            // After the SMS dialog closes, setMobileSmsData refreshes the SMS data shown on this
            // form.
            MobileSendSmsModifyForm dialog = new MobileSendSmsModifyForm(this.customer_id);
            dialog.ShowDialog();
            this.setMobileSmsData();
        }

        private void linkLabelSendSmsTo_Click(object sender, EventArgs e)
        {
            // The message goes to the customer's current owner user, not to the customer. The text
            // carries the customer's name and id.
            int user_id = customer.current_user_id;
            SmsModifyForm dialog = new SmsModifyForm(user_id, "客户名:" + customer.customer_name + ",客户编号:" + customer.customer_id);
            dialog.ShowDialog();
        }

        private void linkLabelModifyHistory_Click(object sender, EventArgs e)
        {
            CustomerModifyHistoryListForm dialog = new CustomerModifyHistoryListForm(this.customer_id);
            dialog.ShowDialog();

        }
        private void linkLabelCopy_Click(object sender, EventArgs e)
        {
            // The first non-empty number among telephone, second_tele and third_tele is used. If
            // all three are empty, nothing is copied.
            string tel = customer.telephone;
            if (Tools.isNull(tel))
            {
                tel = customer.second_tele;
            }
            if (Tools.isNull(tel))
            {
                tel = customer.third_tele;
            }
            if (Tools.isNull(tel))
            {
                return;
            }
            // When cache.hasPrivi(1341) is true, the plain number is copied. Otherwise the copied
            // text is the result of Tools.encryptTelephone.
            if (cache.hasPrivi(1341))
            {
                to_copy = tel;
            }
            else
            {
                to_copy = Tools.encryptTelephone(tel);
            }
            try
            {
                // TextCopy runs on a new thread and reads the to_copy field set just above. The
                // thread is set to STA before Start because Windows Forms clipboard access
                // requires a single-threaded apartment.
                this.th = new Thread(new ThreadStart(TextCopy));
                th.SetApartmentState(ApartmentState.STA);
                th.Start();
            }
            catch (Exception ex)
            {
            }
        }
        private void buttonSetNext_Click(object sender, EventArgs e)
        {
            // The next-contact dialog gets only the customer id, and nothing on this form is
            // reloaded after it closes.
            CustomerNextContactDateSetForm nextDateForm = new CustomerNextContactDateSetForm(this.customer_id);
            nextDateForm.ShowDialog();

        }
        private void buttonShare_Click(object sender, EventArgs e)
        {
            CustomerShareModifyForm shareForm = new CustomerShareModifyForm(new List<int>() { this.customer_id });
            // Only after a confirmed share does the form open the list of customers the user has
            // shared, as another window of the application titled by the list's Text.
            if (shareForm.ShowDialog() == DialogResult.OK)
            {
                CustomerMyShareListForm list = new CustomerMyShareListForm();
                list.Text = "我共享的客户";
                RunContext.getInstance().application.addOtherWindow(list.Text, list);
            }
        }

        private void buttonSendSms_Click(object sender, EventArgs e)
        {
            // Same flow as linkLabelSendSms_Click: open the mobile SMS dialog, then refresh the
            // SMS data once it closes.
            MobileSendSmsModifyForm dialog = new MobileSendSmsModifyForm(this.customer_id);
            dialog.ShowDialog();
            this.setMobileSmsData();
        }

        private void initWeiXinMenu()
        {
            // The menu is cleared first, so calling this again rebuilds the items rather than
            // adding duplicates. Each item shows an account's nick name and keeps its
            // bridge_number in Tag, and ToolStripMenuItemWxOne_Click reads it back from there.
            this.contextMenuStripWeixin.Items.Clear();
            foreach (UserWeixinInfo info in cache.my_weixin_list)
            {
                ToolStripMenuItem toolStripMenuItemWxOne = new ToolStripMenuItem();
                toolStripMenuItemWxOne.Text = info.nick_name;
                toolStripMenuItemWxOne.Tag = info.bridge_number;
                toolStripMenuItemWxOne.Click += new EventHandler(this.ToolStripMenuItemWxOne_Click);
                this.contextMenuStripWeixin.Items.Add(toolStripMenuItemWxOne);
            }
        }
        private void buttonSendInvitation_Click(object sender, EventArgs e)
        {
            RcontactDB rcontact_db = new RcontactDB();
            // Only a customer in the normal state can be added. A customer in the shared or
            // invalid pool is stopped here.
            if (!this.is_normal)
            {
                CrmMessageBox.Show("该客户在共享池或无效池,请淘回来请求上级分回才可以加微信", "提醒窗口");
                return;
            }
            // With no work WeChat account in the cache, there is nothing to add the customer from.
            if (cache.my_weixin_list.Count == 0)
            {
                CrmMessageBox.Show("请先申请工作微信,并连接手机", "提醒窗口");
                return;
            }
            //加微信前检查同步到微信上的电话是否能够对应
            if (rcontact_db.exist(this.customer.telephone) && !rcontact_db.exist(this.customer.telephone, RunContext.getInstance().user.user_id))
            {
                CrmMessageBox.Show("客户已经是其他微信的好友", "提醒窗口");
                return;
            }
            // Both checks stop the add when the customer is known in the contact table but not
            // under the current user. The first check looks the customer up by telephone, this one
            // by customer id.
            if (rcontact_db.exist(this.customer.customer_id) && !rcontact_db.exist(this.customer.customer_id, RunContext.getInstance().user.user_id))
            {
                CrmMessageBox.Show("客户已经是其他微信的好友", "提醒窗口");
                return;
            }
            // With exactly one account, that account's bridge number is used at once, and no menu
            // appears.
            if (cache.my_weixin_list.Count == 1)
            {
                add_weixin(cache.my_weixin_list[0].bridge_number);
                return;
            }
            else
            {
                // With several accounts, an existing WeChat customer is routed to the account
                // whose uin owns it. A blank or null owner uin stops with a message.
                if (cache.my_weixin_list.Count > 1 && customer.is_weixin == 1)
                {
                    //查询客户对应哪个weixin
                    WeixinRcontactDB wdb = new WeixinRcontactDB();
                    string owner_uin = wdb.get_OwnerUin_ByCustomerId(customer.customer_id);
                    if (owner_uin == null || (owner_uin.Trim().Equals("")))
                    {
                        CrmMessageBox.Show("微信好友中不存在该客户", "提醒窗口");
                        return;
                    }
                    // If no cached account has a uin equal to the owner uin, the loop ends without
                    // returning and the account menu is shown below.
                    foreach (UserWeixinInfo myinfo in cache.my_weixin_list)
                    {
                        if (myinfo.uin == owner_uin)
                        {
                            add_weixin(myinfo.bridge_number);
                            return;
                        }
                    }
                }
            }
            // The menu opens at the button's left edge, just under its bottom, in form
            // coordinates. A button at (100, 40) with height 25 opens the menu at (100, 65).
            System.Drawing.Point p;
            System.Drawing.Point loc = this.buttonSendInvitation.Location;
            p = new System.Drawing.Point(loc.X, this.buttonSendInvitation.Location.Y + buttonSendInvitation.Height);
            this.contextMenuStripWeixin.Show(this, p);
        }

        private void buttonLocalPhoneDail_Click(object sender, EventArgs e)
        {
            if (!this.is_normal)
            {
                CrmMessageBox.Show("该客户在共享池或无效池,请淘回来请求上级分回才可以拨打电话", "提醒窗口");
                return;
            }
            // This flag tells the number menu items to dial through dail rather than dailByMobile.
            this.is_user_local = true;
            // With no second number, the main telephone is dialed straight away, even when
            // third_tele is filled.
            if (customer.second_tele.Equals(""))
            {
                this.dail(customer.telephone);
                return;
            }
            // Item two is always enabled here because second_tele is known to be non-empty. Item
            // three follows whether third_tele is empty.
            this.ToolStripMenuItemTelephoneTwo.Enabled = true;
            if (customer.third_tele.Equals(""))
            {
                this.ToolStripMenuItemTelephoneThree.Enabled = false;
            }
            else
            {
                this.ToolStripMenuItemTelephoneThree.Enabled = true;
            }
            System.Drawing.Point p;
            System.Drawing.Point loc = this.buttonLocalPhoneDail.Location;
            p = new System.Drawing.Point(loc.X, this.buttonLocalPhoneDail.Location.Y + buttonLocalPhoneDail.Height);
            this.contextMenuStripTelephoneList.Show(this, p);
        }

        private void buttonMobileDail_Click(object sender, EventArgs e)
        {
            //如果限制共享池的客户不能拨打,判断客户状态
            if (Config.SHARE_CUSTOMER_CANNOT_CALL_OUT && type == 1)
            {
                CrmMessageBox.Show("共享池的客户不允许拨打电话", "提醒窗口");
                return;
            }
            // Clearing the flag makes the number menu items route to dailByMobile.
            this.is_user_local = false;
            if (customer.second_tele.Equals(""))
            {
                this.dailByMobile(customer.telephone);
                return;
            }
            this.ToolStripMenuItemTelephoneTwo.Enabled = true;
            if (customer.third_tele.Equals(""))
            {
                this.ToolStripMenuItemTelephoneThree.Enabled = false;
            }
            else
            {
                this.ToolStripMenuItemTelephoneThree.Enabled = true;
            }
            System.Drawing.Point p;
            System.Drawing.Point loc = this.buttonMobileDail.Location;
            p = new System.Drawing.Point(loc.X, this.buttonMobileDail.Location.Y + buttonLocalPhoneDail.Height);
            this.contextMenuStripTelephoneList.Show(this, p);
        }

        /**
          * 手机拨号
          */
        private int dailByMobile(String tel)
        {
            // Builds the dial string from Config.DIAL_PREFIX_NUMBER, when it is not empty,
            // followed by the number adjusted for its kind. The string is sent as a DAIL_EVENT
            // over the shared client socket. The method returns 0 once a send succeeds and -1 when
            // the resend also fails.
            String dail;
            dail = "";
            if (!Config.DIAL_PREFIX_NUMBER.Equals(""))
            {
                dail += Config.DIAL_PREFIX_NUMBER;
            }
            TelephoneKind kind = Tools.getTelephoneKind(tel);
            switch (kind)
            {
                // A landline of a customer outside the current city gets the yahooweathercode
                // field of that city's record in front of it. A city_id of 0, or the same city,
                // dials the number unchanged. With no prefix and the same city, "12345678" is
                // dialed as "12345678".
                case TelephoneKind.LOCAL_TELEPHONE:
                    if (Config.CURRENT_CITY_ID != this.customer.city_id)
                    {
                        if (customer.city_id == 0)
                        {
                            dail += tel;
                        }
                        else
                        {
                            CityInfoInfo ci = CityCache.getInstance().getCityInfo(this.customer.city_id);
                            dail += ci.yahooweathercode + tel;
                        }
                    }
                    else
                    {
                        dail += tel;
                    }

                    break;
                // 800 and 400 numbers are appended as they are, with no city or area logic.
                case TelephoneKind.TELE_800:
                case TelephoneKind.TELE_400:
                    dail += tel;
                    break;
                case TelephoneKind.LOCAL_MOBILE:
                    // With OUTSIDE_MOBILE_ADD_ZERO off, a mobile number is never given a leading
                    // 0.
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        dail += tel;
                    }
                    else
                    {
                        // The customer's city is checked first. Only for a customer outside the
                        // current city is the number's own area looked up, and "0" is added unless
                        // that area is the current city.
                        if (Config.CURRENT_CITY_ID != this.customer.city_id)
                        {
                            MobileAreaDB mobileAreaDB = new MobileAreaDB();
                            MobileAreaInfo mobileAreaInfo = new MobileAreaInfo();
                            mobileAreaDB.get(tel, mobileAreaInfo);
                            if (mobileAreaInfo.city_id == Config.CURRENT_CITY_ID)
                            {
                                dail += tel;
                            }
                            else
                            {
                                dail += "0" + tel; ;
                            }
                        }
                        else
                        {
                            dail += tel;
                        }
                    }
                    break;
                case TelephoneKind.OUTSIDE_MOBILE:
                    // Mobile numbers with a leading 0 drop only that character here, and the rest goes
                    // through the same local/out-of-area rule as a plain mobile number.
                    tel = tel.Substring(1);
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        dail += tel;
                    }
                    else
                    {
                        // Unlike LOCAL_MOBILE, there is no customer-city check here. The area
                        // lookup on the shortened number alone decides whether "0" is put back.
                        MobileAreaDB mobileAreaDB = new MobileAreaDB();
                        MobileAreaInfo mobileAreaInfo = new MobileAreaInfo();
                        mobileAreaDB.get(tel, mobileAreaInfo);
                        if (mobileAreaInfo.city_id == Config.CURRENT_CITY_ID)
                        {
                            dail += tel;
                        }
                        else
                        {
                            dail += "0" + tel; ;
                        }
                    }
                    break;
                default:
                    // Any other kind of number is appended unchanged.
                    dail += tel;
                    break;
            }

            EventHead head = new EventHead();
            head.command_id = CrmEvent.DAIL_EVENT;
            head.version_id = 1;
            head.need_response = 1;
            // content_len counts 4 bytes plus the ASCII bytes of dail, then four 4-byte ints for
            // the user, customer, channel and group. body_size adds 4 for content_len itself. For
            // an 8-character dail, content_len is 4+8+16=28 and body_size is 32.
            int content_len = 4 + Encoding.ASCII.GetBytes(dail).Length + 4 + 4 + 4 + 4;
            head.body_size = (uint)(4 + content_len);
            MessageBlock mb = new MessageBlock(head.body_size);
            mb.add(content_len);
            mb.add(dail);
            mb.add(RunContext.getInstance().user.user_id);
            mb.add(this.customer_id);
            mb.add(RunContext.getInstance().user_cannel_id_two);
            mb.add(RunContext.getInstance().group.group_id);
            Socket sc = RunContext.getInstance().client;
            try
            {
                // The header always goes as 20 bytes and the body as body_size bytes, in that
                // order, on the same socket.
                NetTools.send(sc, head.toBytes(), 20);
                NetTools.send(sc, mb.toBytes(), (int)head.body_size);
            }
            catch (Exception ex)
            {
                // On a send failure the client reconnects, waits half a second and resends the
                // whole message once. A second failure ends the dial with -1.
                RunContext.getInstance().reconnect();
                Thread.Sleep(500);
                sc = RunContext.getInstance().client;
                try
                {
                    // This resend passes the `sc` read again after reconnect() ran.
                    NetTools.send(sc, head.toBytes(), 20);
                    NetTools.send(sc, mb.toBytes(), (int)head.body_size);
                }
                catch (Exception exx)
                {
                    return -1;
                }
            }
            // The call-out counter is bumped when one of the sends succeeded.
            if (customer_id > 0)
            {
                db.addCallOutTimes(this.customer_id);
            }
            return 0;
        }

        private void toolStripMenuItemTelephoneOne_Click(object sender, EventArgs e)
        {
            // is_user_local was set by whichever dial button opened this menu, so the same item
            // dials either way.
            if (this.is_user_local)
            {
                this.dail(customer.telephone);
                return;
            }
            this.dailByMobile(customer.telephone);

        }

        private void ToolStripMenuItemTelephoneTwo_Click(object sender, EventArgs e)
        {
            if (this.is_user_local)
            {
                // Same routing as item one, applied to the second number.
                this.dail(customer.second_tele);
                return;
            }
            this.dailByMobile(customer.second_tele);
        }

        private void ToolStripMenuItemTelephoneThree_Click(object sender, EventArgs e)
        {
            if (this.is_user_local)
            {
                // Same routing as item one, applied to the third number.
                this.dail(customer.third_tele);
                return;
            }
            this.dailByMobile(customer.third_tele);
        }

        private void local_weixin_contact(UsbDeviceInfo device)
        {
            // Sends command 8001 with cmd 6 and the device id to the phone. The 20-byte header and
            // the body are joined into one buffer of 20 + body_size bytes, which connect_adb sends
            // to device_ip on port 9999. need_response is 0.
            EventHead head = new EventHead();
            head.command_id = 8001;
            head.version_id = 0;
            head.need_response = 0;
            int cmd = 6;
            // content_len is 4 plus the UTF-8 bytes of device_id, plus 4 for cmd. body_size adds 4
            // for content_len itself.
            int content_len = 4 + Encoding.UTF8.GetBytes(device.device_id).Length + 4;

            head.body_size = (uint)(4 + content_len);
            MessageBlock mb = new MessageBlock(head.body_size);
            mb.add(content_len);
            mb.add(device.device_id);
            mb.add(cmd);
            byte[] data = new byte[20 + head.body_size];
            System.Array.Copy(head.toBytes(), data, 20);
            System.Array.Copy(mb.toBytes(), 0, data, 20, head.body_size);
            RunContext.getInstance().connect_adb(device.device_ip, 9999, data);
            
        }

        private void local_weixin(UsbDeviceInfo device)
        {
            // Same frame as local_weixin_contact with cmd 5, also carrying the customer id and the
            // UTF-8 telephone.
            EventHead head = new EventHead();
            head.command_id = 8001;
            head.version_id = 0;
            head.need_response = 0;
            int cmd = 5;
            String tel = customer.telephone;
            
            // This counts 4 plus the device_id bytes, 4 for cmd, 4 for the customer id, and 4 plus
            // the telephone's UTF-8 bytes. This matches the order of the mb.add calls below.
            int content_len = 4 + Encoding.UTF8.GetBytes(device.device_id).Length + 4+ 4+ 4+ Encoding.UTF8.GetBytes(tel).Length;

            head.body_size = (uint)(4 + content_len);
            MessageBlock mb = new MessageBlock(head.body_size);
            mb.add(content_len);
            mb.add(device.device_id);
            mb.add(cmd);
            mb.add(customer.customer_id);
            mb.addUtf8(tel);
            byte[] data = new byte[20 + head.body_size];
            System.Array.Copy(head.toBytes(), data, 20);
            System.Array.Copy(mb.toBytes(), 0, data, 20, head.body_size);
            RunContext.getInstance().connect_adb(device.device_ip, 9999, data);
           
        }
        private void add_contact(UsbDeviceInfo device,String mobile)
        {
            RcontactDB rcontact_db = new RcontactDB();
            // A telephone already in the contact table triggers a confirmation. Declining ends the
            // method before anything is sent.
            bool exist_rcontact = rcontact_db.exist(customer.telephone);
            if (exist_rcontact)
            {
                //有联系人并且有备注
                if (CrmMessageBox.Show("该客户已经加过微信了，是否继续添加到手机联系人列表？", "确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            UserWeixinDB wdb = new UserWeixinDB();
            // The account's WeChat number is looked up from the bridge number, for the contact
            // record stored below.
            String weixin_number = wdb.getWeixinNumber(mobile);
            EventHead head = new EventHead();
            head.command_id = 8001;
            head.version_id = 0;
            head.need_response = 0;
            int cmd = 2;
            string vcard = "";

            // The vCard 3.0 text uses CRLF line ends. It has one full name line and one
            // TEL;TYPE=CELL line for the main number and for each non-empty extra number.
            vcard = "BEGIN:VCARD\r\n" +
                   "VERSION:3.0\r\n" +
                   "FN;CHARSET=UTF-8:" + customer.customer_name + "\r\n" +
                   "TEL;TYPE=CELL:" + customer.telephone + "\r\n";
            if (!customer.second_tele.Equals(""))
            {
                vcard += "TEL;TYPE=CELL:" + customer.second_tele + "\r\n";
            }
            if (!customer.third_tele.Equals(""))
            {
                vcard += "TEL;TYPE=CELL:" + customer.third_tele + "\r\n";
            }
            vcard += "END:VCARD\r\n";
            // content_len counts 4 plus the device_id bytes, 4 for cmd (2), 4 for the customer id,
            // and 4 plus the vCard's UTF-8 bytes.
            int content_len = 4 + Encoding.UTF8.GetBytes(device.device_id).Length  + 4 + 4 + 4 + Encoding.UTF8.GetBytes(vcard).Length;

            head.body_size = (uint)(4 + content_len);
            MessageBlock mb = new MessageBlock(head.body_size);
            mb.add(content_len);
            mb.add(device.device_id);
            mb.add(cmd);
            mb.add(customer.customer_id);
            mb.addUtf8(vcard);

            try
            {

                byte[] data = new byte[20 + head.body_size];
                System.Array.Copy(head.toBytes(), data, 20);
                System.Array.Copy(mb.toBytes(), 0, data, 20, head.body_size);
                RunContext.getInstance().connect_adb(device.device_ip, 9999, data);

                // A contact row is added only on a first add, with type 0 and this user and group.
                // A confirmed repeat add writes no second row.
                if (!exist_rcontact)
                {
                    RcontactInfo rcontact_info = new RcontactInfo();
                    rcontact_info.customer_id = this.customer.customer_id;
                    rcontact_info.telephone = this.customer.telephone;
                    rcontact_info.user_id = RunContext.getInstance().user.user_id;
                    rcontact_info.group_id = RunContext.getInstance().user.group_id;
                    rcontact_info.type = 0;
                    rcontact_info.owner_weixin_number = weixin_number;
                    rcontact_db.add(rcontact_info);
                }

            }
            catch (Exception ex)
            {
            }
            // This runs after the try block, so the cmd 6 message is sent even when the contact
            // send above threw.
            this.local_weixin_contact(device);
        }
        private void add_weixin(String mobile)
        {
            // The bridge number leads to the user's mobile record. That record's device_id leads
            // to the USB device, which holds the phone's IP and link status.
            UserMobileDB mob_db = new UserMobileDB();
            UserMobileInfo mob_info = new UserMobileInfo();
            mob_db.get(mobile, mob_info);
            UsbDeviceInfo device_info = new UsbDeviceInfo();
            UsbDeviceDB device_db = new UsbDeviceDB();

            device_db.get(mob_info.device_id, device_info);
            // When is_weixin_agree is 1, no phone message is sent. The application opens the
            // WeChat page instead. A non-null return is shown as a message and the form stays
            // open, while null closes the form.
            if (customer.is_weixin_agree == 1)
            {

                String mmid = RunContext.getInstance().application.gotoWechatPage(customer.customer_id);
                if (mmid != null)
                {
                    CrmMessageBox.Show(mmid, "提示");
                    return;
                }
                this.Close();
                return;

            }
            // Only a device whose nvc_link_status is exactly 1 can receive the add request.
            if (device_info.nvc_link_status != 1)
            {
                CrmMessageBox.Show("该手机不在线,无法加好友", "错误窗口");
                return;
            }
            add_contact(device_info,mobile);
        }

        private void ToolStripMenuItemWxOne_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tmp = (ToolStripMenuItem)sender;
            if (tmp == null)
            {
                return;
            }
            // Tag holds the bridge_number string stored by initWeiXinMenu. A null Tag means there
            // is no account to add from.
            String mobile = (string)tmp.Tag;
            if (mobile == null)
            {
                return;
            }
            this.add_weixin(mobile);
        }
        private void setWeixinData()
        {
            // This local cache comes from CommonDataCache.getInstance() and hides the form's cache
            // field inside this method.
            CommonDataCache cache = CommonDataCache.getInstance();
            int page_size = 10;
            WeixinMessageSolrDAO dao = WeixinMessageSolrDAO.getInst();
            // The list is cleared before the id check, so a customer_id of 0 or less leaves the
            // list empty.
            msg_list.Clear();
            if (customer_id  <= 0)
            {
                return;
            }
            int customer_uin = customer_id;
            // Only the newest 10 messages are loaded.
            dao.search_customer_history(msg_list, customer_uin, "", page_size, 0);

            foreach (WeixinMessageInfo info in msg_list)
            {
                // The owner shows as "real name(group name)" when either id is positive. When both
                // ids are zero or less, it shows as "()".
                if (info.user_id > 0 || info.group_id > 0)
                {
                    info.user_name = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
                }
                else
                {
                    info.user_name = "()";
                }
                // Types 1, 3, 34 and 62 get fixed labels. Type 49 is split by app_msg_type, with 6
                // and 2000 labeled and anything else blank. Type 2 and any other type get an empty
                // label.
                switch (info.msg_type)
                {
                    case 1:
                        info.msg_type_name = "文本消息";
                        break;
                    case 2:
                        info.msg_type_name = "";
                        break;
                    case 3:
                        info.msg_type_name = "图片消息";
                        break;
                    case 34:
                        info.msg_type_name = "语音消息";
                        break;
                    case 62:
                        info.msg_type_name = "视频消息";
                        break;
                    case 49:
                        if (info.app_msg_type == 6)
                        {
                            info.msg_type_name = "文件消息";
                        }
                        else if (info.app_msg_type == 2000)
                        {
                            info.msg_type_name = "转账消息";
                        }
                        else
                        {
                            info.msg_type_name = "";
                        }
                        break;
                    default:
                        info.msg_type_name = "";
                        break;
                }
            }
            // With no messages, the method returns before binding, so the column setup below never
            // runs on an empty list.
            if(this.msg_list.Count == 0)
            {
                return;
            }
            // After binding, internal columns are hidden by property name. Only content, type
            // label, time and owner are given headers and made read-only.
            this.dataGridViewCustomerMessage.DataSource = this.msg_list;
            this.dataGridViewCustomerMessage.Columns["id"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["msg_id"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["from_username"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["to_username"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["msg_type"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["status"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["img_status"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["voice_length"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["play_length"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["file_name"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["file_size"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["media_id"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["url"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["app_msg_type"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["status_notify_code"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["status_notify_username"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["user_id"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["group_id"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["uin"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["rcontact_id"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["directs"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["from_group_member_show_name"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["from_group_member_uin"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["alloc_nick_name"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["alloc_weixin_number"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["customer_nick_name"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["customer_remarkname"].Visible = false;

            this.dataGridViewCustomerMessage.Columns["img_height"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["img_width"].Visible = false;

            this.dataGridViewCustomerMessage.Columns["directs_name"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["msg_status_name"].Visible = false; ;
            this.dataGridViewCustomerMessage.Columns["create_time_stamp"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["is_undo"].Visible = false;
            this.dataGridViewCustomerMessage.Columns["content"].HeaderText = "内容简述";
            this.dataGridViewCustomerMessage.Columns["content"].ReadOnly = true;

            // The fill weights 55, 10, 20 and 15 add up to 100, so content takes a bit over half
            // the grid width.
            this.dataGridViewCustomerMessage.Columns["content"].FillWeight = 55;

            this.dataGridViewCustomerMessage.Columns["msg_type_name"].HeaderText = "消息类型";
            this.dataGridViewCustomerMessage.Columns["msg_type_name"].ReadOnly = true;

            this.dataGridViewCustomerMessage.Columns["msg_type_name"].FillWeight = 10;

            this.dataGridViewCustomerMessage.Columns["create_time"].HeaderText = "沟通时间";
            this.dataGridViewCustomerMessage.Columns["create_time"].ReadOnly = true;

            this.dataGridViewCustomerMessage.Columns["create_time"].FillWeight = 20;

            this.dataGridViewCustomerMessage.Columns["user_name"].HeaderText = "归属人员";
            this.dataGridViewCustomerMessage.Columns["user_name"].ReadOnly = true;

            this.dataGridViewCustomerMessage.Columns["user_name"].FillWeight = 15;
            this.dataGridViewCustomerMessage.Refresh();
        }
        private static string UnixTimestampToString(long timestamp)
        {
            // The epoch is built with DateTime.Now's Kind, which is Local, and no time zone
            // conversion is done. A timestamp of 86400 becomes "1970-01-02 00:00:00".
            DateTime time = DateTime.Now;
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, time.Kind);
            return startTime.AddSeconds(timestamp).ToString("yyyy-MM-dd HH:mm:ss");
        }
        private void toolStripMenuItemMoreMessage_Click(object sender, EventArgs e)
        {
            // The customer is read again from the database to get owner_uin. A return value of 0
            // means the read succeeded, and any other value shows the not-found message.
            CustomerDB cdb = new CustomerDB();
            CustomerInfo tmp_customer = new CustomerInfo();
            int ret = cdb.get(customer_id, tmp_customer);
            if (ret == 0)
            {

                RunContext.getInstance().application.showMoreHistoryMessage(tmp_customer.owner_uin, tmp_customer.customer_id, 0);
            }
            else
            {
                CrmMessageBox.Show("该客户对应微信资料不存在", "提醒窗口", MessageBoxButtons.OK);
            }
        }
        private void buttonApplyOpen_Click(object sender, EventArgs e)
        {
        }

        private void buttonDirectBroadcast_Click(object sender, EventArgs e)
        {
            // After the broadcast dialog closes, read reloads the customer so its status on this
            // form is current.
            CompanyStatusDirectBroadcastForm mf = new CompanyStatusDirectBroadcastForm(this.customer_id);
            mf.ShowDialog();
            read(this.customer_id);
        }
        private void buttonApplyDirectBroadcast_Click(object sender, EventArgs e)
        {
            // The apply dialog closes without any reload of this form.
            CompanyStatusApplyDirectBroadcastForm mf = new CompanyStatusApplyDirectBroadcastForm(this.customer_id);
            mf.ShowDialog();
        }
        private void linkLabelMODIFY_HAS_JOIN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The selection dialog starts from the current has_join value. select_id is read after
            // the dialog closes.
            SelectHasJoinForm f = new SelectHasJoinForm(customer.has_join);
            f.Text = "是否合作过";
            f.ShowDialog();
            int new_id = f.select_id;
            // An unchanged choice, or a negative id, leaves the label, the customer object and the
            // database untouched.
            if (new_id == customer.has_join || new_id < 0)
            {
                return;
            }
            if (new_id == 1)
            {
                labelHAS_JOIN.Text = "有";
                customer.has_join = 1;
            }
            else if (new_id == 0)
            {
                labelHAS_JOIN.Text = "没";
                customer.has_join = 0;
            }
            else
            {
                customer.has_join = -1;
                labelHAS_JOIN.Text = "默认";
            }
            // The database is written after the label and the in-memory customer are updated,
            // using the selected id.
            db.updateHasJoin(customer.customer_id, new_id);
        }
    }
}
