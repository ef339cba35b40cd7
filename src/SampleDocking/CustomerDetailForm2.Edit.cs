/*
 * Event handlers for a customer detail form: they open edit dialogs, act on rows of the talkback,
 * call and message grids, and write follow-up notes and remarks. Most edit handlers follow one
 * pattern: show a modal dialog with customer_id and type, reload this.customer through db.get when
 * it closes, then rewrite the matching label. The grid handlers share one rule: CurrentRow.Index
 * is used directly as an index into talk_list or call_list, so grid rows must stay in list order.
 * Draft follow-up text is kept per customer in call_back_map while the user pages with p, and
 * FormClosing checks that map before it calls auto_save.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using SampleDocking;

namespace SampleDocking
{
    public partial class CustomerDetailForm2 : DotNetMagicForm
    {
        private void buttonCallBack_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so setCallData runs only after it closes. It reloads the
            // talkback grid whether or not anything was saved.
            CustomerTalkbackModifyForm form = new CustomerTalkbackModifyForm(this.customer_id);
            form.Text = "客户" +  Config.TALKBACK_DISPLAY_DEFINE+"记录";
            form.ShowDialog();
            this.setCallData();
        }

        private void linkLabelAddNewTele_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerTeleAddForm form = new CustomerTeleAddForm(this.customer_id);
            form.ShowDialog();
            // read reloads the whole form for this customer, so the new number appears wherever
            // telephones are shown.
            this.read(this.customer_id);
        }

        private void ToolStripMenuItemCallBackDetail_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = this.dataGridViewCustomerTalkback.CurrentRow;
            if (currentRow != null)
            {
                // The row index is used directly as the talk_list index. A sorted or filtered grid
                // would make it point at a different record.
                int index = currentRow.Index;
                CustomerTalkbackInfo info = this.talk_list[index];
                CustomerTalkbackDetailForm form = new CustomerTalkbackDetailForm(info.talk_id);
                form.Text = "客户"+ Config.TALKBACK_DISPLAY_DEFINE+"记录详情";
                // The talkback list is reloaded only when the detail dialog returns OK. Any other
                // result keeps the current rows.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.setCallData();
                }
            }
        }

        private void linkLabelModifyAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerAddressModifyForm form = new CustomerAddressModifyForm(this.customer_id, this.type);
            form.ShowDialog();
            // The result is reloaded into the shared customer object, so other handlers that read
            // this.customer also see the new address.
            this.db.get(this.customer_id, this.customer);
            // Users without the address-view privilege see the address only after
            // Tools.encodeAddress has transformed it.
            if (RunContext.getInstance().has_view_addr_priv)
            {
                this.labelADDR.Text = this.customer.addr;
            }
            else
            {
                this.labelADDR.Text = Tools.encodeAddress(this.customer.addr);
            }
            this.labelADDR.Refresh();
        }

        private void ToolStripMenuItemDail_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = this.dataGridView_CallTelphone.CurrentRow;
            if (currentRow != null)
            {
                int index = currentRow.Index;
                CallTelphoneInfo info = this.call_list[index];
                CallTelphoneInfo info2 = new CallTelphoneInfo();
                // The call record is read again from the database by tel_id into a new object, and
                // the phone numbers are taken from that fresh copy.
                new CallTelphoneDB().get(info.tel_id, info2);
                string strTele = "";
                // Direction 0 dials back the number the call came from (from_telephone). Any other
                // direction value dials the number that was called (to_telephone).
                if (info.direction == 0)
                {
                    strTele = info2.from_telephone;
                }
                else
                {
                    strTele = info2.to_telephone;
                }
                DailForm form = new DailForm(info.customer_id, strTele);
                form.ShowDialog();
            }
        }

    
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = this.dataGridView_CallTelphone.CurrentRow;
            if (currentRow != null)
            {
                int index = currentRow.Index;
                // Nothing is deleted unless the user answers Yes to the confirmation prompt.
                if (CrmMessageBox.Show("你确认要删除所选择的通话录音吗？", "删除确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CallTelphoneInfo info = this.call_list[index];
                    CallTelphoneDB db = new CallTelphoneDB();
                    int v = db.delete(info.tel_id);
                    // The row count returned by delete is passed to the log together with the
                    // record id.
                    LogUtils.deleteLog(v, "通话录音", info.tel_id);
                    // The grid's binding is cleared first, so setTelephoneHistoryData binds fresh
                    // data instead of keeping the old rows.
                    this.dataGridView_CallTelphone.DataSource = null;
                    this.setTelephoneHistoryData();
                }
            }
        }

        private void ToolStripMenuItemDeleteWav_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = this.dataGridView_CallTelphone.CurrentRow;
            if (currentRow != null)
            {
                int index = currentRow.Index;
                CallTelphoneInfo info = this.call_list[index];
                // Rows with no recording file are skipped silently, without a prompt.
                if (!info.wav_file.Equals(""))
                {
                    if (CrmMessageBox.Show("你确认要删除所选择的录音文件吗？", "删除确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The server-side path is the file name with a "record\" prefix added.
                        string file_name = "record\\" + info.wav_file;
                        EventHead head = new EventHead();
                        head.command_id = CrmEvent.FILE_DELETE_EVENT;
                        head.version_id = 2;
                        head.need_response = 0;
                        // num4 is 4 plus the ASCII byte count of the path, and body_size adds 4
                        // more for the int that carries num4. For example, a 12-character path
                        // gives num4 = 16 and body_size = 20.
                        uint num4 = (uint) (4 + Encoding.ASCII.GetBytes(file_name).Length);
                        // need_response is 0, so nothing is read back from the socket after
                        // sending.
                        head.body_size = 4 + num4;
                        Socket client = RunContext.getInstance().client;
                        MessageBlock block = new MessageBlock((int) head.body_size);
                        block.add((int) num4);
                        block.add(file_name);
                        try
                        {
                            // The header goes out as 20 bytes, and then the body goes out with the
                            // byte length that body_size declared.
                            NetTools.send(client, head.toBytes(), 20);
                            NetTools.send(client, block.toBytes(), (int) head.body_size);
                        }
                        catch (Exception)
                        {
                            // A failed send only triggers reconnect. The steps below still run, so
                            // the database attachment and the local file name are cleared even if
                            // the server never got the request.
                            RunContext.getInstance().reconnect();
                        }
                        CallTelphoneDB base2 = new CallTelphoneDB();
                        base2.removeAttach(info.tel_id);
                        // The file name is cleared on the shared list object, so Refresh shows the
                        // empty value without reloading the grid.
                        info.wav_file = "";
                        this.dataGridView_CallTelphone.Refresh();
                    }
                }
            }
        }

        private void ToolStripMenuPlayWav_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = this.dataGridView_CallTelphone.CurrentRow;
            if (currentRow != null)
            {
                int index = currentRow.Index;
                CallTelphoneInfo info = this.call_list[index];
                // The download path checks only for a file name. Unlike the play handler, it does
                // not check tel_id.
                if (info.wav_file.Equals(""))
                {
                    CrmMessageBox.Show("没有对应的录音文件，不能下载", "提醒窗口", MessageBoxButtons.OK);
                }
                else
                {
                    RecordDownloader.download(info);
                }
            }
        }

        private void ToolStripMenuItemPlayWav_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = this.dataGridView_CallTelphone.CurrentRow;
            if (currentRow != null)
            {
                int index = currentRow.Index;
                CallTelphoneInfo info = this.call_list[index];
                // A tel_id of 0 is treated as a call the user may not play, and a permission
                // message is shown. This check runs before the file-name check.
                if (info.tel_id == 0)
                {
                    CrmMessageBox.Show("你没有权限播放其他角色的录音，请联系管理员申请权限2142", "提醒窗口", MessageBoxButtons.OK);
                }
                else if (info.wav_file.Equals(""))
                {
                    CrmMessageBox.Show("没有对应的录音文件，不能播放", "提醒窗口", MessageBoxButtons.OK);
                }
                else
                {
                    // Playback needs all three values: the server id, the call id and the
                    // recording file name.
                    RecordPlayer.play(info.server_id, info.tel_id, info.wav_file);
                }
            }
        }

        private void linkLabelModifyCustomerName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerNameModifyForm form = new CustomerNameModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The record is read into a new CustomerInfo, so this.customer keeps its old
                // values after this handler.
                CustomerInfo info = new CustomerInfo();
                this.db.get(this.customer_id, info);
                // The label has the form name(id), e.g. name(15). When DOT_USE_SEX is false, a sex
                // of 0 adds "(男)" and a sex of 1 adds "(女)". Any other value adds no suffix.
                this.labelCUSTOMER_NAME.Text = info.customer_name + "(" + info.customer_id + ")";
                if (!Config.DOT_USE_SEX)
                {
                    if (info.sex == 0)
                    {
                        this.labelCUSTOMER_NAME.Text = this.labelCUSTOMER_NAME.Text + "(男)";
                    }
                    else if (info.sex == 1)
                    {
                        this.labelCUSTOMER_NAME.Text = this.labelCUSTOMER_NAME.Text + "(女)";
                    }
                }
                this.labelCUSTOMER_NAME.Refresh();
            }
        }

        private void linkLabelModifyCity_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerCityModifyForm form = new CustomerCityModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The label is rebuilt only when the dialog returns OK, from the reloaded city_id
                // and area_id.
                this.db.get(this.customer_id, this.customer);
                CityCache cache = CityCache.getInstance();
                CityInfoInfo cityInfo = cache.getCityInfo(this.customer.city_id);
                // A city id not found in CityCache makes the label show "未知" instead of a province
                // and city name.
                if (cityInfo != null)
                {
                    ProvinceInfoInfo provinceInfo = cache.getProvinceInfo(cityInfo.province_id);
                    // The text is the province name followed directly by the city name, with no
                    // separator. An area name is added the same way when area_id > 0.
                    this.labelCityName.Text = provinceInfo.province_name + cache.getCityName(this.customer.city_id);
                    if (this.customer.area_id > 0)
                    {
                        CityAreaDB db = new CityAreaDB();
                        CityAreaInfo cityArea = new CityAreaInfo();
                        db.get(this.customer.area_id, cityArea);
                        this.labelCityName.Text = this.labelCityName.Text + cityArea.area_name;
                    }
                }
                else
                {
                    this.labelCityName.Text = "未知";
                }
                this.labelCityName.Refresh();
            }
        }

        private void linkLabelModifySex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerSexModifyForm form = new CustomerSexModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Unlike the name handler, this one reloads into this.customer, so the shared
                // object gets the new sex value. The label is built with the same name(id) plus
                // suffix rules.
                this.db.get(this.customer_id, this.customer);
                this.labelCUSTOMER_NAME.Text = this.customer.customer_name + "(" + this.customer.customer_id + ")";
                if (!Config.DOT_USE_SEX)
                {
                    if (this.customer.sex == 0)
                    {
                        this.labelCUSTOMER_NAME.Text = this.labelCUSTOMER_NAME.Text + "(男)";
                    }
                    else if (this.customer.sex == 1)
                    {
                        this.labelCUSTOMER_NAME.Text = this.labelCUSTOMER_NAME.Text + "(女)";
                    }
                }
                this.labelCUSTOMER_NAME.Refresh();
            }
        }

        private void linkLabelModifySource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerResourceModifyForm form = new CustomerResourceModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.db.get(this.customer_id, this.customer);
                // The label is the source name, followed by the child source name in parentheses
                // when child_source_id > 0.
                this.labelSOURCE.Text = this.cache.getCustomerSource(this.customer.source_id);
                if (this.customer.child_source_id > 0)
                {
                    this.labelSOURCE.Text = this.labelSOURCE.Text + "(" + this.cache.getChildSourceName(this.customer.child_source_id) + ")";
                }
                this.labelSOURCE.Refresh();
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Paging stops at index 0. p is the position in the browsed list, and count is its
            // length.
            if (this.p > 0)
            {
                // The current draft is stored under the current customer before moving, so it
                // survives paging. The remove-then-add keeps Add from meeting a key that already
                // exists.
                if (this.call_back_map.ContainsKey(this.customer_id))
                {
                    this.call_back_map.Remove(this.customer_id);
                }
                this.call_back_map.Add(this.customer_id, this.richTextBoxCallBackContent.Text);
                this.p--;
                // browser shows the record at the new p. The draft saved for that customer is kept
                // in call_back_map, where FormClosing reads it.
                this.browser();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Paging stops at count - 1, the last valid index. For count = 5, p can go no further
            // than 4.
            if (this.p < (this.count - 1))
            {
                if (this.call_back_map.ContainsKey(this.customer_id))
                {
                    this.call_back_map.Remove(this.customer_id);
                }
                this.call_back_map.Add(this.customer_id, this.richTextBoxCallBackContent.Text);
                this.p++;
                this.browser();
            }
        }

        /// <summary>
        /// Writes one talkback row for the customer, stamped with the current user and group, then
        /// updates the customer's first and last contact dates from the same timestamp and content.
        /// </summary>
        private void save(int cust_id, string content)
        {
            CustomerTalkbackInfo info = new CustomerTalkbackInfo();
            CustomerTalkbackDB db = new CustomerTalkbackDB();
            info.customer_id = cust_id;
            info.talk_content = content;
            info.user_id = RunContext.getInstance().user.user_id;
            info.group_id = RunContext.getInstance().group.group_id;
            // The timestamp is begin_date, not the save time. buttonSave_Click resets it after
            // each save, so the next entry is dated from when the previous one was saved.
            info.talkback_date = this.begin_date;
            db.add(info);
            this.db.updateFirstContactDate(cust_id, info.talkback_date);
            this.db.updateLastContactDate(cust_id, info.talkback_date, info.talk_content);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The content is checked in order: no phone number when that is disallowed, then not
            // blank. Only then is it saved.
            if (!Config.TALKBACK_ALLOW_TELEPONE && Tools.hasTelephone(this.richTextBoxCallBackContent.Text))
            {
                CrmMessageBox.Show("回访记录中不允许写电话号码", "提醒窗口", MessageBoxButtons.OK); 
            }
            else if (this.richTextBoxCallBackContent.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("没有填写沟通/回访内容","提醒窗口", MessageBoxButtons.OK);
            }
            else if (!Config.TALKBACK_ALLOW_TELEPONE && Tools.hasTelephone(this.richTextBoxCallBackContent.Text))
            {
                CrmMessageBox.Show("沟通记录中不允许输入电话号码！", "提醒窗口", MessageBoxButtons.OK);
                this.richTextBoxCallBackContent.Focus();
            }
            else
            {
                // The content is trimmed before it is stored, and the editor is cleared and the
                // talkback grid reloaded after the save.
                this.save(this.customer_id, this.richTextBoxCallBackContent.Text.Trim());
                // The next entry's timestamp starts now, in the yyyy-MM-dd HH:mm:ss form used for
                // talkback_date.
                this.begin_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                this.richTextBoxCallBackContent.Text = "";
                this.setCallData();
            }
        }

        private void CustomerDetailForm2_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserRoleInfo roleInfo = new UserRoleInfo();
            this.cache.getRoleInfo(RunContext.getInstance().user.role_id, roleInfo);
            // The checks below apply only when the user's role has
            // must_write_talkback_when_close_customer set to 1. Otherwise the form goes straight
            // to auto_save.
            if (roleInfo.must_write_talkback_when_close_customer == 1)
            {
                CustomerTalkbackDB db = new CustomerTalkbackDB();
                foreach (int num in this.id_list)
                {
                    int num2 = this.db.getPropertyId(num);
                    // A customer blocks closing when it has no property (id <= 0) and has an entry
                    // in call_telephone_map. The first such id found cancels the close and stops
                    // the loop.
                    if ((num2 <= 0) && this.call_telephone_map.ContainsKey(num))
                    {
                        CrmMessageBox.Show(("客户ID:" + num) + " 必须写分类才可关闭此窗口", "提醒窗口");
                        e.Cancel = true;
                        return;
                    }
                }
                // The draft in the editor is stored for the current customer first, so the check
                // below sees unsaved text too.
                if (this.call_back_map.ContainsKey(this.customer_id))
                {
                    this.call_back_map.Remove(this.customer_id);
                }
                this.call_back_map.Add(this.customer_id, this.richTextBoxCallBackContent.Text);
                foreach (int num3 in this.id_list)
                {
                    string str = "";
                    if (this.call_back_map.ContainsKey(num3))
                    {
                        str = (string) this.call_back_map[num3];
                    }
                    // A customer blocks closing only when all of these hold: the draft is blank,
                    // there is no talkback dated today, and the customer is in call_telephone_map.
                    // Ids with no stored draft count as blank.
                    if (str.Trim().Equals("") && (!db.todayExist(num3) && this.call_telephone_map.ContainsKey(num3)))
                    {
                        CrmMessageBox.Show(("客户ID:" + num3) + " 必须写跟进记录才可关闭此窗口", "提醒窗口");
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // auto_save runs only when no check above cancelled the close.
            this.auto_save();
        }

        private void linkLabelModifyProperty_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerPropertyInfo info;
            // Customers with no property (id <= 0) skip the privilege check.
            if (this.customer.property_id > 0)
            {
                info = new CustomerPropertyInfo();
                this.cache.getCustomerProperty(this.customer.property_id, info);
                // When the current property has need_can_modify_customer = 1, privilege 2385 is
                // needed to change it.
                if ((info.need_can_modify_customer == 1) && !this.cache.hasPrivi(2385))
                {
                    CrmMessageBox.Show("你没有权限再修改分类,请联系管理员", "提醒窗口");
                    return;
                }
            }
            CustomerPropertyChangeForm form = new CustomerPropertyChangeForm(this.customer_id, this.type);
            form.ShowDialog();
            // read reloads the whole form after the dialog, whatever its result.
            this.read(this.customer_id);
        }

        private void dataGridViewCallHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Alternate rows are shaded: even indexes (0, 2, ...) get gray 221,221,221 and odd
            // ones get AliceBlue. The loop runs over talk_list.Count, so the grid is expected to
            // have at least that many rows.
            for (int i = 0; i < this.talk_list.Count; i++)
            {
                if ((i % 2) == 0)
                {
                    this.dataGridViewCustomerTalkback.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0xdd, 0xdd, 0xdd);
                }
                else
                {
                    this.dataGridViewCustomerTalkback.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        private void dataGridView_CallTelphone_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Same even/odd shading for the call grid, sized by call_list.Count.
            for (int i = 0; i < this.call_list.Count; i++)
            {
                if ((i % 2) == 0)
                {
                    this.dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0xdd, 0xdd, 0xdd);
                }
                else
                {
                    this.dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        private void dataGridViewCustomerMessage_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Same even/odd shading for the message grid, sized by msg_list.Count.
            for (int i = 0; i < this.msg_list.Count; i++)
            {
                if ((i % 2) == 0)
                {
                    this.dataGridViewCustomerMessage.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0xdd, 0xdd, 0xdd);
                }
                else
                {
                    this.dataGridViewCustomerMessage.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        private void labelTelephone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The three phone links each pass one phone field of this.customer to dail.
            this.dail(this.customer.telephone);
        }

        private void labelSecondTele_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dail(this.customer.second_tele);
        }

        private void labelThirdTele_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dail(this.customer.third_tele);
        }

        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            // The menu items are enabled from the editor's current state each time the menu opens.
            // Copy, cut and delete need a selection, undo needs CanUndo, paste needs text on the
            // clipboard, and select-all needs non-empty text.
            if (this.richTextBoxCallBackContent.SelectedText.Length > 0)
            {
                this.CMcopy.Enabled = true;
                this.CMcut.Enabled = true;
                this.CMdel.Enabled = true;
            }
            else
            {
                this.CMcopy.Enabled = false;
                this.CMcut.Enabled = false;
                this.CMdel.Enabled = false;
            }
            if (this.richTextBoxCallBackContent.CanUndo)
            {
                this.CMcancle.Enabled = true;
            }
            else
            {
                this.CMcancle.Enabled = false;
            }
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                this.CMpaste.Enabled = true;
            }
            else
            {
                this.CMpaste.Enabled = false;
            }
            if (this.richTextBoxCallBackContent.Text != "")
            {
                this.CMselectall.Enabled = true;
            }
            else
            {
                this.CMselectall.Enabled = false;
            }
        }

        private void CMcancle_Click(object sender, EventArgs e)
        {
            if (this.CMcancle.Enabled)
            {
                // ClearUndo right after Undo allows only one level of undo. A second undo finds
                // nothing to revert.
                this.richTextBoxCallBackContent.Undo();
                this.richTextBoxCallBackContent.ClearUndo();
            }
        }

        private void CMcut_Click(object sender, EventArgs e)
        {
            if (this.CMcut.Enabled)
            {
                this.richTextBoxCallBackContent.Cut();
            }
        }

        private void CMcopy_Click(object sender, EventArgs e)
        {
            if (this.CMcopy.Enabled)
            {
                this.richTextBoxCallBackContent.Copy();
            }
        }

        private void CMpaste_Click(object sender, EventArgs e)
        {
            if (this.CMpaste.Enabled)
            {
                this.richTextBoxCallBackContent.Paste();
            }
        }

        private void CMdel_Click(object sender, EventArgs e)
        {
            if (this.CMdel.Enabled)
            {
                // Replacing the selection with an empty string deletes it without touching the
                // clipboard.
                this.richTextBoxCallBackContent.SelectedText = "";
            }
        }

        private void CMselectall_Click(object sender, EventArgs e)
        {
            this.richTextBoxCallBackContent.SelectAll();
        }

        private void linkLabelModifyNotes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This phone-number check runs before both branches, so existing text with a number
            // also blocks switching into edit mode.
            if (!Config.CUSTOMER_NOTES_ALLOW_TELEPONE && Tools.hasTelephone(this.labelCONTENT.Text))
            {
                CrmMessageBox.Show("客户备注中不允许写电话号码", "提醒窗口", MessageBoxButtons.OK);
            }
            else if (this.modify_status)
            {
                // The full text goes to the detail record, which is updated if one exists and
                // inserted otherwise.
                if (this.db.existContentDetail(this.customer_id))
                {
                    this.db.updateContentDetail(this.customer_id, this.labelCONTENT.Text);
                }
                else
                {
                    this.db.addContentDetail(this.customer_id, this.labelCONTENT.Text);
                }
                // The summary field holds at most 80 characters. Longer text is cut to its first
                // 78 characters (0x4e) plus "..", so 100 characters are stored as 78 + 2 = 80.
                if (this.labelCONTENT.Text.Length > 80)
                {
                    this.db.updateContent(this.customer_id, this.labelCONTENT.Text.Substring(0, 0x4e) + "..");
                }
                else
                {
                    this.db.updateContent(this.customer_id, this.labelCONTENT.Text);
                }
                CustomerModifyHistoryDB hdb = new CustomerModifyHistoryDB();
                // Every save adds a modify-history entry with the full new text and an update log
                // entry.
                hdb.add(RunContext.getInstance().user.user_id, this.customer_id, "修改备注为:" + this.labelCONTENT.Text);
                LogUtils.updateLog(0, "更新客户" + this.customer.customer_name + "备注", this.customer_id);
                // The form returns to read-only mode, so the next click enters edit mode again.
                this.modify_status = false;
                this.labelCONTENT.ReadOnly = true;
                this.linkLabelModifyNotes.Text = "修改备注";
                this.labelCONTENT.BackColor = Color.Gainsboro;
            }
            else
            {
                this.labelCONTENT.Enabled = true;
                this.labelCONTENT.ReadOnly = false;
                this.linkLabelModifyNotes.Text = "保存备注";
                this.labelCONTENT.BackColor = Color.White;
                this.modify_status = true;
            }
        }

        private void TextCopy()
        {
            try
            {
                Clipboard.Clear();
                // The clipboard is cleared and then set to to_copy, after which th is aborted. Any
                // exception from either step is caught and ignored.
                Clipboard.SetText(this.to_copy);
                this.th.Abort();
            }
            catch (Exception)
            {
            }
        }
        private void linkLabelChangeState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerStatusDefineInfo statusInf = new CustomerStatusDefineInfo();
            this.cache.getCustomerStatusDefine(this.customer.status, statusInf);
            // Statuses with disable_modify = 1 can be changed only by users holding privilege
            // 2270.
            if ((statusInf.disable_modify == 1) && !this.cache.hasPrivi(2270))
            {
                CrmMessageBox.Show("必须有编号为2270的权限才可以修改该客户的状态", "提醒窗口");
            }
            else
            {
                CustomerStatusChangeForm form = new CustomerStatusChangeForm(this.customer_id, this.type);
                form.ShowDialog();
                // The customer and status label are reloaded after the dialog, whatever it
                // returned.
                this.db.get(this.customer_id, this.customer);
                this.labelStatus.Text = this.cache.getCustomerStatusDefine(this.customer.status);
            }
        }

        /// <summary>
        /// Linear search for par_id in list. An empty list returns false.
        /// </summary>
        private bool exist(List<int> list, int par_id)
        {
            foreach (int num in list)
            {
                if (num == par_id)
                {
                    return true;
                }
            }
            return false;
        }

        private void buttonToShare_Click(object sender, EventArgs e)
        {
            // Customers with no property skip this check. Otherwise the property must have
            // allow_throw_to_share equal to 1.
            if (this.customer.property_id > 0)
            {
                CustomerPropertyInfo info = new CustomerPropertyInfo();
                this.cache.getCustomerProperty(this.customer.property_id, info);
                if (info.allow_throw_to_share != 1)
                {
                    CrmMessageBox.Show("该分类不允许扔入共享池", "提醒窗口");
                    return;
                }
            }
            if (CrmMessageBox.Show("你确认将这个客户'" + this.customer.customer_name + "'扔入共享池吗？", "确认窗口", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // After confirmation the customer is moved to the share pool, a history entry is
                // added, and the customer's share rows are deleted.
                this.db.toShare(this.customer.customer_id);
                CustomerModifyHistoryDB db = new CustomerModifyHistoryDB();
                db.add(RunContext.getInstance().user.user_id, this.customer.customer_id, "扔入共享池");
                CustomerShareDB base2 = new CustomerShareDB();
                base2.deleteByCustomer(this.customer.customer_id);
                // base.Close raises FormClosing, so the role checks there can still keep the form
                // open. The log line after it runs either way.
                base.Close();
                LogUtils.updateLog(0, "将客户:" + this.customer.customer_name + "扔入共享池", 0);
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.TabControl1.SelectedIndex;
            // The range check guards against SelectedIndex being -1 when no tab is selected.
            if ((selectedIndex >= 0) && (selectedIndex < this.TabControl1.TabPages.Count))
            {
                // The call, SMS, talkback and service tabs load once, guarded by their is_read_*
                // flags. The WeChat, stock, stock-trade and phone-binding tabs reload every time
                // they are selected.
                if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageCallTelephone") && !this.is_read_calltelphone)
                {
                    this.setTelephoneHistoryData();
                    this.is_read_calltelphone = true;
                }
                else if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageWxMessage"))
                {
                    this.setWeixinData();
                }
                else if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageMobileSms") && !this.is_read_sms)
                {
                    this.setMobileSmsData();
                    this.is_read_sms = true;
                }
                else if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageCallRecord") && !this.is_read_talkback)
                {
                    this.setCallData();
                    this.is_read_talkback = true;
                }
                else if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageCustomerService") && !this.is_read_service)
                {
                    this.setServiceData();
                    this.is_read_service = true;
                }
                else if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageStock"))
                {
                    this.setStockData();
                }
                else if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageStockTrade"))
                {
                    this.setStockTradeData();
                }
                else if (this.TabControl1.TabPages[selectedIndex].Name.Equals("tabPageTelBind"))
                {
                    this.setTelBind();
                }
            }
        }

         private void toolStripMenuItemServiceDetail_Click(object sender, EventArgs e)
        {
        }

        private void linkLabelSaveNextContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerNextContactDateSetForm form = new CustomerNextContactDateSetForm(this.customer_id);
            // The dialog saves on its own, and nothing on this form is refreshed afterwards.
            form.ShowDialog();
        }

        private void contextMenuStrip2_Opened(object sender, EventArgs e)
        {
            // The same enable rules as the first context menu, applied to the notes box.
            if (this.labelCONTENT.SelectedText.Length > 0)
            {
                this.CMcopy2.Enabled = true;
                this.CMcut2.Enabled = true;
                this.CMdel2.Enabled = true;
            }
            else
            {
                this.CMcopy2.Enabled = false;
                this.CMcut2.Enabled = false;
                this.CMdel2.Enabled = false;
            }
            if (this.labelCONTENT.CanUndo)
            {
                this.CMcancle2.Enabled = true;
            }
            else
            {
                this.CMcancle2.Enabled = false;
            }
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                this.CMpaste2.Enabled = true;
            }
            else
            {
                this.CMpaste2.Enabled = false;
            }
            if (this.labelCONTENT.Text != "")
            {
                this.CMselectall2.Enabled = true;
            }
            else
            {
                this.CMselectall2.Enabled = false;
            }
        }

        private void CMcancle2_Click(object sender, EventArgs e)
        {
            if (this.CMcancle2.Enabled)
            {
                // As with the first editor, Undo followed by ClearUndo allows one step of undo
                // only.
                this.labelCONTENT.Undo();
                this.labelCONTENT.ClearUndo();
            }
        }

        private void CMcut2_Click(object sender, EventArgs e)
        {
            if (this.CMcut2.Enabled)
            {
                this.labelCONTENT.Cut();
            }
        }

        private void CMcopy2_Click(object sender, EventArgs e)
        {
            if (this.CMcopy2.Enabled)
            {
                this.labelCONTENT.Copy();
            }
        }

        private void CMpaste2_Click(object sender, EventArgs e)
        {
            if (this.CMpaste2.Enabled)
            {
                this.labelCONTENT.Paste();
            }
        }

        private void CMdel2_Click(object sender, EventArgs e)
        {
            if (this.CMdel2.Enabled)
            {
                this.labelCONTENT.SelectedText = "";
            }
        }

        private void CMselectall2_Click(object sender, EventArgs e)
        {
            this.labelCONTENT.SelectAll();
        }

        private void linkLabelModifyProduct_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerProductModifyForm form = new CustomerProductModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.db.get(this.customer_id, this.customer);
                // The label shows the reloaded real_account field.
                this.labelFIRST_PRODUCT.Text = this.customer.real_account;
            }
        }

        private void linkLabelModifyMoney_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerTotalDealMoneyModifyForm form = new CustomerTotalDealMoneyModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.db.get(this.customer_id, this.customer);
                // The total deal money is shown with its default ToString formatting.
                this.labelOrderDescribe.Text = this.customer.total_deal_money.ToString();
            }
        }

        private void linkLabelModifyQQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerQQModifyForm form = new CustomerQQModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.db.get(this.customer_id, this.customer);
                this.labelQQ.Text = this.customer.qq;
            }
        }

        private void linkLabelModifyMSN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerMsnModifyForm form = new CustomerMsnModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.db.get(this.customer_id, this.customer);
                // The label shows the reloaded weixin field.
                this.labelMsn.Text = this.customer.weixin;
            }
        }

        private void linkLabelModifyEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerEmailModifyForm form = new CustomerEmailModifyForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Only this.customer is reloaded. No label is changed here.
                this.db.get(this.customer_id, this.customer);
            }
        }

        private void toolStripMenuItemNewService_Click(object sender, EventArgs e)
        {
            CustomerServiceModifyForm form = new CustomerServiceModifyForm(this.customer_id);
            form.ShowDialog();
            // The service grid is reloaded after the dialog closes, whatever it returned.
            this.setServiceData();
        }

      
        private void linkLabelModifyPost_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomerModifyPostForm form = new CustomerModifyPostForm(this.customer_id, this.type);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.db.get(this.customer_id, this.customer);
                // The text box shows the reloaded id_card field.
                this.textBoxPost.Text = this.customer.id_card;
            }
        }

        private void ToolStripMenuItemRecommend_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = this.dataGridView_CallTelphone.CurrentRow;
            if (currentRow != null)
            {
                int index = currentRow.Index;
                CallTelphoneInfo info = this.call_list[index];
                // Rows with tel_id 0 are skipped, as in the playback permission check.
                if (info.tel_id != 0)
                {
                    CallTelephoneRecommendModifyForm form = new CallTelephoneRecommendModifyForm(info.tel_id);
                    form.ShowDialog();
                }
            }
        }
    }
}
