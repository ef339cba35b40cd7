/*
 * Exports customers to a text file, handles paging and deletion, switches the search panel between
 * its simple and advanced layouts, paints the grid, and runs the status-change menu actions for
 * the customer grid. Most handlers map a grid row to a customer through list[row.Index], so the
 * grid rows must stay in the same order as list. The data-changing handlers check a status rule,
 * then call db or open a modal form, and then call toolRefresh_Click to reload. The paging
 * handlers set p and call search(), and ps sets how many rows each page fetch asks for in the full
 * export. Restoring a status also stores a notice and pushes it over the socket held by RunContext
 * through send_sms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.net;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Net.Sockets;
using System.IO;

namespace SampleDocking
{
    public partial class CustomerMePersonListForm : Form
    {
        /// <summary>
        /// Writes one customer as labelled lines followed by a dashed separator. The detail grows
        /// with field: 0 puts the city line first and then the four contact lines. 1 puts contact
        /// lines, then city, address, email, QQ and weixin. 2 adds the dates, owner, department,
        /// source, bank data, ID card and notes to what 1 writes.
        /// </summary>
        private void write_txt_customer(StreamWriter sw, int field, CustomerInfo customer)
        {
            // These lookups are only used by field 2, which resolves group_id and source_id to
            // names through them.
            UserGroupDB gdb = new UserGroupDB();
            CustomerSourceDB source_db = new CustomerSourceDB();

            switch (field)
            { 
                case 0:
                    // The province and city line appears only when city_id is positive, so a
                    // customer with no city gets no 城市 line at all.
                    if (customer.city_id > 0)
                    {
                        sw.WriteLine("城市：" + CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    }
                    string s = "";
                    // sex 0 (男) and 1 (女) add a title suffix after the name. Any other value leaves
                    // the name bare.
                    if (customer.sex == 0)
                    {
                        s = "(先生)";
                    }
                    else if (customer.sex == 1)
                    {
                        s = "(小姐)";
                    }
                    sw.WriteLine("联系人：" + customer.customer_name + s);
                    sw.WriteLine("联系电话：" + customer.telephone);
                    sw.WriteLine("传真：" + customer.second_tele);
                    sw.WriteLine("手机：" + customer.third_tele);
                    sw.WriteLine("----------------------------------------");
                    break;
                // The sex suffix logic is the same in all three cases, so a change to the title
                // text has to be made in each of them.
                case 1:
                    string s_ss = "";
                    if (customer.sex == 0)
                    {
                        s_ss = "(先生)";
                    }
                    else if (customer.sex == 1)
                    {
                        s_ss = "(小姐)";
                    }
                    sw.WriteLine("联系人：" + customer.customer_name + s_ss);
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
                    // The weixin value is written under the MSN label.
                    sw.WriteLine("MSN：" + customer.weixin);
                    sw.WriteLine("----------------------------------------");
                    break;
                case 2:
                    string s_s = "";
                    if (customer.sex == 0)
                    {
                        s_s = "(先生)";
                    }
                    else if (customer.sex == 1)
                    {
                        s_s = "(小姐)";
                    }
                    sw.WriteLine("联系人：" + customer.customer_name + s_s);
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
                    // The owner name comes from the cache by current_user_id, while the department
                    // name comes from a fresh UserGroupDB lookup.
                    sw.WriteLine("归属人：" + cache.getUserRealName(customer.current_user_id));
                    sw.WriteLine("归属部门：" + gdb.getGroupName(customer.group_id));
                    sw.WriteLine("首次联系时间：" + customer.first_contact_date);
                    sw.WriteLine("最后联系时间：" + customer.last_contact_date);
                    sw.WriteLine("联系次数：" + customer.contact_count);
                    sw.WriteLine("首次交易时间：" + customer.first_deal_date);
                    sw.WriteLine("最后交易时间：" + customer.last_deal_date);
                    sw.WriteLine("交易次数：" + customer.deal_times);
                    sw.WriteLine("交易金额：" + customer.total_deal_money);
                    sw.WriteLine("客户来源：" + source_db.getName(customer.source_id));
                    sw.WriteLine("实户帐号：" + customer.real_account);
                    sw.WriteLine("开户行：" + customer.bank_name);
                    sw.WriteLine("银行帐号：" + customer.bank_account);
                    sw.WriteLine("身份证号：" + customer.id_card);
                    sw.WriteLine("备注：" + customer.content);
                    sw.WriteLine("----------------------------------------");
                    break;
                // Any other field value writes nothing for this customer, so the export produces
                // an empty file without an error.
                default:
                    return;
            }
        }
        /// <summary>
        /// Writes the customers' contact details to a text file. range picks which customers: 0 the
        /// selected grid rows, 1 the rows on the current page, 2 every page of the current search.
        /// field is passed on to write_txt_customer to pick how much detail each customer gets. A
        /// file that cannot be written, or a failed query, is reported as 导出失败.
        /// </summary>
        private void export_txt(int range, int field, string file_name)
        {
            // Every branch opens the file only after its empty-input check passes. In that case a
            // file that already exists is not touched when there is nothing to export.
            switch (range)
            { 
            case 0:
                {
                    DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
                    // With a multi-row selection, the order of SelectedRows decides the order of
                    // customers in the file, and it does not have to match the grid's display
                    // order.
                    if (rows == null || rows.Count == 0)
                    { 
                        CrmMessageBox.Show("当前没有选择一个客户","提醒窗口",MessageBoxButtons.OK);
                        return;
                    }

                    try
                    {
                        // This StreamWriter constructor overwrites an existing file and uses UTF-8
                        // by default, so the Chinese labels survive.
                        StreamWriter sw = new StreamWriter(file_name);

                        for(int i=0;i<rows.Count;i++)
                        { 
                            DataGridViewRow row = rows[i];
                            if ( row == null)
                            {
                                return;
                            }
                            // The grid row index is used directly as a list index, which relies on
                            // the grid being bound to list in its original order.
                            int index = row.Index;
                            CustomerInfo customer = list[index];
                            write_txt_customer(sw, field, customer);                            
                        }
                        sw.Close();
                        
                    }
                    catch (Exception exp)
                    {
                        CrmMessageBox.Show("导出失败：" + exp.Message, "提醒窗口", MessageBoxButtons.OK);
                    }
                }
                break;
            case 1:
                {
                    // This only checks whether list is empty. A list that holds nothing but the
                    // summary row passes the check and produces an empty file.
                    if (list.Count == 0)
                    {
                        CrmMessageBox.Show("当前搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }

                    try
                    {
                        StreamWriter sw = new StreamWriter(file_name);
                        foreach (CustomerInfo c in list)
                        {
                            if (c.customer_id == 0) continue; //合计行
                            write_txt_customer(sw, field, c);
                        }
                        sw.Close();                        
                    }
                    catch (Exception exp)
                    {
                        CrmMessageBox.Show("导出失败：" + exp.Message, "提醒窗口", MessageBoxButtons.OK);
                    }
                }
                break;
            case 2:
                {
                    try
                    {
                        // The full export rebuilds the search filters from the controls, so a
                        // control that was changed after the last search changes what gets
                        // exported.
                        String searchString = searchBox.Text;
                        if ( searchString == null || searchString.Trim().Equals("") )
                        {
                            searchString = null;
                        }

                        // Both dates are always formatted as yyyy-MM-dd. They are still passed
                        // even when the advanced panel hides the date pickers, and the empty catch
                        // blocks leave the value null only if reading the control throws.
                        String begin_time = null;
                        try
                        {
                            DateTime dt = dateTimeBegin.Value;
                            begin_time = dt.ToString("yyyy-MM-dd");
                        }
                        catch (System.Exception)
                        {
                        }

                        String end_time = null;
                        try
                        {
                            end_time = dateTimeEnd.Value.ToString("yyyy-MM-dd");
                        }
                        catch (System.Exception)
                        {
                        }
                        // A combo box with no selection, or a value that cannot be converted,
                        // leaves property_id at 0.
                        int property_id = 0;
                        try
                        {
                            property_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
                        }
                        catch (System.Exception)
                        {
                        }

                        // The count query and the page queries get the same user, text, property
                        // and date filters, so that the page count matches the rows fetched.
                        int total = db.searchMyCucsomterCount(RunContext.getInstance().user.user_id, searchString, property_id, begin_time, end_time);

                        if (total == 0)
                        {
                            CrmMessageBox.Show("全部搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                            return;
                        }

                        // The page count is rounded up. For example, total 45 with ps 20 gives
                        // 45/20 = 2 with remainder 5, so total_page becomes 3. A ps of 0 makes the
                        // division throw, and the outer catch reports that as 导出失败. The field
                        // total_page is overwritten here too.
                        total_page = total / ps;
                        if (total % ps > 0)
                        {
                            total_page++;
                        }

                        StreamWriter sw = new StreamWriter(file_name);

                        // Pages are requested with zero-based indexes 0 to total_page-1. Unlike
                        // the current-page export, this loop does not skip rows whose customer_id
                        // is 0.
                        for (int i = 0; i < total_page; i++)
                        {
                            List<CustomerInfo> infos = new List<CustomerInfo>();
                            db.searchMyCustomer(RunContext.getInstance().user.user_id, searchString, property_id, begin_time, end_time, infos, ps, i);

                            foreach (CustomerInfo c in infos)
                            {
                                write_txt_customer(sw, field, c);                                
                            }
                        }

                        sw.Close();                        
                    }
                    catch (System.Exception exp)
                    {
                        CrmMessageBox.Show("导出失败：" + exp.Message, "提醒窗口", MessageBoxButtons.OK);
                    }
                }
                break;
            default:
                break;
            }
        }
        /// <summary>
        /// Parses the typed page number and then reloads. Text that is not a number leaves p
        /// unchanged and skips the search.
        /// </summary>
        private void toolStripLabel_go_Click(object sender, EventArgs e)
        {
            try
            {
                // The box shows pages counted from 1, so typing 3 sets p to 2.
                p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
            }
            catch (Exception)
            {
                return;
            }
            search();
        }
        /// <summary>
        /// Deletes the grid's current customer after a status check and a confirmation, then logs
        /// the result and reloads.
        /// </summary>
        private void toolDelete_Click(object sender, System.EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo info = list[index];


            CustomerStatusDefineInfo define = new CustomerStatusDefineInfo();
            cache.getCustomerStatusDefine(info.status, define);
            // Users with privilege 2270 skip the disable_modify rule. Everyone else is blocked
            // when the customer's status definition has disable_modify == 1.
            if (!cache.hasPrivi(2270) && define.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再删除", "提醒窗口");
                return;
            }


            if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // The result of the delete is passed to LogUtils.deleteLog together with the
            // customer's name and id.
            int rslt = db.delete(info.customer_id);
            LogUtils.deleteLog(rslt, "客户:" + info.customer_name, info.customer_id);

            toolRefresh_Click(null, null);            
        }
        /// <summary>
        /// Deletes every selected customer in one call. The status check runs for each row before
        /// any deletion, so one blocked customer stops the whole batch, and nothing is deleted.
        /// </summary>
        private void toolDeleteMore_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }

            // The privilege is read once, outside the loop, and it applies to every row in the
            // batch.
            bool hasPrivi = cache.hasPrivi(2270);

            List<int> cid = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if ( row == null)
                {
                    return;
                }

                int index = row.Index;
                CustomerInfo info = list[index];
                if ( !hasPrivi )
                {
                    CustomerStatusDefineInfo define = new CustomerStatusDefineInfo();
                    cache.getCustomerStatusDefine(info.status, define);
                    if ( define.disable_modify == 1 )
                    {
                        CrmMessageBox.Show("客户" + info.customer_name + "已不允许再删除", "提醒窗口");
                        return;
                    }
                }
                
               

                cid.Add(info.customer_id);
            }

            // An empty selection leaves cid empty, and the method returns before it asks for
            // confirmation.
            if ( cid.Count == 0 )
            {
                return;
            }


            if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // The batch log entry records only the count of deleted customers, and it passes 0
            // instead of a customer id.
            int rslt = db.delete(cid);
            LogUtils.deleteLog(rslt, "从我的客户列表中删除客户" + cid.Count + "个", 0); 

            toolRefresh_Click(null, null);             
        }
        /// <summary>
        /// Clearing DataSource and setting p to 0 makes the reload start again from the first page,
        /// unlike the status handlers, which call toolRefresh_Click.
        /// </summary>
        private void toolRefresh_Click_1(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            this.p = 0;
            search();
        }
        /// <summary>
        /// Rebuilds the city list for the chosen province, with a -城市- entry of id 0 at the top.
        /// </summary>
        private void comboBoxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxCity.DataSource = null;
            int province_id = 0;
            try
            {
                province_id = Convert.ToInt32(comboBoxProvince.SelectedValue);
            }
            catch (Exception)
            {
            }

            // Province 0, or a value that cannot be converted, gives a list that holds only the
            // placeholder, so the city filter reads 0.
            if (province_id == 0)
            {
                List<CityInfoInfo> datasource = new List<CityInfoInfo>();
                CityInfoInfo city = new CityInfoInfo();
                city.city_id = 0;
                city.city_name = "-城市-";
                datasource.Add(city);
                comboBoxCity.DataSource = datasource;
                comboBoxCity.DisplayMember = "city_name";
                comboBoxCity.ValueMember = "city_id";
                comboBoxCity.Refresh();
                return;
            }

            CityCache cityCache = CityCache.getInstance();
            List<CityInfoInfo> cityInfos = cityCache.getCityListByProvince(province_id);


            // A null list from the cache leaves comboBoxCity with no data source, because it was
            // cleared at the start of the method.
            if (cityInfos != null)
            {
                if (cityInfos.Count > 0)
                {
                    CityInfoInfo testInfo = cityInfos[0];
                    // The placeholder is inserted only when the first entry has a positive id.
                    // This stops a second -城市- entry from being added when the list already starts
                    // with one at id 0.
                    if (testInfo.city_id > 0)
                    {
                        CityInfoInfo insertInfo = new CityInfoInfo();
                        insertInfo.city_id = 0;
                        insertInfo.city_name = "-城市-";
                        cityInfos.Insert(0, insertInfo);
                    }
                }
                comboBoxCity.DataSource = cityInfos;
                comboBoxCity.DisplayMember = "city_name";
                comboBoxCity.ValueMember = "city_id";
                comboBoxCity.Refresh();
            }
        }
        /// <summary>
        /// Toggles simple_method and then applies the matching layout.
        /// </summary>
        private void linkLabelMethod_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (simple_method)
            {
                simple_method = false;
            }
            else
            {
                simple_method = true;
            }
            turn_method();
        }
        /// <summary>
        /// In simple mode the panel shrinks to 59 pixels, most filter controls are hidden, and the
        /// search button and the mode link move left. Advanced mode reverses this at a height of
        /// 105. Any control added to one branch has to be handled in the other as well, or it stays
        /// in the wrong state after a toggle.
        /// </summary>
        private void turn_method()
        {
            if (simple_method)
            {
                panel1.Height = 59;

                comboBoxVIP.Visible = false;
                dateTimeBegin.Visible = false;
                comboBoxSearchType.Visible = false;
                label10.Visible = false;
                textBoxBeginMoney.Visible = false;
                label11.Visible = false;
                textBoxEndMoney.Visible = false;
                label3.Visible = false;
                dateTimeEnd.Visible = false;
                comboBoxPropertyId.Visible = false;
                comboBoxCustomerSource.Visible = false;
                label4.Visible = false;
                comboBoxProvince.Visible = false;
                comboBoxCity.Visible = false;
                pictureBoxPaste.Visible = false;
                searchButton.Location = new System.Drawing.Point(210, 12);
                linkLabelMethod.Location = new System.Drawing.Point(300, 17);
                label6.Visible = false;

                linkLabelMethod.Text = "高级搜索";

                label5.Visible = false;
                textBoxProduct.Visible = false;
                comboBoxStatus.Visible = false;
                label7.Visible = false;
                textBoxNoContactDays.Visible = false;
                label8.Visible = false;
                comboBoxRcontactType.Visible = false;
                comboBoxSortRule.Visible = false;

                // Controls are matched by a name that contains link_. They are shown only in
                // simple mode, and the else branch hides them again.
                foreach (Control c in panel1.Controls)
                {
                    if (c.Name.IndexOf("link_") != -1)
                    {
                        c.Visible = true;
                    }
                }

                comboBoxPlatformId.Visible = false;
                comboBoxCustomerTalkback.Visible = false;
                comboBoxChildProperty.Visible = false;
                comboBoxChildSource.Visible = false;
            }
            else
            {
                panel1.Height = 105;
                dateTimeBegin.Visible = true;
                label3.Visible = true;
                dateTimeEnd.Visible = true;
                comboBoxPropertyId.Visible = true;
                comboBoxCustomerSource.Visible = true;
                label4.Visible = true;
                comboBoxProvince.Visible = true;
                comboBoxCity.Visible = true;
                comboBoxSearchType.Visible = true;
                label10.Visible = true;
                textBoxBeginMoney.Visible = true;
                label11.Visible = true;
                textBoxEndMoney.Visible = true;
                label6.Visible = true;
                pictureBoxPaste.Visible = true;
                searchButton.Location = new System.Drawing.Point(762, 12);
                label5.Visible = true;
                textBoxProduct.Visible = true;
                comboBoxSortRule.Visible = true;
                label7.Visible = true;
                textBoxNoContactDays.Visible = true;
                label8.Visible = true;
                comboBoxChildSource.Visible = true;
                comboBoxVIP.Visible = true;
                linkLabelMethod.Location = new System.Drawing.Point(700, 17);
                comboBoxRcontactType.Visible = true;

                linkLabelMethod.Text = "简洁模式";

                comboBoxStatus.Visible = true;
                foreach (Control c in panel1.Controls)
                {
                    if (c.Name.IndexOf("link_") != -1)
                    {
                        c.Visible = false;
                    }
                }
                comboBoxPlatformId.Visible = true;
                comboBoxCustomerTalkback.Visible = true;
                comboBoxChildProperty.Visible = true;
            }
            panel1.Refresh();
            searchBox.Focus();
        }
        /// <summary>
        /// Colors the property and status cells from the cache and stripes the rows. Row i of the
        /// grid is paired with list[i], so the grid must have at least list.Count rows in the same
        /// order.
        /// </summary>
        private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                dataGridView_Customer.Rows[i].Cells["customer_property"].Style.ForeColor = cache.getCustomerPropertysColor(list[i].property_id);
                dataGridView_Customer.Rows[i].Cells["status_name"].Style.ForeColor = cache.getCustomerStatusColor(list[i].status);
                // Even-indexed rows (0, 2, 4, which the row header shows as 1, 3, 5) get a light
                // gray background, and odd-indexed rows get AliceBlue.
                if (i % 2 == 0)
                {
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0xDD, 0xDD, 0xDD);
                }
                else
                {
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }

            }            
        }
        /// <summary>
        /// Pressing Enter in the page box does the same as the Go label: it sets p to the typed
        /// number minus one and searches. Invalid text is ignored.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
                }
                catch (Exception)
                {
                    return;
                }
                search();
            }

        }
        /// <summary>
        /// Changes ps as the user types. The new value only takes effect at the next search or
        /// export.
        /// </summary>
        private void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs e)
        {
            // Text that fails Tools.IsNumber leaves ps unchanged. This includes an empty box in
            // the middle of an edit.
            if (!Tools.IsNumber(toolStripTextBoxNumberPerPage.Text))
            {
                return;
            }

            try
            {
                ps = Convert.ToInt32(toolStripTextBoxNumberPerPage.Text);
            }
            catch (Exception)
            {
                // If the text passes IsNumber but does not convert to an int, for example because
                // it is too large, ps falls back to the configured default.
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }
        }
        private void dataGridView_Customer_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The rectangle spans the row header minus 4 pixels, so the right-aligned number keeps
            // a small gap from the first cell.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView_Customer.RowHeadersWidth - 4, e.RowBounds.Height);
            //将行号填充到矩形框
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_Customer.RowHeadersDefaultCellStyle.Font,
            rectangle, dataGridView_Customer.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
        /// <summary>
        /// Filters by the kind stored in the clicked label's Tag and reloads from the first page.
        /// </summary>
        private void linkLabelKindA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel l = (LinkLabel)sender;
            // The Tag must hold a boxed int. Any other Tag value makes this cast throw
            // InvalidCastException.
            int kind_id = (int)l.Tag;
            current_kind_id = kind_id;
            dataGridView_Customer.DataSource = null;
            this.p = 0;
            search();
        }
        /// <summary>
        /// Opens the apply-for-simulation-account form for the current customer. The status must
        /// allow the change, and the name, address and 18-digit ID card must be filled in.
        /// </summary>
        private void ToolStripMenuItemApplySimAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            int customer_id = list[index].customer_id;

            CustomerInfo customer = new CustomerInfo();
            db.get(customer_id, customer);

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            // canChangeStatus is asked whether the customer's current status may move to the
            // target status in the config, and a refused move stops the action.
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_APPLY_SIMULATION))
            {
                CrmMessageBox.Show("当前状态不能申请模拟开户", "提醒窗口");
                return;
            }
            // The completeness check runs after the status check, so a customer who fails both
            // only sees the status message.
            if ( !db.customer_is_noraml(customer) )
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)才能开模拟户", "提醒窗口");
                return;
            }

            // ShowDialog blocks until the form closes. The refresh that follows runs whether or
            // not the form changed anything.
            CompanyStatusApplySimAccountForm f = new CompanyStatusApplySimAccountForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// This is the same flow as the apply-for-simulation handler, but it targets
        /// CUSTOMER_STATUS_BY_SIMULATION and opens the form that opens the account itself.
        /// </summary>
        private void ToolStripMenuItemSimAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            int customer_id = list[index].customer_id;

            CustomerInfo customer = new CustomerInfo();
            db.get(customer_id, customer);

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_SIMULATION))
            {
                CrmMessageBox.Show("当前状态不能开模拟户", "提醒窗口");
                return;
            }
            if ( !db.customer_is_noraml(customer) )
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)才能开模拟户", "提醒窗口");
                return;
            }
            CompanyStatusSimAccountForm f = new CompanyStatusSimAccountForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// Real-account actions need the stricter customer_is_adv_noraml check, which per the
        /// message also needs the bank name and bank account.
        /// </summary>
        private void ToolStripMenuItemApplyRealAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            // The real-account steps re-read the customer, since the grid copy is masked by
            // supply(). The handlers below use the grid's copy; their status checks see the status
            // as of the last refresh.
            CustomerInfo customer = new CustomerInfo();
            db.get(list[index].customer_id, customer);

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_APPLY_REAL))
            {
                CrmMessageBox.Show("当前状态不能申请开实户/预约开户", "提醒窗口");
                return;
            }
            if (!db.customer_is_adv_noraml(customer))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)、开户行、开户帐号才能开实户", "提醒窗口");
                return;
            }
            CompanyStatusApplyRealAccountForm f = new CompanyStatusApplyRealAccountForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// This is the same flow as the apply-for-real-account handler, but it targets
        /// CUSTOMER_STATUS_BY_REAL and opens the form that opens the real account.
        /// </summary>
        private void ToolStripMenuItemRealAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = new CustomerInfo();
            db.get(list[index].customer_id, customer);

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_REAL))
            {
                CrmMessageBox.Show("当前状态不能开实户", "提醒窗口");
                return;
            }
            if (!db.customer_is_adv_noraml(customer))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号、开户行、开户帐号才能开实户", "提醒窗口");
                return;
            }
            CompanyStatusRealAccountForm f = new CompanyStatusRealAccountForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// Uses the grid's copy of the customer without re-reading it, so the status check sees the
        /// status as of the last refresh.
        /// </summary>
        private void MenuItemCollectionMoney_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = list[index];

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_CONTRACT))
            {
                CrmMessageBox.Show("当前状态不能首次入金/已入金", "提醒窗口");
                return;
            }
            CompanyStatusCollectionMoneyForm f = new CompanyStatusCollectionMoneyForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// Checks whether the customer may move to the deal status, then opens the deal form and
        /// reloads after it closes.
        /// </summary>
        private void ToolStripMenuItem1Deal_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = list[index];

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_DEAL))
            {
                CrmMessageBox.Show("当前状态不能转成交", "提醒窗口");
                return;
            }
            CompanyStatusToDealForm f = new CompanyStatusToDealForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// Checks whether the customer may move to the VIP status, then opens the VIP form and
        /// reloads after it closes.
        /// </summary>
        private void ToolStripMenuItemToVip_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = list[index];

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_VIP))
            {
                CrmMessageBox.Show("当前状态不能转VIP", "提醒窗口");
                return;
            }
            CompanyStatusToVipForm f = new CompanyStatusToVipForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// Checks whether the customer may move to the cancelled status, then opens the cancel form
        /// and reloads after it closes.
        /// </summary>
        private void ToolStripMenuItemCancel_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = list[index];

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_CANCEL))
            {
                CrmMessageBox.Show("当前状态不能销户", "提醒窗口");
                return;
            }
            CompanyStatusCancelForm f = new CompanyStatusCancelForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
        /// <summary>
        /// Resets the customer to the initial status, records a modify-history entry and a log
        /// line, reloads, and then notifies users through send_sms.
        /// </summary>
        private void ToolStripMenuItemRestore_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            // The confirmation comes before anything else, so choosing No changes nothing.
            if (CrmMessageBox.Show("你确认要恢复客户至初始状态吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = list[index];

            // The result of restoreStatus is only passed to the log. The history entry and the
            // notices are written whatever the result is.
            int rslt = db.restoreStatus(customer.customer_id);

            CustomerModifyHistoryDB hdb = new CustomerModifyHistoryDB();
            CustomerModifyHistoryInfo hinfo = new CustomerModifyHistoryInfo();
            hinfo.customer_id = customer.customer_id;
            hinfo.user_id = RunContext.getInstance().user.user_id;

            hinfo.notes = "客户恢复为初始状态";
            hdb.add(hinfo);

            LogUtils.updateLog(rslt, "客户:" + customer.customer_name + "恢复", customer.customer_id);
            

            toolRefresh_Click(null, null);

            // The notice is built from the customer data read before the refresh. The same SmsInfo
            // is reused for up to two recipients, with to_user_id and bill_sn overwritten each
            // time.
            SmsDB sdb = new SmsDB();
            SmsInfo info = new SmsInfo();
            info.from_user_id = RunContext.getInstance().user.user_id;
            info.content = RunContext.getInstance().user.real_name + "将客户" + customer.customer_name + "(ID:" + customer.customer_id + ")的状态恢复为初始状态";
            // When the config flag is on, the notice goes to the current owner. If current_user_id
            // is 0 it falls back to first_user_id.
            if (Config.CUSTOMER_STATUS_CHANGE_TO_CURRENT_USER_ID)
            {
                if (customer.current_user_id == 0)
                {
                    info.to_user_id = customer.first_user_id;
                }
                else
                {
                    info.to_user_id = customer.current_user_id;
                }

                info.bill_sn = sdb.getBillSN();
                sdb.add(info);
                send_sms(info);
            }
            // The group can also name a fixed recipient. It gets its own bill number and stored
            // record, so it can receive a second copy when the flag above is also on.
            if (RunContext.getInstance().group.customer_status_change_to_user_id > 0)
            {
                info.to_user_id = RunContext.getInstance().group.customer_status_change_to_user_id;
                info.bill_sn = sdb.getBillSN();
                sdb.add(info);
                send_sms(info);
            }
        }
        /// <summary>
        /// Frames a notice as a 20-byte header plus a body, and sends both on the shared client
        /// socket.
        /// </summary>
        private void send_sms(SmsInfo info)
        {
            EventHead ehead = new EventHead();
            ehead.command_id = CrmEvent.SMS_EVENT;
            ehead.version_id = 3;
            ehead.need_response = 0x00;

            // The body length counts three ints (12 bytes), the UTF-8 bytes of org_file_name and
            // attach with 4 bytes each, and the bill_sn bytes. For 10, 6 and 8 bytes that gives
            // 12+14+10+8 = 44, and body_size is 48, because 4 more bytes are added for the leading
            // length.
            int file_length = 12;
            file_length += System.Text.Encoding.UTF8.GetBytes(info.org_file_name).Length + 4;
            file_length += System.Text.Encoding.UTF8.GetBytes(info.attach).Length + 4;
            file_length += System.Text.Encoding.UTF8.GetBytes(info.bill_sn).Length;
            ehead.body_size = (uint)(4 + file_length);

            // The body is written in this order: file_length, from_user_id, to_user_id, then the
            // three strings. The reader has to parse them in the same order.
            MessageBlock mb = new MessageBlock(ehead.body_size);
            mb.add(file_length);
            mb.add(info.from_user_id);
            mb.add(info.to_user_id);
            mb.addUtf8(info.org_file_name);
            mb.addUtf8(info.attach);
            mb.addUtf8(info.bill_sn);

            Socket sock = RunContext.getInstance().client;
            try
            {
                NetTools.send(sock, ehead.toBytes(), 20);
                NetTools.send(sock, mb.toBytes(), (int)ehead.body_size);
            }
            catch (System.Exception)
            {
                // A failed send triggers a reconnect, but the notice is not sent again.
                RunContext.getInstance().reconnect();
            }
        }
        /// <summary>
        /// Checks whether the customer may move to the apply-for-mailed-contract status, then opens
        /// that form and reloads after it closes.
        /// </summary>
        private void ToolStripMenuItemContractEms_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            CustomerInfo customer = list[index];

            CustomerStatusDefineDB ods = new CustomerStatusDefineDB();
            if (!ods.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_APPLY_EMS))
            {
                CrmMessageBox.Show("当前状态不能申请邮寄合同", "提醒窗口");
                return;
            }

            CompanyStatusApplyEmsForm f = new CompanyStatusApplyEmsForm(customer.customer_id);
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }
    }
}
