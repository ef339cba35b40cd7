/*
 * Event handlers for a customer list form in which grid rows map by row index onto the form's
 * `list` of `CustomerInfo`. The toolbar actions read `SelectedRows` or `CurrentRow`, check
 * category or status rules and privileges from `cache`, open a dialog or call a DB object, and
 * most then reload through `toolRefresh_Click` or repaint the grid. Link labels fill the begin and
 * end date pickers with the current week, month, quarter or year. Import sends a timestamp over a
 * named pipe. Export goes from `toolExport_Click` to `export_txt` or `export_excel`, and
 * `export_excel` writes a header through `write_excel_title` and each customer through
 * `write_excel_row`.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime;
using System.IO;
using System.Data.SQLite;

using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.net;

namespace SampleDocking
{
	public partial class CustomerMePersonListForm:Form
	{
        /// <summary>
        /// Moves the selected customers into the share pool. Rows whose `customer_id` is 0 are
        /// skipped. If any selected customer's category has `allow_throw_to_share` other than 1,
        /// the whole action stops with a warning before anything is written.
        /// </summary>
        private void toolStripToShare_Click(object sender, EventArgs e)
        {
            var selects = dataGridView_Customer.SelectedRows;
            if (selects == null) return;
            if (selects.Count == 0) return;
            // The first selected row supplies the name used in both the confirmation text and the
            // log entry.
            var r = selects[0];
            var customer = this.list[r.Index];
            string customer_name = "";
            customer_name = customer.customer_name;
            List<int> customerList = new List<int>();
            for (int i = 0; i < selects.Count; i++)
            {
                var row = selects[i];
                if (row == null) return;
                int index = row.Index;
                var mycustomer = this.list[index];
                if (mycustomer.customer_id != 0)
                {
                    if (mycustomer.property_id > 0)
                    {
                        CustomerPropertyInfo property = new CustomerPropertyInfo();
                        // The cache fills the passed-in property object rather than returning one.
                        cache.getCustomerProperty(mycustomer.property_id, property);
                        if (property.allow_throw_to_share != 1)
                        {
                            CrmMessageBox.Show("'" + mycustomer.customer_name + "'所属的分类不允许扔入共享池", "提醒窗口");
                            return;
                        }
                    }


                    customerList.Add(mycustomer.customer_id);
                }
            }
            // Exactly one id gives the single-customer prompt. Any other count, zero included,
            // takes the plural prompt, which shows `selects.Count`.
            if (customerList.Count == 1)
            {
                DialogResult dr = CrmMessageBox.Show("你确认把'" + customer_name + "'这个客户扔入共享池吗？", "确认窗口", MessageBoxButtons.YesNo);
                if (dr != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {

                DialogResult dr = CrmMessageBox.Show("你确认把'" + customer_name + "'等" + selects.Count + "个客户扔入共享池吗？", "确认窗口", MessageBoxButtons.YesNo);
                if (dr != DialogResult.Yes)
                {
                    return;
                }
            }
            // Order: move the ids to the pool, delete their share records through
            // `CustomerShareDB`, write the log, then reload the grid. The log line counts
            // `customerList`, not the selected rows.
            db.toShare(customerList);
            CustomerShareDB csdb = new CustomerShareDB();
            csdb.deleteByCustomer(customerList);
            LogUtils.updateLog(0,"客户:"+customer_name+"'等"+customerList.Count+"个客户扔入共享池",0);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same reload as the refresh button.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.toolRefresh_Click(null, null);
            }
        }
	
        /// <summary>
        /// Opens the category-change dialog for the selected customers with positive ids. A
        /// customer whose category has `need_can_modify_customer` equal to 1 blocks the whole batch
        /// unless the user holds privilege 2385.
        /// </summary>
        private void toolStripLabelChangeProperty_Click(object sender, EventArgs e)
        {
            var selects = dataGridView_Customer.SelectedRows;
            if (selects == null ||selects.Count==0) return;
            List<int> customers = new List<int>();
            for (int i = 0; i < selects.Count; i++)
            {
                var r = selects[i];
                if (r == null) return;
                int index = r.Index;
               
                var customer = this.list[index];
                if (customer.customer_id>0)
                {
                    if (customer.property_id > 0)
                    {
                        CustomerPropertyInfo property = new CustomerPropertyInfo();
                        cache.getCustomerProperty(customer.property_id, property);
                        if (property.need_can_modify_customer == 1 && !cache.hasPrivi(2385))
                        {
                            CrmMessageBox.Show("客户" + customer.customer_name + "的分类不允许再修改 ,请联系管理员", "提醒窗口");
                            return;
                        }
                    }
                    customers.Add(customer.customer_id);
                }
                
            }
            // If no row had a positive id, no dialog opens and no reload happens.
            if (customers.Count == 0)
            {
                return;
            }
            // The grid is reloaded after the modal dialog closes, whatever the user chose in it.
            CustomerPropertyChangeForm cpcf = new CustomerPropertyChangeForm(customers,0);
            cpcf.ShowDialog();
            this.toolRefresh_Click(null, null);  
        }
        /// <summary>
        /// Acts only on `CurrentRow`, not on the multi-row selection. The right-click handler sets
        /// that row to the clicked one.
        /// </summary>
        private void toolStripLabelAddTele_Click(object sender, EventArgs e)
        {
            var r = dataGridView_Customer.CurrentRow;
            if (r == null) return;
            int index = r.Index;
            var customer = this.list[r.Index];
            CustomerTeleAddForm customerTeleAdd = new CustomerTeleAddForm(customer.customer_id);
            customerTeleAdd.ShowDialog();
        }
        private void toolStripLabelDailNumber_Click(object sender, EventArgs e)
        {
            var r = dataGridView_Customer.CurrentRow;
            if (r == null) return;
            int index = r.Index;
            var customer = this.list[r.Index];
            // Keeps at most one dial window open by closing the previous one held in `dailForm`.
            // The new one is shown modeless, so this form stays usable.
            if (dailForm != null)
            {
                dailForm.Close();
            }
            dailForm = new DailForm(customer.customer_id);
            dailForm.Show();
        }
        /// <summary>
        /// Collects the id of every selected row with no `customer_id` filter and passes the list
        /// to `AlertModifyForm` with the arguments 2 and an empty string. An empty selection
        /// returns before the dialog opens.
        /// </summary>
        private void toolStripLabelAlert_Click(object sender, EventArgs e)
        {
            var selects = dataGridView_Customer.SelectedRows;
            if (selects == null) return;
            List<int> customers = new List<int>();
            for (int i = 0; i < selects.Count; i++)
            {
                var row = selects[i];
                if (row == null) return;
                int index = row.Index;
               
                var customer = this.list[index];             
                customers.Add(customer.customer_id);
            }
            if (customers.Count == 0)
            {
                return;
            }
            AlertModifyForm alertModifyForm = new AlertModifyForm(customers,2,"");
            alertModifyForm.Text = "设置客户的提醒";
            alertModifyForm.ShowDialog();
        }
        /// <summary>
        /// Opens the SMS dialog for the current row's customer and waits for it to close.
        /// </summary>
        private void toolStripLabelSendSms_Click(object sender, EventArgs e)
        {
            var r = dataGridView_Customer.CurrentRow;
            if (r == null) return;
            int index = r.Index;
            var customer = this.list[r.Index];
            MobileSendSmsModifyForm msmf = new MobileSendSmsModifyForm(customer.customer_id);
            msmf.ShowDialog();
        }


        /// <summary>
        /// On a right-click over a data cell (header cells have index -1), moves the current cell
        /// to the clicked row so that `CurrentRow`-based actions target it.
        /// </summary>
        private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex>-1 && e.RowIndex>-1)
            {
                var selects = dataGridView_Customer.SelectedRows;
                // When several rows are selected the current cell is left alone, so the batch
                // selection survives for the context-menu actions.
                if (selects.Count > 1)
                {
                    return;
                }
               
                dataGridView_Customer.CurrentCell = dataGridView_Customer[e.ColumnIndex, e.RowIndex];  
            }
        }
        /// <summary>
        /// Edits the current customer. If its status definition has `disable_modify` equal to 1 and
        /// the user lacks privilege 2270, the edit is refused.
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {
            var r = dataGridView_Customer.CurrentRow;
            if (r == null) return;
            int index = r.Index;
            var customer = this.list[r.Index];

            CustomerStatusDefineInfo statusDefine = new CustomerStatusDefineInfo();
            cache.getCustomerStatusDefine(customer.status, statusDefine);
            if (!cache.hasPrivi(2270) && statusDefine.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再修改", "提醒窗口");
                return;
            }
            CustomerModifyForm m = new CustomerModifyForm(customer.customer_id);
            m.Text = "修改客户";
            m.ShowDialog();
            // After the dialog closes, the same `CustomerInfo` object in `list` is reloaded from
            // the database and passed to `supply`, then the grid is repainted instead of fully
            // reloaded, so the row keeps its position.
            CustomerDB  cdb =new CustomerDB();
            cdb.get(customer.customer_id,customer);
            supply(customer);

            dataGridView_Customer.Refresh();
        }

        /// <summary>
        /// `ToString("d")` on `DayOfWeek` gives its number, with Sunday as 0, which is mapped to 7
        /// so the range runs Monday to Sunday. Example: Wednesday gives 3, begin is 2 days back
        /// (Monday) and end is 6 days later (Sunday). Both values keep the current time of day from
        /// `DateTime.Now`.
        /// </summary>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int weekDay = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
            DateTime begin = DateTime.Now.AddDays(1 - (weekDay == 0 ? 7 : weekDay));
            DateTime end = begin.AddDays(6);
            this.dateTimeBegin.Value = begin;
            this.dateTimeEnd.Value = end;
        }

        /// <summary>
        /// Month range: day 1 to the day before the first of next month, e.g. day 1 to day 30 in a
        /// 30-day month.
        /// </summary>
        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            DateTime end = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            this.dateTimeEnd.Value = end;
        }

        /// <summary>
        /// `(Month - 1) % 3` is how many months back the quarter starts, and `AddDays(1 - Day)`
        /// moves to day 1. Example: month 8, day 17 gives 1 month back to month 7, day 17, then 16
        /// days back to day 1. The end is 3 months later minus one day, the last day of month 9.
        /// </summary>
        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime t = DateTime.Now;
            DateTime begin = t.AddMonths(-((t.Month - 1) % 3)).AddDays(1 - t.Day);
            DateTime end = begin.AddMonths(3).AddDays(-1);
            this.dateTimeBegin.Value = begin;
            this.dateTimeEnd.Value = end;
        }

        /// <summary>
        /// Year range: day 1 of month 1 through the day before day 1 of the next year.
        /// </summary>
        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            DateTime end = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
            this.dateTimeEnd.Value = end;
        }

        private void toolStripLabelAddContact_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the share dialog for every selected row's id, with no filtering. On OK, opens the
        /// list of customers this user shares, registered with the application's window list under
        /// its title.
        /// </summary>
        private void toolShare_Click(object sender, EventArgs e)
        {
            var selects = dataGridView_Customer.SelectedRows;
            if (selects == null) return;
            if (selects.Count == 0) return;
            List<int> customerIds = new List<int>();
            for (int i = 0; i < selects.Count; i++)
            {
                var row = selects[i];
                if (row == null) return;
                int index = row.Index;
                var customer = this.list[index];
                customerIds.Add(customer.customer_id);

            }
            CustomerShareModifyForm csmdf = new CustomerShareModifyForm(customerIds);
            if (csmdf.ShowDialog() == DialogResult.OK)
            {
                {
                    CustomerMyShareListForm s = new CustomerMyShareListForm();
                    s.Text = "我共享的客户";

                    RunContext.getInstance().application.addOtherWindow(s.Text, s);
                }
            }
            
          
        }

        /// <summary>
        /// Only fills the search box from the clipboard. Searching still needs Enter or refresh.
        /// </summary>
        private void pictureBoxPaste_Click(object sender, EventArgs e)
        {
       
            searchBox.Text= Clipboard.GetText();
        }

        /// <summary>
        /// Jumps to the last page. Setting `p` to `total_page - 1` for the last page means `p` is a
        /// zero-based page index. Nothing happens when there is only one page.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            if (total_page>1)
            {
                p = total_page - 1;
                search();
            }
        }
        /// <summary>
        /// Starts an import by signalling a separate process over the named pipe. If any open form
        /// carries the tag "import", it refuses and shows a warning instead.
        /// </summary>
        private void toolImport_Click(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Tag != null && f.Tag.Equals("import"))
                {

                    CrmMessageBox.Show("已经有一个导入窗口在运行了，请稍后再执行导入", "提醒窗口");
                    return;
                }
            }
            String fileName = @"\\.\pipe\import_pipe";
            // Waits for the pipe with a timeout argument of -1 before opening it write-only.
            if (NamePipe.WaitNamedPipe(fileName, -1))
            {
                IntPtr hFile = NamePipe.CreateFile(fileName, NamePipe.GENERIC_WRITE, 0, null, NamePipe.OPEN_EXISTING, NamePipe.FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
                if (hFile != (IntPtr)NamePipe.INVALID_HANDLE_VALUE)//可以连接到命名管道链接.
                {
                    String dataStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The sent size is 4 plus the UTF-8 byte count of the timestamp; the
                    // 19-character timestamp gives 23. It goes first as 4 bytes in
                    // `BitConverter`'s machine byte order, followed by the `MessageBlock` built
                    // with that same size.
                    int dataSize = 4 + Encoding.UTF8.GetBytes(dataStr).Length;
                    byte[] a1 = BitConverter.GetBytes(dataSize);	//发送前先发送该包的大小.

                    int iBytesWritten;
                    NamePipe.WriteFile(hFile, a1, 4, out iBytesWritten, null);//写入4个字节，表示后面内容体的长度.

                    MessageBlock o = new MessageBlock(dataSize);
                    o.addUtf8(dataStr);
                    byte[] a2 = o.toBytes();
                    NamePipe.WriteFile(hFile, a2, a2.Length, out iBytesWritten, null);
                }
            }
        
      }
      /// <summary>
      /// A `field` of -1 from the export dialog means nothing is exported. Otherwise, `field` picks
      /// the column set (0 to 3) used by both the title and row writers.
      /// </summary>
      private void toolExport_Click(object sender, EventArgs e)
      {
           CustomerExportForm f = new CustomerExportForm(false);
          f.ShowDialog();
          if (f.field != -1)
          {
              int field=f.field;
              int format = f.format;//导出格式:0excel,1txt
              int range = f.range;//导出范围:0所选数据区域,1当前页面,2全部搜索,3全部数据
              // The text export asks for its file here. The Excel branch asks for its file inside
              // `export_excel`.
              if (format == 1)
              {
                  SaveFileDialog openFileDialog1 = new SaveFileDialog();
                  openFileDialog1.InitialDirectory = Environment.CurrentDirectory;
                  openFileDialog1.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                  openFileDialog1.FilterIndex = 1;
                  openFileDialog1.RestoreDirectory = false;
                  if (openFileDialog1.ShowDialog() == DialogResult.OK)
                  {
                      export_txt(range, field, openFileDialog1.FileName);
                  }
              }
              else
              {
                  export_excel(range, field);
              }
          }
      }
      /// <summary>
      /// Writes the header cells for the chosen column set: 5 columns for 0, 9 for 1, 30 for 2 and
      /// 12 service-related columns for 3. Any other value writes no header. Keep each case in the
      /// same order and count as the matching case in `write_excel_row`.
      /// </summary>
      private void write_excel_title(NPOI.SS.UserModel.IRow irow,int field)
      {
          int i = 0;
          switch (field)
          {
              case 0:
                  irow.CreateCell (i++).SetCellValue ("城市");
                  irow.CreateCell (i++).SetCellValue ("客户名");
                  irow.CreateCell (i++).SetCellValue ("电话一");
                  irow.CreateCell(i++).SetCellValue ("电话二");
                  irow.CreateCell (i++).SetCellValue ("电话三");
                  return;
              case 1:
                  irow.CreateCell (i++).SetCellValue ("城市");
                  irow.CreateCell (i++).SetCellValue ("客户名");
                  irow.CreateCell (i++).SetCellValue ("电话一");
                  irow.CreateCell(i++).SetCellValue ("电话二");
                  irow.CreateCell (i++).SetCellValue ("电话三");
                  irow.CreateCell (i++).SetCellValue ("地址");
                  irow.CreateCell (i++).SetCellValue ("Email");
                  irow.CreateCell (i++).SetCellValue ("QQ");
                  irow.CreateCell (i++).SetCellValue ("微信号");
                  return;
              case 2:
                  irow.CreateCell (i++).SetCellValue ("城市");
                  irow.CreateCell (i++).SetCellValue("姓名");
                  irow.CreateCell (i++).SetCellValue ("电话一");
                  irow.CreateCell(i++).SetCellValue ("电话二");
                  irow.CreateCell (i++).SetCellValue ("电话三");
                  irow.CreateCell (i++).SetCellValue ("地址");
                  irow.CreateCell (i++).SetCellValue ("Email");
                  irow.CreateCell (i++).SetCellValue ("QQ");
                  irow.CreateCell (i++).SetCellValue ("微信");
                  irow.CreateCell (i++).SetCellValue ("分类");
                  irow.CreateCell (i++).SetCellValue ("状态");
                  irow.CreateCell (i++).SetCellValue ("平台");
                  irow.CreateCell (i++).SetCellValue ("登记时间");
                  irow.CreateCell (i++).SetCellValue ("分配时间");
                  irow.CreateCell (i++).SetCellValue ("归属人");
                  irow.CreateCell (i++).SetCellValue ("归属部门");
                  irow.CreateCell (i++).SetCellValue ("首次联系时间");
                  irow.CreateCell (i++).SetCellValue ("最后联系时间");
                  irow.CreateCell (i++).SetCellValue ("联系次数");
                  irow.CreateCell (i++).SetCellValue ("首次交易时间");
                  irow.CreateCell (i++).SetCellValue ("最后交易时间");
                  irow.CreateCell (i++).SetCellValue ("交易次数");
                  irow.CreateCell(i++).SetCellValue ("交易金额");
                  irow.CreateCell (i++).SetCellValue ("客户来源");
                  irow.CreateCell (i++).SetCellValue ("子来源");
                  irow.CreateCell (i++).SetCellValue ("实户帐号");
                  irow.CreateCell (i++).SetCellValue ("开户行");
                  irow.CreateCell(i++).SetCellValue ("银行帐号");
                  irow.CreateCell (i++).SetCellValue ("身份证号");
                  irow.CreateCell (i++).SetCellValue ("备注");
                  return;
              case 3:
                  irow.CreateCell (i++).SetCellValue ("客户名称");
                  irow.CreateCell (i++).SetCellValue ("电话一");
                  irow.CreateCell (i++).SetCellValue ("电话二");
                  irow.CreateCell (i++).SetCellValue ("电话三");
                  irow.CreateCell (i++).SetCellValue ("服务产品");
                  irow.CreateCell (i++).SetCellValue ("服务开始时间");
                  irow.CreateCell(i++).SetCellValue ("服务结束时间");
                  irow.CreateCell(i++).SetCellValue ("服务延长时间");
                  irow.CreateCell(i++).SetCellValue ("服务费");
                  irow.CreateCell(i++).SetCellValue ("创建人");
                  irow.CreateCell(i++).SetCellValue ("归属人");
                  irow.CreateCell(i++).SetCellValue ("归属部门");
                  return;
          }
      }
      /// <summary>
      /// Writes one customer's cells in the same order as `write_excel_title`'s header for that
      /// `field`. A `field` outside 0 to 3 leaves the row empty.
      /// </summary>
      private void  write_excel_row(NPOI.SS.UserModel.IRow  irow,int field,CustomerInfo customer){
          int i = 0;
          switch (field)
          {
              case 0:
                  // Province and city names are concatenated with no separator into one cell.
                  irow.CreateCell (i++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));

                  irow.CreateCell (i++).SetCellValue(customer.customer_name);
                  irow.CreateCell (i++).SetCellValue(customer.telephone);
                  irow.CreateCell (i++).SetCellValue(customer.second_tele);
                  irow.CreateCell (i++).SetCellValue(customer.third_tele);
                  return;
              case 1:
                  irow.CreateCell (i++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                  irow.CreateCell (i++).SetCellValue(customer.customer_name);
                  irow.CreateCell (i++).SetCellValue(customer.telephone);
                  irow.CreateCell (i++).SetCellValue(customer.second_tele);
                  irow.CreateCell (i++).SetCellValue(customer.third_tele);
                  irow.CreateCell (i++).SetCellValue(customer.addr);
                  irow.CreateCell (i++).SetCellValue(customer.email);
                  irow.CreateCell (i++).SetCellValue(customer.qq);
                  irow.CreateCell (i++).SetCellValue(customer.weixin);
                  return;
              case 2:
                  irow.CreateCell (i++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                  irow.CreateCell (i++).SetCellValue(customer.customer_name);
                  irow.CreateCell (i++).SetCellValue(customer.telephone);
                  irow.CreateCell (i++).SetCellValue(customer.second_tele);
                  irow.CreateCell (i++).SetCellValue(customer.third_tele);
                  irow.CreateCell (i++).SetCellValue(customer.addr);
                  irow.CreateCell (i++).SetCellValue(customer.email);
                  irow.CreateCell (i++).SetCellValue(customer.qq);
                  irow.CreateCell (i++).SetCellValue(customer.weixin);
                  // Ids for category, status, platform, user, group and sources are turned into
                  // display names through `cache` lookups.
                  irow.CreateCell (i++).SetCellValue(cache.getCustomerProperty(customer.property_id));
                  irow.CreateCell (i++).SetCellValue(cache.getCustomerStatusDefine(customer.status));
                  irow.CreateCell (i++).SetCellValue(cache.getPlatFormName(customer.platform_id));
                  irow.CreateCell (i++).SetCellValue(customer.reg_date);
                  irow.CreateCell (i++).SetCellValue(customer.alloc_date);
                  irow.CreateCell (i++).SetCellValue(cache.getUserRealName(customer.current_user_id));
                  irow.CreateCell (i++).SetCellValue(cache.getGroupName(customer.group_id));
                  irow.CreateCell (i++).SetCellValue(customer.first_contact_date);
                  irow.CreateCell (i++).SetCellValue(customer.last_contact_date);
                  irow.CreateCell (i++).SetCellValue(customer.contact_count);
                  irow.CreateCell (i++).SetCellValue(customer.first_deal_date);
                  irow.CreateCell (i++).SetCellValue(customer.last_deal_date);
                  irow.CreateCell (i++).SetCellValue(customer.deal_times);
                  irow.CreateCell (i++).SetCellValue(customer.total_deal_money);
                  irow.CreateCell (i++).SetCellValue(cache.getCustomerSource(customer.source_id));
                  irow.CreateCell (i++).SetCellValue(cache.getChildSourceName(customer.child_source_id));
                  irow.CreateCell (i++).SetCellValue(customer.real_account);
                  irow.CreateCell (i++).SetCellValue(customer.bank_name);
                  irow.CreateCell (i++).SetCellValue(customer.bank_account);
                  irow.CreateCell (i++).SetCellValue(customer.id_card);
                  irow.CreateCell (i++).SetCellValue(customer.content);
                  return;
              case 3:
                  irow.CreateCell (i++).SetCellValue(customer.customer_name);
                  irow.CreateCell (i++).SetCellValue(customer.telephone);
                  irow.CreateCell (i++).SetCellValue(customer.second_tele);
                  irow.CreateCell (i++).SetCellValue(customer.third_tele);
                  // Column set 3 holds service data: product name, start, end and extension dates,
                  // fee, creator, owner and owner's group.
                  irow.CreateCell (i++).SetCellValue(cache.getJoinVersionName(customer.join_version_id));
                  irow.CreateCell (i++).SetCellValue(customer.vip_start_date);
                  irow.CreateCell (i++).SetCellValue(customer.vip_over_date);
                  irow.CreateCell (i++).SetCellValue(customer.vip_exten_date);
                  irow.CreateCell (i++).SetCellValue(customer.vip_money);
                  irow.CreateCell (i++).SetCellValue(cache.getUserRealName(customer.first_user_id));
                  irow.CreateCell (i++).SetCellValue(cache.getUserRealName(customer.current_user_id));
                  irow.CreateCell (i++).SetCellValue(cache.getGroupName(customer.group_id));
                  return;
          }
        }
        //导出excel
        private void export_excel(int range, int field)
        {
            // Asks for the .xls path first, and a cancel returns before any query runs. Every
            // later failure, including the exceptions rethrown by the inner catches, ends in the
            // outer catch's message box, and no file is written.
            SaveFileDialog openFileDialog1 = new SaveFileDialog();
            openFileDialog1.InitialDirectory = System.Environment.CurrentDirectory;
            openFileDialog1.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = false;
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            try
            {
                // `HSSFWorkbook` builds the binary .xls format that the save filter offers. The
                // document summary and summary properties are set before any sheet exists.
                NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company ="客户资料导出";
                 workbook.DocumentSummaryInformation = dsi;
                   NPOI.HPSF.SummaryInformation si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                   si.Subject = "客户资料";
                 workbook.SummaryInformation = si;

                
                // All rows go to this single sheet.
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("客户资料");
                ((NPOI.HSSF.UserModel.HSSFSheet)workbook.GetSheetAt(0)).AlternativeFormula = false;
                ((NPOI.HSSF.UserModel.HSSFSheet)workbook.GetSheetAt(0)).AlternativeExpression = false;
                
                // The log entry is prepared here, its description gets the exported count appended
                // by whichever range runs, and it is saved only after all rows are built.
                UserLogDB udb = new UserLogDB();
                UserLogInfo uli = new UserLogInfo();
                uli.describe = "导出客户资料";
                uli.operators = "导出";
                uli.username = RunContext.getInstance().user.real_name;


                int rowIndex = 0;
           
                // Row 0 holds the header. `rowIndex` then advances once per customer across all
                // pages.
                NPOI.SS.UserModel.IRow irow = sheet.CreateRow (rowIndex++);
              
                write_excel_title(irow,field);
                System.Windows.Forms.DataGridViewSelectedRowCollection selects;
                switch (range)
                {
                    // Selected rows: each customer is fetched again from `db` into a fresh
                    // `CustomerInfo`, so every export column is filled and not only the fields the
                    // grid list carries.
                    case 0:
                        selects = dataGridView_Customer.SelectedRows;
                        if (selects != null && selects.Count != 0)
                        {
                            try
                            {
                                for (int i = 0; i < selects.Count; i++)
                                {
                                    var r = selects[i];
                                    if (r == null) return;
                                    int index = r.Index;
                                    var customer = this.list[index];

                                    var fullCustomer = new CustomerInfo();
                                    this.db.get(customer.customer_id, fullCustomer);

                                        NPOI.SS.UserModel.IRow irow1 = sheet.CreateRow(rowIndex++);
                                        write_excel_row(irow1, field, fullCustomer);
                                }
                                uli.describe += selects.Count + "个客户";
                              
                            }
                            catch (Exception ex)
                            {
                                throw;
                            }
                        }
                        break;
                    //当前页.
                    case 1:
                        // Current page: returns with a notice if the page is empty, and otherwise
                        // re-fetches each listed customer the same way.
                        if (list.Count == 0)
                        {
                            CrmMessageBox.Show("当前搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                            return;
                        }
                        try
                        {
                            foreach (CustomerInfo customer in list)
                            {
                                if (customer.customer_id == 0) continue; //合计行
                                var fullCustomer = new CustomerInfo();
                                this.db.get(customer.customer_id, fullCustomer);

                                NPOI.SS.UserModel.IRow irow1 = sheet.CreateRow(rowIndex++);
                                write_excel_row(irow1, field, fullCustomer);

                            }
                            uli.describe += list.Count + "个客户";
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                        break;
                    //全部搜索
                    case 2:
                        try
                        {
                            // All search results: rebuilds the grid's criteria. Blank text becomes
                            // null, dates use yyyy-MM-dd, and the category comes from the combo. A
                            // failed conversion leaves the date null or the category 0.
                            string str = this.searchBox.Text;
                            if (str == null || str.Trim().Equals(""))
                            {
                                str = null;
                            }
                            string searchDateBegin = null;
                            try
                            {
                                searchDateBegin = dateTimeBegin.Value.ToString("yyyy-MM-dd");
                            }
                            catch (Exception ex)
                            {
                            }
                            string searchDateEnd = null;
                            try
                            {
                                searchDateEnd = dateTimeEnd.Value.ToString("yyyy-MM-dd");
                            }
                            catch (Exception ex)
                            {
                            }
                            int propertyId = 0;
                            try
                            {
                                propertyId = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
                            }
                            catch (Exception ex)
                            {
                            }
                           

                            // An empty result returns with a notice before any page is fetched.
                            int sum = db.searchMyCucsomterCount(RunContext.getInstance().user.user_id, str, propertyId, searchDateBegin, searchDateEnd);
                            if (sum == 0)
                            {
                                CrmMessageBox.Show("全部搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                                return;
                            }
                           
                            // Ceiling division gives the page count, e.g. `sum` 45 with `ps` 20
                            // gives 2 plus 1, so 3 pages (0, 1, 2). This assigns the form's own
                            // `total_page` field, which the pager and `toolEnd_Click` also read.
                            total_page = sum / ps;
                            if (sum % ps > 0) total_page++;
                            for (int i = 0; i < total_page; i++)
                            {
                                // This local `list` hides the form's field. The search results are
                                // written as returned, without the per-customer re-fetch used for
                                // ranges 0 and 1.
                                List<CustomerInfo> list = new List<CustomerInfo>();
                                db.searchMyCustomer(RunContext.getInstance().user.user_id, str, propertyId, searchDateBegin, searchDateEnd, list, ps, i);
                                foreach (CustomerInfo r in list)
                                {
									  NPOI.SS.UserModel.IRow irow1 = sheet.CreateRow(rowIndex++);
                write_excel_row(irow1, field, r);
                                }
                            }
                            uli.describe += sum + "个客户";
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                        break;
                    //全部资料
                    case 3:
                        // All customers: the total from `db.getCount` is paged into the local
                        // `totalPage` with the same ceiling division, and each page from
                        // `getListAll` is written as returned.
                        int totalSum = db.getCount();
                        if (totalSum == 0)
                        {
                            CrmMessageBox.Show("系统没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                            return;
                        }
                        try
                        {
                            int totalPage = totalSum / ps;
                            if (totalSum % ps > 0) totalPage++;
                            for (int i = 0; i < totalPage; i++)
                            {
                                List<CustomerInfo> list = new List<CustomerInfo>();
                                db.getListAll(list, ps, i);                              
                                foreach (CustomerInfo r in list)
                                {
                                    NPOI.SS.UserModel.IRow irow1 = sheet.CreateRow(rowIndex++);
                                    write_excel_row(irow1, field, r);
                                }
                            }
                            uli.describe += totalSum + "个客户";
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                        break;
                }
                // The log entry is saved before the file is written, so it is recorded even if
                // writing the file then fails.
                udb.add(uli);
              
                // `FileMode.Create` replaces any existing file at the chosen path.
                FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Create);
                workbook.Write(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
	}
}
