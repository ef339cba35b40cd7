/*
 * Loads one customer's record into the detail form's labels and fills the call-history and SMS
 * grids, masking phone numbers and numbers inside message text unless the user's privileges allow
 * them to be seen. It also places outbound calls by sending a dial packet over the shared socket
 * in RunContext. browser() selects the customer at position p in id_list, restores that customer's
 * draft callback text from call_back_map and calls read(). read() fills the labels, clears the
 * is_read_* flags and then invokes the tab-change handler. dail() runs check(), builds the dial
 * string from the prefix and area rules, and sends a 20-byte header followed by the body.
 * auto_save() writes the drafts held in call_back_map, and closing the form runs it first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public partial class CustomerDetailForm2 : DotNetMagicForm
    {
        // set telehpone history
        //===========================================================================
        private void setTelephoneHistoryData()
        {
            // Without call-history view rights the method returns before touching call_list or the
            // grid.
            if (!has_view_calltelephone)
                return;
            // call_list is kept as a field and reused across customers. It is cleared in place
            // rather than replaced, so the field always refers to one list.
            if (call_list == null)
                call_list = new List<CallTelphoneInfo>();
            else
                call_list.Clear();
        
            CallTelphoneDB db = new CallTelphoneDB();
            // Unbinding here means that when the query below returns nothing, the early return
            // leaves the grid empty instead of showing the previous customer's rows.
            dataGridView_CallTelphone.DataSource = null;
            List<CallTelphoneInfo> list = new List<CallTelphoneInfo>();

            // Only the privilege-2127 branch leaves this true. Records from that branch are then
            // filtered by the group's record_type_id in the loop below, while records from the
            // other two branches are kept whatever their type.
            bool only_one_record_type = true;
            // The branches are tested in order, so privilege 2127 takes precedence over 2128.
            // Privilege 2127 loads every call for the customer, 2128 loads calls of the user's
            // group and its child groups, and without either only the current user's own calls are
            // loaded.
            if (cache.hasPrivi(2127))
            {
                db.getAllRecord(customer_id, list);

            }
            else if (cache.hasPrivi(2128))
            {
                List<int> group_ids = new List<int>();
                group_ids.Add(RunContext.getInstance().group.group_id);
                // group_ids is seeded with the user's own group, so that group stays in the query
                // alongside the child groups that getChildGroupList appends.
                getChildGroupList(RunContext.getInstance().group.group_id, group_ids);
                db.getAllRecord(customer_id, group_ids, list);
                only_one_record_type = false;
            }
            else
            {
                db.getAllRecordByUserID(customer_id, RunContext.getInstance().user.user_id,list);
                only_one_record_type = false; 
            }


            if (list.Count == 0)
                return;
            // A group record_type_id of zero or less switches the type filter off.
            int record_type_id = RunContext.getInstance().group.record_type_id;
            foreach (CallTelphoneInfo call in list)
            {
                // A record is kept when it did not come from the 2127 branch, when the group has
                // no record type, or when the types match. For example, with privilege 2127 and a
                // group record_type_id of 3, a call with record_type_id 5 is skipped.
                if (!only_one_record_type || record_type_id <= 0 || call.record_type_id == record_type_id)
                {
                    // For direction 0 the status label depends on talk_time: exactly 0 gives the
                    // missed-call text and any other value gives the answered text. Every other
                    // direction takes the outgoing branch, where talk_time must be above 0 to
                    // count as connected.
                    if (call.direction == 0)
                    {
                        if (call.talk_time == 0)
                        {
                            call.direction_name = "未接来电";
                        }
                        else
                            call.direction_name = "已接电话";
                        // On incoming calls the numbers stay visible with the full telephone
                        // privilege, or with the 30-day right while the customer's reg_date is no
                        // more than 30 days old. In every other case both numbers are masked.
                        if (!RunContext.getInstance().has_view_telephone_priv 
                            && (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30))
                        {
                            // Masking overwrites the fields on the loaded objects themselves, so
                            // the grid and call_list only ever hold the masked form.
                            call.from_telephone = Tools.encodeTel(call.from_telephone);
                            call.to_telephone = Tools.encodeTel(call.to_telephone);
                        }
                    }
                    else
                    {
                        if (call.talk_time > 0)
                        {
                            call.direction_name = "已拨电话";
                        }
                        else
                        {
                            call.direction_name = "拨出未接";
                        }
                        // Outgoing calls are masked on the full telephone privilege alone, so the
                        // 30-day right does not apply to them.
                        if (!RunContext.getInstance().has_view_telephone_priv)
                        {
                            call.to_telephone = Tools.encodeTel(call.to_telephone);
                            call.from_telephone = Tools.encodeTel(call.from_telephone);
                        }
                    }
                    // user_name is filled from the cache so the employee column shows a name
                    // rather than the stored user_id.
                    call.user_name = cache.getUserRealName(call.user_id);
                    call_list.Add(call);
                }
            }
            // The column lookups below go by property name of CallTelphoneInfo. They only work
            // once the grid is bound and only while those property names stay unchanged.
            dataGridView_CallTelphone.DataSource = call_list;
            // Each visible column takes the next value of display_index, giving the order server,
            // status, caller, callee, call time, employee, duration (positions 0 through 6).
            int display_index = 0;

            // Identifiers, channel fields, record type and status fields stay bound but hidden.
            // This keeps them on the bound objects without showing them.
            dataGridView_CallTelphone.Columns["tel_id"].Visible = false;
            dataGridView_CallTelphone.Columns["end_date"].Visible = false;
            dataGridView_CallTelphone.Columns["trunk_cannel_id"].Visible = false;
            dataGridView_CallTelphone.Columns["direction"].Visible = false;
            dataGridView_CallTelphone.Columns["customer_id"].Visible = false;
            dataGridView_CallTelphone.Columns["customer_name"].Visible = false;
            dataGridView_CallTelphone.Columns["user_id"].Visible = false;
            dataGridView_CallTelphone.Columns["group_id"].Visible = false;
            dataGridView_CallTelphone.Columns["user_cannel_id"].Visible = false;
            dataGridView_CallTelphone.Columns["store_dir"].Visible = false;
            dataGridView_CallTelphone.Columns["wait_seconds"].Visible = false;
            dataGridView_CallTelphone.Columns["record_type_id"].Visible = false;
            dataGridView_CallTelphone.Columns["record_type"].Visible = false;
            dataGridView_CallTelphone.Columns["status_id"].Visible = false;
            dataGridView_CallTelphone.Columns["status_name"].Visible = false;
            // FillWeight values are relative shares, not pixels. The seven visible columns weigh
            // 8, 10, 17, 17, 20, 11 and 11, so the time column gets about 20/94 of the width when
            // the grid fills its width.
            dataGridView_CallTelphone.Columns["server_id"].HeaderText = "服务器";
            dataGridView_CallTelphone.Columns["server_id"].FillWeight = 8;
            dataGridView_CallTelphone.Columns["server_id"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["direction_name"].HeaderText = "状态";
            dataGridView_CallTelphone.Columns["direction_name"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["direction_name"].FillWeight = 10;

            // Recording file, stop-word, transcript and fee fields are hidden as well.
            dataGridView_CallTelphone.Columns["wav_file"].Visible = false;
            dataGridView_CallTelphone.Columns["has_stop_word"].Visible = false;
            dataGridView_CallTelphone.Columns["has_stop_word_describe"].Visible = false;
            dataGridView_CallTelphone.Columns["wav_to_text"].Visible = false;
            dataGridView_CallTelphone.Columns["fee_minutes"].Visible = false;

            dataGridView_CallTelphone.Columns["from_telephone"].HeaderText = "主叫号码";
            dataGridView_CallTelphone.Columns["from_telephone"].FillWeight = 17;
            dataGridView_CallTelphone.Columns["from_telephone"].DisplayIndex = display_index++;

            dataGridView_CallTelphone.Columns["to_telephone"].HeaderText = "被叫号码";
            dataGridView_CallTelphone.Columns["to_telephone"].FillWeight = 17;
            dataGridView_CallTelphone.Columns["to_telephone"].DisplayIndex = display_index++;

            dataGridView_CallTelphone.Columns["call_date"].HeaderText = "通话时间";
            dataGridView_CallTelphone.Columns["call_date"].FillWeight = 20;
            dataGridView_CallTelphone.Columns["call_date"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["user_name"].HeaderText = "员工";
            dataGridView_CallTelphone.Columns["user_name"].DisplayIndex = display_index++;
            dataGridView_CallTelphone.Columns["user_name"].FillWeight = 11;

            dataGridView_CallTelphone.Columns["talk_time"].HeaderText = "时长(秒)";
            dataGridView_CallTelphone.Columns["talk_time"].FillWeight = 11;
            dataGridView_CallTelphone.Columns["talk_time"].DisplayIndex = display_index++;
        }

        /// <summary>
        /// Used as the Comparison passed to List.Sort. The resulting order of the merged SMS list
        /// is whatever MobileSmsInfo.CompareTo defines.
        /// </summary>
        private static int SortA(MobileSmsInfo a1, MobileSmsInfo a2)
        {
            return a1.CompareTo(a2);
        }

        /// <summary>
        /// Merges sent and received messages for the customer into one MobileSmsInfo list, then
        /// sorts, masks and binds it to a single grid.
        /// </summary>
        private void setMobileSmsData()
        {
            // Without SMS view rights the method returns before the list or the grid is touched.
            if (!has_view_sms)
                return;
            if (mobile_sms_list == null)
                mobile_sms_list = new List<MobileSmsInfo>();
            else
                mobile_sms_list.Clear();

            MobileSendSmsDB db = new MobileSendSmsDB();
            MobileRecvSmsDB db2 = new MobileRecvSmsDB();
            List<MobileSendSmsInfo> list = new List<MobileSendSmsInfo>();
            db.getAllRecord(customer_id, list);

            List<MobileRecvSmsInfo> list2 = new List<MobileRecvSmsInfo>();
            db2.getAllRecord(customer_id, list2);
            // The privilege is read once for the sent-message loop. The received loop and the
            // later pass over the merged list read RunContext again for each item.
            bool has_list_view_telephone_priv = RunContext.getInstance().has_list_view_telephone_priv;
            foreach (MobileSendSmsInfo sms in list)
            {
                MobileSmsInfo sendsms = new MobileSmsInfo();
                sendsms.customer_id = sms.customer_id;
                sendsms.group_id = sms.group_id;
                sendsms.content = sms.content;

                // With the list telephone privilege, numbers and content are copied unchanged.
                // Without it, numbers are masked unless the 30-day rule applies, and the content
                // is rewritten.
                if (has_list_view_telephone_priv)
                {
                    sendsms.telephone = sms.telephone;
                    sendsms.org_telephone = sms.org_telephone;
                }
                else
                {
                    if (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
                    {
                        sendsms.telephone = Tools.encodeTel(sms.telephone);
                        sendsms.org_telephone = Tools.encodeTel(sms.org_telephone);
                    }
                    StringBuilder sb = new StringBuilder();
                    // foundTelephoneAndTele writes a rewritten copy of the text into sb and
                    // returns the numbers it found. The content is replaced only when at least one
                    // number was found, so messages without numbers keep their original text.
                    List<string> tele_list = Tools.foundTelephoneAndTele(sendsms.content, sb);
                    if (tele_list.Count >= 1)
                    {
                        sendsms.content = sb.ToString();
                    }
                }
         
                sendsms.pdate = sms.pdate;
                sendsms.user_id = sms.user_id;
                // The arrow marks direction in the grid: this one for sent messages, the other
                // arrow for received ones.
                sendsms.direction = "←";
                // send_status 0 maps to success, 2 to not sent, and any other value, including
                // negatives, to failure.
                if (sms.send_status == 0)
                    sendsms.status_name = "成功";
                else if (sms.send_status == 2)
                    sendsms.status_name = "未发送";
                else
                    sendsms.status_name = "失败";
                mobile_sms_list.Add(sendsms);
            }

            // Received messages get no status_name, so their status cell shows whatever
            // MobileSmsInfo holds by default.
            foreach (MobileRecvSmsInfo sms in list2)
            {
                MobileSmsInfo sendsms = new MobileSmsInfo();
                sendsms.customer_id = sms.customer_id;
                sendsms.group_id = sms.group_id;
                sendsms.telephone = sms.telephone;
                sendsms.org_telephone = sms.org_telephone;
                sendsms.pdate = sms.recv_date;
                sendsms.user_id = sms.user_id;
                sendsms.content = sms.content;
                if (!RunContext.getInstance().has_list_view_telephone_priv)
                {
                    if (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
                    {
                        sendsms.org_telephone = Tools.encodeTel(sendsms.org_telephone);
                        sendsms.telephone = Tools.encodeTel(sendsms.telephone);
                    }
                    StringBuilder sb = new StringBuilder();
                    List<string> tele_list = Tools.foundTelephoneAndTele(sms.content, sb);
                    if (tele_list.Count >= 1)
                    {
                        sendsms.content = sb.ToString();
                    }
                }
                sendsms.direction = "→";
                mobile_sms_list.Add(sendsms);
            }

            // Sorting after both loops interleaves sent and received messages in one sequence
            // instead of listing all sent messages first.
            mobile_sms_list.Sort(SortA);

            // The grid is unbound before the empty check, so an empty merged list leaves the grid
            // blank.
            dataGridView_MobileSendSms.DataSource = null;
            if (mobile_sms_list.Count == 0)
            {
                return;
            }

            // Runs the same privilege check over every merged item, passing each item's current
            // telephone fields through encodeTel and its current content through
            // foundTelephoneAndTele once more.
            foreach (MobileSmsInfo sms in mobile_sms_list)
            {
                if (!RunContext.getInstance().has_list_view_telephone_priv)
                {
                    if (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
                    {
                        sms.org_telephone = Tools.encodeTel(sms.org_telephone);
                        sms.telephone = Tools.encodeTel(sms.telephone);
                    }
                    StringBuilder sb = new StringBuilder();
                    List<string> tele_list = Tools.foundTelephoneAndTele(sms.content, sb);
                    if (tele_list.Count >= 1)
                    {
                        sms.content = sb.ToString();
                    }
                }
            }

            // Visible columns end up ordered direction, content, number, status, time at positions
            // 0 to 4. Content takes 55 of the total fill weight of 100.
            dataGridView_MobileSendSms.DataSource = mobile_sms_list;

            int display_index = 0;

            dataGridView_MobileSendSms.Columns["sms_id"].Visible = false;
            dataGridView_MobileSendSms.Columns["user_id"].HeaderText = "user_id";
            dataGridView_MobileSendSms.Columns["user_id"].Visible = false;
            dataGridView_MobileSendSms.Columns["user_name"].Visible = false;
            dataGridView_MobileSendSms.Columns["direction"].HeaderText = "方向";
            dataGridView_MobileSendSms.Columns["direction"].FillWeight = 6;
            dataGridView_MobileSendSms.Columns["direction"].DisplayIndex = display_index++;
            dataGridView_MobileSendSms.Columns["content"].HeaderText = "短信内容";
            dataGridView_MobileSendSms.Columns["content"].FillWeight = 55;
            dataGridView_MobileSendSms.Columns["content"].DisplayIndex = display_index++;
            // org_telephone is the number column users see, while telephone is hidden just below.
            dataGridView_MobileSendSms.Columns["org_telephone"].HeaderText = "电话号码";
            dataGridView_MobileSendSms.Columns["org_telephone"].DisplayIndex = display_index++;
            dataGridView_MobileSendSms.Columns["org_telephone"].FillWeight = 12;
            dataGridView_MobileSendSms.Columns["telephone"].Visible = false; 
            dataGridView_MobileSendSms.Columns["send_status"].Visible = false;
            dataGridView_MobileSendSms.Columns["status_name"].HeaderText = "状态";
            dataGridView_MobileSendSms.Columns["status_name"].FillWeight = 7;
            dataGridView_MobileSendSms.Columns["status_name"].DisplayIndex = display_index++;
            dataGridView_MobileSendSms.Columns["pdate"].HeaderText = "时间";
            dataGridView_MobileSendSms.Columns["pdate"].FillWeight = 20;
            dataGridView_MobileSendSms.Columns["pdate"].DisplayIndex = display_index++;
            dataGridView_MobileSendSms.Columns["bill_sn"].Visible = false;
            dataGridView_MobileSendSms.Columns["customer_id"].Visible = false;
            dataGridView_MobileSendSms.Columns["customer_name"].Visible = false;
            dataGridView_MobileSendSms.Columns["group_id"].Visible = false;
            dataGridView_MobileSendSms.Columns["group_name"].Visible = false;
        }

        //==========================================================================
        private void browser()
        {
            // A position outside 0 to count-1 returns without changing customer_id, the draft text
            // or the labels.
            if (p < 0)
                return;
            if (p >= count)
                return;
            if (count == 0)
                return;
            // id_list entries are cast to int, and customer_id is switched before read() and
            // check_privi() run for the new customer.
            customer_id = (int)id_list[p];
            // call_back_map holds unsaved callback text per customer id. The text box shows the
            // stored draft for this customer, or is cleared when none exists.
            if (call_back_map.ContainsKey((int)customer_id))
                richTextBoxCallBackContent.Text = (String)call_back_map[(int)customer_id];
            else
                richTextBoxCallBackContent.Text = "";
            // read() runs before check_privi(), so the privilege check sees the newly loaded
            // customer.
            read(customer_id); 
            check_privi();
        }

        /// <summary>
        /// Returns whole days from create_date to midnight today, with Convert.ToInt32 rounding to
        /// the nearest value and ties going to even. For example, a time of noon ten days back
        /// gives 9.5 days, which becomes 10. Future dates give negative counts, and an unparsable
        /// string returns 0.
        /// </summary>
        private int diff_date(string create_date)
        {
            try
            {
                DateTime dt1 = DateTime.Parse(create_date);
                DateTime dt2 = DateTime.Today;
                TimeSpan span = dt2 - dt1;
                int days = Convert.ToInt32(span.TotalDays);

                return days;
            }catch(Exception e)
            {

            }
            return 0;
        }

        private void read(int customer_id)
        {
            // db.get fills the shared customer object in place. A customer_id of 0 afterwards is
            // treated as "record not found".
            db.get(customer_id, customer);

            if (customer.is_weixin_agree == 1)
                buttonSendInvitation.Text = "发微信";
            else
                buttonSendInvitation.Text = "加微信";

            // type tells which pool the form was opened from: 0, 1 or 2. That choice decides the
            // note appended to the window title when the customer is missing.
            if (customer.customer_id == 0)
            {

                if (type == 0)
                    this.Text += " [该客户不存在，可能在共享池或无效资源池]";
                else if (type == 1)
                    this.Text += " [该客户已经不在共享池了，被某人淘走]";
                else if (type == 2)
                    this.Text += " [该客户已经不在无效资源池了，被调到了正常客户或共享池]";
            }

            labelCUSTOMER_NAME.Text = customer.customer_name + "(" + customer.customer_id + ")";
            labelVIP_MONEY.Text = customer.vip_money.ToString();

            if (customer.join_version_id > 0)
            {
                labelJOINVERSION.Text = cache.getJoinVersionName(customer.join_version_id);
                // A null, blank or epoch-1970 join_version_time counts as unset. Otherwise the
                // first 10 characters, the date part, are appended, which needs a string of at
                // least that length.
                if (customer.join_version_time != null && !customer.join_version_time.Trim().Equals("") && !customer.join_version_time.StartsWith("1970"))
                {
                    labelJOINVERSION.Text += "(" + customer.join_version_time.Substring(0, 10) + ")";
                }
            }
            else
            {
                labelJOINVERSION.Text = "";
            }

            // has_join 1 shows "有", 0 shows "没", and any other value shows "默认".
            if (customer.has_join == 1)
                labelHAS_JOIN.Text = "有";
            else if (customer.has_join == 0)
                labelHAS_JOIN.Text = "没";
            else
                labelHAS_JOIN.Text = "默认";

            labelPOSITION.Text = customer.positions;

            if (customer.vip_id <= 0)
                labelVIP_NAME.Text = "";
            else
                labelVIP_NAME.Text = cache.getVipName(customer.vip_id);
            // Blank or 1970-prefixed dates are treated as unset here and in the dates below.
            if (customer.vip_start_date.Equals("") ||
                customer.vip_start_date.StartsWith("1970"))
                labelVIP_START_DATE.Text = "";
            else
                labelVIP_START_DATE.Text = customer.vip_start_date;

            // The displayed VIP end is the later of vip_over_date and vip_exten_date. Unset values
            // are replaced with "1970-01-01" so DateTime.Parse accepts them and always loses the
            // comparison. When both are unset the label is left empty, and equal dates pick
            // date_2.
            string date_1 = "";
            string date_2 = "";
            if (customer.vip_over_date.Equals("") || customer.vip_over_date.StartsWith("1970"))
                date_1 = "1970-01-01";
            else
                date_1 = customer.vip_over_date;
            if (customer.vip_exten_date.Equals("") || customer.vip_exten_date.StartsWith("1970"))
                date_2 = "1970-01-01";
            else
                date_2 = customer.vip_exten_date;
            

            String maxDate = DateTime.Parse(date_1) > DateTime.Parse(date_2) ? date_1 : date_2;
            if (maxDate.Equals("") || maxDate.StartsWith("1970"))
                labelVIP_OVER_DATE.Text = "";
            else
                labelVIP_OVER_DATE.Text = maxDate;
            String[] own_stock_array = customer.own_stock.Split(',');

            // The sex suffix is appended only when Config.DOT_USE_SEX is false. Value 0 adds
            // "(男)", 1 adds "(女)", and any other value adds nothing.
            if (!Config.DOT_USE_SEX)
            {
                if (customer.sex == 0)
                    labelCUSTOMER_NAME.Text += "(男)";
                else if (customer.sex == 1)
                    labelCUSTOMER_NAME.Text += "(女)";
            }

            // Without the address privilege the address is shown through Tools.encodeAddress.
            if (RunContext.getInstance().has_view_addr_priv)
                labelADDR.Text = customer.addr;
            else
                labelADDR.Text = Tools.encodeAddress(customer.addr);
            
            // The child source name is appended in parentheses only when child_source_id is
            // positive.
            labelSOURCE.Text = cache.getCustomerSource(customer.source_id);
            if (customer.child_source_id > 0)
            {
                labelSOURCE.Text += "(" + cache.getChildSourceName(customer.child_source_id) + ")";
            }
            labelFIRST_PRODUCT.Text = customer.real_account;
            label1PlatformId.Text = cache.getPlatFormName(customer.platform_id);
            labelCreateUser.Text = cache.getUserRealName(customer.first_user_id) 
                + "(" + customer.reg_date + ")";
            // labelCityName is built up in steps: province name, then city name appended, then
            // area name appended. Each step applies only when its lookup returns a record with a
            // positive id.
            CityCache city_cache = CityCache.getInstance();
            ProvinceInfoInfo province = city_cache.getProvinceInfo(customer.province_id);
            if (province != null)
            {

                if (province.province_id > 0)
                {
                    labelCityName.Text = province.province_name;
                }
            }
            CityInfoInfo city = city_cache.getCityInfo(customer.city_id);
            if (city != null)
            {

                if (city.city_id > 0)
                {
                    labelCityName.Text =  labelCityName.Text+ "" + city_cache.getCityName(customer.city_id);
                }
            }

            if (customer.area_id > 0)
            {
                // The area is read from the database on every read(), not from CityCache.
                CityAreaDB db_city_area = new CityAreaDB();
                CityAreaInfo city_area_info = new CityAreaInfo();
                db_city_area.get(customer.area_id, city_area_info);
                labelCityName.Text += city_area_info.area_name;
            }

            StringBuilder sb = new StringBuilder();
            // Detailed content stored apart from the customer row takes priority over
            // customer.content when existContentDetail finds it.
            if (db.existContentDetail(customer_id, sb))
                labelCONTENT.Text = sb.ToString();
            else
                labelCONTENT.Text = customer.content;

            labelProperty.Text = cache.getCustomerProperty(customer.property_id);
            if (customer.ad_tel_id > 0)
            {
                labelProperty.Text = labelProperty.Text + "(" + cache.getChildPropertyName(customer.ad_tel_id) + ")";
            }
            labelOrderDescribe.Text = customer.total_deal_money.ToString();
            labelAllocToUser.Text = cache.getUserRealName(customer.current_user_id);
            labelStatus.Text = cache.getCustomerStatusDefine(customer.status);
            // The checker's name and check date are appended when check_user_id is positive. A
            // check time that is null, epoch-1970 or unparsable leaves the date part empty.
            if (customer.check_user_id > 0)
            {
                String check_time = "";
                if (customer.check_time != null && !customer.check_time.StartsWith("1970"))
                {
                    try
                    {
                        DateTime date = Convert.ToDateTime(customer.check_time);
                        check_time = date.ToString("yyyy-MM-dd");
                    }
                    catch (Exception ex)
                    {
                    }
                }
                labelStatus.Text = labelStatus.Text + "(" + cache.getUserRealName(customer.check_user_id) 
                    + " " + check_time + ")";
            }

            // Phone visibility has three tiers: the full telephone privilege, then the three-month
            // privilege for customers whose reg_date is more than 90 days back via diff_date, then
            // the 30-day rule. For example, a customer registered 100 days ago is shown in full to
            // a user holding only the three-month privilege.
            if (RunContext.getInstance().has_view_telephone_priv)
            {
                labelTelephone.Text = customer.telephone;
                labelSecondTele.Text = customer.second_tele;
                labelThirdTele.Text = customer.third_tele;
            }
            else if (RunContext.getInstance().has_view_3_months_ago_telephone_priv
                        && diff_date(customer.reg_date) > 90)
            {
                labelTelephone.Text = customer.telephone;
                labelSecondTele.Text = customer.second_tele;
                labelThirdTele.Text = customer.third_tele;
            }
            else
            {
                if (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
                {
                    labelTelephone.Text = Tools.encodeTel(customer.telephone);
                    labelSecondTele.Text = Tools.encodeTel(customer.second_tele);
                    labelThirdTele.Text = Tools.encodeTel(customer.third_tele);
                }
                else
                {
                    labelTelephone.Text = customer.telephone;
                    labelSecondTele.Text = customer.second_tele;
                    labelThirdTele.Text = customer.third_tele;
                }
            }

            // When IS_CLASSIFY_ENCRYPT is set, this overrides all three tiers above.
            // cache.showTelEncrypt on the customer's property_id alone then decides masking,
            // whatever the user's privileges.
            if (Config.IS_CLASSIFY_ENCRYPT)
            {
                labelTelephone.Text = cache.showTelEncrypt(customer.property_id) ? Tools.encodeTel(customer.telephone) : customer.telephone;
                labelSecondTele.Text = cache.showTelEncrypt(customer.property_id) ? Tools.encodeTel(customer.second_tele) : customer.second_tele;
                labelThirdTele.Text = cache.showTelEncrypt(customer.property_id) ? Tools.encodeTel(customer.third_tele) : customer.third_tele;
            }
            // labelMsn is overwritten with customer.weixin further down, and labelDirectBroadcast
            // with the broadcast status, so those later assignments are what ends up on screen.
            labelMsn.Text = customer.alias;
            labelQQ.Text = customer.qq;

            labelDirectBroadcast.Text = customer.email;

            // Clearing these marks each history tab as not yet loaded for the customer just read.
            // The tab handler invoked below then runs with the flags cleared.
            is_read_calltelphone = false;
            is_read_sms = false;
            is_read_talkback = false;
            is_read_service = false;

            textBoxPost.Text = customer.id_card;
            
            labelMsn.Text = customer.weixin.ToString();
            // Without privilege 2020 the QQ number is masked with encodeTel. Without privilege
            // 2019 the email value is masked, though the broadcast status replaces that label
            // afterwards.
            if (!cache.hasPrivi(2020))
            {
                labelQQ.Text = Tools.encodeTel(customer.qq);
                
            }
            if (!cache.hasPrivi(2019))
            {
                labelDirectBroadcast.Text = Tools.encodeTel(customer.email);
            }

            // Invoked directly with null arguments, after the is_read_* flags have been reset.
            this.tabControl1_SelectedIndexChanged(null, null);
            ToolStripMenuItemCallBackDetail.Text = Config.TALKBACK_DISPLAY_DEFINE + "详情";

            buttonCallBack.Text = Config.TALKBACK_DISPLAY_DEFINE;

            if (customer.is_apply_direct_broadcast == 0)
                labelDirectBroadcast.Text = "未开通";
            else
                labelDirectBroadcast.Text = customer.apply_direct_broadcast_date + "开通";

            textBox_NICK_NAME.Text = "";

            // With privilege 2468 the alias is shown in parentheses ahead of the nick name. The
            // field is reset first so repeated reads do not accumulate text.
            if (cache.hasPrivi(2468))
                textBox_NICK_NAME.Text += "(" + customer.alias + ")";
            if (customer.nick_name != null)
                textBox_NICK_NAME.Text += customer.nick_name;

            textBox_REMARK_NAME.Text = customer.remark_name;

            // Shows the attached weixin number with its nickname, both looked up by
            // customer.owner_uin.
            label_attach_weixin.Text = cache.getWeixinNumber(customer.owner_uin) 
                + "(" + CommonDataCache.getInstance().getWeixinNickName(customer.owner_uin) + ")";

            label_signature.Text = customer.signature;

            labelAge.Text = customer.age.ToString();
            labelStockAge.Text = customer.stock_age.ToString();
            labelIsLoss.Text = customer.is_loss;
            // Forces a repaint after all labels have been changed.
            this.Refresh();
        }

        /// <summary>
        /// Nothing happens unless the auto-save box is checked.
        /// </summary>
        private void auto_save()
        {
            if (checkBoxAutoSave.Checked)
            {
                // The entry is removed before being re-added, because Add on an existing key
                // throws. The current customer's text box content is stored first, so the loop
                // below includes it.
                if (call_back_map.ContainsKey((int)customer_id))
                    call_back_map.Remove((int)customer_id);
                call_back_map.Add((int)customer_id, richTextBoxCallBackContent.Text);
                // Every customer in id_list with a non-empty draft is saved, not just the current
                // one. Ids with no entry or empty text are skipped.
                foreach (int i in id_list)
                {
                    String call_back = "";
                    if (call_back_map.ContainsKey((int)i))
                        call_back = (String)call_back_map[(int)i];
                    if (!call_back.Equals(""))
                        save(i, call_back);
                }
            }
        }

        /// <summary>
        /// Returns -1 after showing a message when dialling is not possible, and 0 otherwise. Both
        /// channel ids below 0 means no phone is bound to the login IP.
        /// </summary>
        private int check()
        {
            if (RunContext.getInstance().user_cannel_id_one < 0 && RunContext.getInstance().user_cannel_id_two < 0)
            {
                CrmMessageBox.Show("您的登陆IP没有相应的电话绑定，您暂时不能拨打电话，请联系管理员", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }
            // In status-check mode, at least one line must have status 1, the off-hook state named
            // in the message. Otherwise only status 4 on line one blocks the dial, and line two's
            // status is not examined.
            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL)
            {
                if (RunContext.getInstance().telephone_one_status != 1 &&
                    RunContext.getInstance().telephone_two_status != 1)
                {
                    CrmMessageBox.Show("只有在电话摘机状态下才可以拨打电话", "错误提示", MessageBoxButtons.OK);
                    return -1;
                }
            }
            else
            {
                if (RunContext.getInstance().telephone_one_status == 4)
                {
                    CrmMessageBox.Show("一个通话未结束，不能再拨打电话", "错误提示", MessageBoxButtons.OK);
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 once a send reaches the server and -1 on any refusal or failed retry.
        /// Customers opened from the shared pool (type 1) are refused first when the config forbids
        /// it, before check() shows its own messages.
        /// </summary>
        private int dail(string tel)
        {
            if (Config.SHARE_CUSTOMER_CANNOT_CALL_OUT && type == 1)
            {
                CrmMessageBox.Show("共享池的客户不允许拨打电话", "提醒窗口");
                return -1;
            }
            if (check() == -1)
                return -1;
            

            // The dial string is the configured prefix, when one is set, followed by the number
            // adjusted for its kind.
            String tel_number = "";
            if (!Config.DIAL_PREFIX_NUMBER.Equals(""))
                tel_number += Config.DIAL_PREFIX_NUMBER;
            TelephoneKind kind = Tools.getTelephoneKind(tel);

            switch (kind)
            {
                // A landline in the current city, or with customer city_id 0, is dialled as given.
                // For another known city, city_info.yahooweathercode is inserted between the
                // prefix and the number.
                case TelephoneKind.LOCAL_TELEPHONE:
                    if (Config.CURRENT_CITY_ID != customer.city_id)
                    {
                        if (customer.city_id == 0)
                        {
                            tel_number += tel;
                        }
                        else
                        {
                            CityInfoInfo city_info = CityCache.getInstance().getCityInfo(customer.city_id);
                            tel_number = tel_number + city_info.yahooweathercode + tel;
                        }
                    }
                    else
                        tel_number += tel;
                    break;
                case TelephoneKind.OUTSIDE_TELEPHONE:
                    tel_number += tel;
                    break;
                // With OUTSIDE_MOBILE_ADD_ZERO off, mobiles are dialled unchanged. Otherwise, for
                // a customer outside the current city, the number's own area decides the format:
                // "0" is inserted after the prefix when that area's city differs from the current
                // one, so prefix "9" yields "9" + "0" + number.
                case TelephoneKind.LOCAL_MOBILE:
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        tel_number += tel;
                        break;
                    }
                    if (Config.CURRENT_CITY_ID != customer.city_id)
                    {
                        MobileAreaDB db = new MobileAreaDB();
                        MobileAreaInfo tel_info = new MobileAreaInfo();
                        db.get(tel, tel_info);
                        if (tel_info.city_id == Config.CURRENT_CITY_ID)
                            tel_number += tel;
                        else
                            tel_number = tel_number + "0" + tel;
                    }
                    else
                        tel_number += tel;
                    break;
                case TelephoneKind.OUTSIDE_MOBILE:
                    // The first character of the number is dropped before the area lookup and
                    // dialling. The same add-zero rule as for local mobiles then applies, without
                    // the customer-city check.
                    tel = tel.Substring(1);
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        tel_number += tel;
                        break;
                    }
                    MobileAreaDB db2 = new MobileAreaDB();
                    MobileAreaInfo tel_info2 = new MobileAreaInfo();
                    db2.get(tel, tel_info2);
                    if (tel_info2.city_id == Config.CURRENT_CITY_ID)
                        tel_number += tel;
                    else
                        tel_number = tel_number + "0" + tel;
                    break;
                default:
                    tel_number += tel;
                    break;
            }

            EventHead head = new EventHead();
            head.command_id = CrmEvent.DAIL_EVENT;
            head.version_id = 1;
            head.need_response = 1;
            // packet_size counts 4 bytes plus the ASCII bytes of tel_number plus the four 4-byte
            // fields added after it. body_size adds 4 more for the packet_size value written
            // first. For a 5-character number, packet_size is 4 + 5 + 16 = 25 and body_size is 29.
            int packet_size = 4 + Encoding.ASCII.GetBytes(tel_number).Length + 4 + 4 + 4 + 4;
            head.body_size = (uint)(4 + packet_size);
            MessageBlock block = new MessageBlock(head.body_size);
            block.add(packet_size);
            block.add(tel_number);
            block.add(RunContext.getInstance().user.user_id);
            block.add(customer_id);
           
            // In status-check mode, the first line with status 1 is sent. Reaching the message
            // below means the statuses changed after check() passed. Otherwise line one is used
            // when it is bound (at least 0), else line two.
            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL)
            {
                if (RunContext.getInstance().telephone_one_status == 1)
                    block.add(RunContext.getInstance().user_cannel_id_one);
                else if (RunContext.getInstance().telephone_two_status == 1)
                    block.add(RunContext.getInstance().user_cannel_id_two);
                else
                {
                    CrmMessageBox.Show("只有在摘机状态下才可拨打电话", "提醒窗口");
                    return -1;
                }
            }
            else
            {
                block.add(RunContext.getInstance().user_cannel_id_one >= 0 ? RunContext.getInstance().user_cannel_id_one : RunContext.getInstance().user_cannel_id_two);
            }
            block.add(RunContext.getInstance().group.group_id);
           
            
            // The header goes out as exactly 20 bytes and the body as body_size bytes, in that
            // order, on the socket shared through RunContext.
            System.Net.Sockets.Socket client = RunContext.getInstance().client;
            try
            {
                NetTools.send(client, head.toBytes(), 20);
                NetTools.send(client, block.toBytes(), (int)head.body_size);
                // call_telephone_map records each customer dialled from this form, once per id.
                if(!call_telephone_map.ContainsKey(customer_id))
                    call_telephone_map.Add(customer_id,1);
            }
            catch (System.Exception e)
            {
                // On a send failure the code reconnects and pauses 500 ms, then tries once more.
                // The retry uses the client reference read after reconnect(), and an error from
                // it ends the dial with -1. call_telephone_map is only updated when the first
                // attempt succeeds.
                RunContext.getInstance().reconnect();
                Thread.Sleep(500);
                client = RunContext.getInstance().client;
                try {
                    NetTools.send(client, head.toBytes(), 20);
                    NetTools.send(client, block.toBytes(), (int)head.body_size);
                }catch(System.Exception e2)
                {
                    return -1;
                }
            }
            // The call-out counter goes up whenever the dial path reaches this point, which
            // happens only when one of the sends succeeded. Customer id 0 means no loaded record
            // and is not counted.
            if (customer_id > 0)
                db.addCallOutTimes(customer_id);
            return 0;
        }
        
         /// <summary>
         /// Drafts are saved before closing so checked auto-save does not lose callback text held
         /// only in call_back_map.
         /// </summary>
         private void buttonClose_Click(object sender, EventArgs e)
        {
            auto_save();
            this.Close();
        }


    }
}
