/*
 * Exports customers to an .xls workbook through NPOI, moves customers between installations as a
 * binary .cus file built with MessageBlock, signals a separate import process over a named pipe,
 * and handles several grid menu and toolbar actions. Most handlers map a selected grid row to a
 * customer through its row index into the form's list field, so list must stay in the same order
 * as the grid rows. Exporting runs export_excel, which writes a header with write_excel_title and
 * then one row per customer with write_excel_row, both keyed by the same field value. Paging
 * shares p (page index) and ps (page size) with search() and the export loops.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;

namespace SampleDocking
{
    public partial class CustomerListForm : Form
    {
        /// <summary>
        /// Fills one sheet row from a customer, starting at column 0 and moving right one cell per
        /// value. field picks the layout: 0 writes 5 cells (location, name, three phones); 1 writes
        /// those plus address, email, qq and weixin, 9 in all; 2 writes the 9 and then 22 more, 31
        /// in all; 3 writes a separate 12-cell layout that has no location. Any other field value
        /// leaves the row empty. Columns are positional, so reordering lines here shifts every
        /// value against the header row from write_excel_title.
        /// </summary>
        void write_excel_row(NPOI.SS.UserModel.IRow irow, int field, CustomerInfo customer)
        {
            int col_index = 0;
            switch (field)
            {
                case 0:
                    // The province name and the city name are joined with no separator into one
                    // location cell.
                    irow.CreateCell(col_index++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    irow.CreateCell(col_index++).SetCellValue(customer.customer_name);
                    irow.CreateCell(col_index++).SetCellValue(customer.telephone);
                    irow.CreateCell(col_index++).SetCellValue(customer.second_tele);
                    irow.CreateCell(col_index++).SetCellValue(customer.third_tele);
                    break;
                case 1:
                    irow.CreateCell(col_index++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    irow.CreateCell(col_index++).SetCellValue(customer.customer_name);
                    irow.CreateCell(col_index++).SetCellValue(customer.telephone);
                    irow.CreateCell(col_index++).SetCellValue(customer.second_tele);
                    irow.CreateCell(col_index++).SetCellValue(customer.third_tele);
                    irow.CreateCell(col_index++).SetCellValue(customer.addr);
                    irow.CreateCell(col_index++).SetCellValue(customer.email);
                    irow.CreateCell(col_index++).SetCellValue(customer.qq);
                    irow.CreateCell(col_index++).SetCellValue(customer.weixin);
                    break;
                case 2:
                    irow.CreateCell(col_index++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    irow.CreateCell(col_index++).SetCellValue(customer.customer_name);
                    irow.CreateCell(col_index++).SetCellValue(customer.telephone);
                    irow.CreateCell(col_index++).SetCellValue(customer.second_tele);
                    irow.CreateCell(col_index++).SetCellValue(customer.third_tele);
                    irow.CreateCell(col_index++).SetCellValue(customer.addr);
                    irow.CreateCell(col_index++).SetCellValue(customer.email);
                    irow.CreateCell(col_index++).SetCellValue(customer.qq);
                    irow.CreateCell(col_index++).SetCellValue(customer.weixin);

                    // Id fields are turned into display text through cache lookups, so the sheet
                    // holds names rather than ids.
                    irow.CreateCell(col_index++).SetCellValue(cache.getCustomerProperty(customer.property_id));
                    irow.CreateCell(col_index++).SetCellValue(cache.getCustomerStatusDefine(customer.status));
                    irow.CreateCell(col_index++).SetCellValue(cache.getPlatFormName(customer.platform_id));
                    irow.CreateCell(col_index++).SetCellValue(customer.reg_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.alloc_date);
                    irow.CreateCell(col_index++).SetCellValue(cache.getUserRealName(customer.current_user_id));
                    irow.CreateCell(col_index++).SetCellValue(cache.getGroupName(customer.group_id));
                    irow.CreateCell(col_index++).SetCellValue(customer.first_contact_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.last_contact_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.contact_count);
                    irow.CreateCell(col_index++).SetCellValue(customer.first_deal_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.last_deal_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.deal_times);
                    irow.CreateCell(col_index++).SetCellValue(customer.total_deal_money);
                    irow.CreateCell(col_index++).SetCellValue(cache.getCustomerSource(customer.source_id));
                    irow.CreateCell(col_index++).SetCellValue(cache.getChildSourceName(customer.child_source_id));
                    irow.CreateCell(col_index++).SetCellValue(cache.getChildPropertyName(customer.ad_tel_id));
                    irow.CreateCell(col_index++).SetCellValue(customer.real_account);
                    irow.CreateCell(col_index++).SetCellValue(customer.bank_name);
                    irow.CreateCell(col_index++).SetCellValue(customer.bank_account);
                    irow.CreateCell(col_index++).SetCellValue(customer.id_card);

                    irow.CreateCell(col_index++).SetCellValue(customer.content);

                    break;
                case 3: // 二合一
                    // Unlike cases 0 to 2, this layout starts at the name, so column 0 is the
                    // customer name.
                    irow.CreateCell(col_index++).SetCellValue(customer.customer_name);
                    irow.CreateCell(col_index++).SetCellValue(customer.telephone);
                    irow.CreateCell(col_index++).SetCellValue(customer.second_tele);
                    irow.CreateCell(col_index++).SetCellValue(customer.third_tele);
                    irow.CreateCell(col_index++).SetCellValue(cache.getJoinVersionName(customer.join_version_id));
                    irow.CreateCell(col_index++).SetCellValue(customer.vip_start_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.vip_over_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.vip_exten_date);
                    irow.CreateCell(col_index++).SetCellValue(customer.vip_money);
                    // Both the first user and the current user are written as real names, in
                    // neighbouring columns.
                    irow.CreateCell(col_index++).SetCellValue(cache.getUserRealName(customer.first_user_id));
                    irow.CreateCell(col_index++).SetCellValue(cache.getUserRealName(customer.current_user_id));
                    irow.CreateCell(col_index++).SetCellValue(cache.getGroupName(customer.group_id));
                    break;
            }
        }

        /// <summary>
        /// range picks the customers to export: 0 for the selected grid rows, 1 for the current
        /// page's list, 2 for every page of the current search filters, and 3 for every customer.
        /// field is passed unchanged to the header and row writers. The whole workbook is built in
        /// memory and written to disk once, after all rows exist. A return inside a range case,
        /// whether for empty data or a caught error, skips both the file write and the log entry.
        /// </summary>
        private void export_excel(int range, int field)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
            saveFileDialog.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = false;
            // Cancelling the file dialog returns before any workbook or log record is created.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // create excel file
                NPOI.HSSF.UserModel.HSSFWorkbook hssfworkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();

                #region HSSFWorkbook
                //create a entry of DocumentSummaryInformation
                NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                // These two property sets are stored in the file's document summary and summary
                // information, not on the sheet.
                dsi.Company = "客户资料导出";
                hssfworkbook.DocumentSummaryInformation = dsi;

                //create a entry of SummaryInformation
                NPOI.HPSF.SummaryInformation si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                si.Subject = "客户资料";
                hssfworkbook.SummaryInformation = si;
                #endregion

                //create a sheet
                NPOI.SS.UserModel.ISheet sheet = hssfworkbook.CreateSheet("客户资料");
                ((NPOI.HSSF.UserModel.HSSFSheet)(hssfworkbook.GetSheetAt(0))).AlternativeFormula = false;
                ((NPOI.HSSF.UserModel.HSSFSheet)(hssfworkbook.GetSheetAt(0))).AlternativeExpression = false;

                // The log record is built now, and each range case appends its customer count to
                // describe. It is stored at the end of the method.
                UserLogDB userLogDB = new UserLogDB();
                UserLogInfo logInfo = new UserLogInfo();
                logInfo.describe = "导出客户资料";
                logInfo.operators = "导出";
                logInfo.username = RunContext.getInstance().user.real_name;

                // Row 0 holds the header, so the first customer lands in row 1.
                int row_index = 0;
                // header
                NPOI.SS.UserModel.IRow irow = sheet.CreateRow(row_index++);
                write_excel_title(irow, field);

                // write data
                try
                {
                    switch (range)
                    {
                        case 0://选中的
                            DataGridViewSelectedRowCollection selected_row = dataGridView_Customer.SelectedRows;
                            if (selected_row == null || selected_row.Count == 0)
                            {
                                break;
                            }
                            try
                            {
                                for (int i = 0; i < selected_row.Count; i++)
                                {
                                    DataGridViewRow dgv_row = selected_row[i];
                                    if (dgv_row == null)
                                    {
                                        // A null row returns from the whole method, so nothing is
                                        // saved or logged, even for rows already written.
                                        return;
                                    }
                                    int sel_index = dgv_row.Index; //当前页面的index
                                    // The grid row index is used as an index into list, which
                                    // holds only the current page.
                                    CustomerInfo c1 = list[sel_index];
                                    // A customer id of 0 marks a row with no stored customer. Such
                                    // a row gets no sheet row.
                                    if (c1.customer_id == 0)
                                    {
                                        continue;
                                    }
                                    CustomerInfo customer = new CustomerInfo();
                                    // The full record is read again from db by id instead of using
                                    // the list entry, so the sheet shows the stored values.
                                    db.get(c1.customer_id, customer);
                                    irow = sheet.CreateRow(row_index++); //从第二行开始
                                    write_excel_row(irow, field, customer);
                                }
                                // The logged count is the number of selected rows, whether or not
                                // each one produced a sheet row.
                                logInfo.describe += selected_row.Count + "个客户";
                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                                return;
                            }
                            break;
                        case 1://当前搜索页
                            // An empty page shows a notice and returns, so no file is written.
                            if (list.Count == 0)
                            {
                                CrmMessageBox.Show("当前搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                                return;
                            }
                            try
                            {
                                foreach (CustomerInfo c in list)
                                {
                                    if (c.customer_id == 0) continue; //合计行
                                    CustomerInfo customer = new CustomerInfo();
                                    // As in case 0, each customer is read again from db by id.
                                    db.get(c.customer_id, customer);
                                    irow = sheet.CreateRow(row_index++); //从第二行开始
                                    write_excel_row(irow, field, customer);
                                }
                                // list.Count includes any id-0 rows skipped above.
                                logInfo.describe += list.Count + "个客户";
                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                                return;
                            }
                            break;
                        case 2: //当前搜索的全部记录
                            try
                            {
                                // The filters are read again from the form's controls, so the
                                // export follows what the controls show now. A blank search box
                                // becomes null.
                                string contact_number = searchBox.Text;
                                if (contact_number == null || contact_number.Trim().Equals(""))
                                {
                                    contact_number = null;
                                }
                                string tele_number = textBoxTelephone.Text;
                                int p_id = 0;
                                try 
                                {
                                    // A failed conversion leaves the default in place: 0 for p_id
                                    // and vmoney, and -1 for user_id and status_id. The empty
                                    // catch blocks below work the same way.
                                    p_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
                                }
                                catch(Exception exp)
                                {
                                }
                                int vmoney = 0;
                                try
                                {
                                    vmoney = Convert.ToInt32(textBoxBeginMoney.Text);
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
                                int status_id = -1;
                                try
                                {
                                    status_id = Convert.ToInt32(comboBoxStatus.SelectedValue);
                                }
                                catch
                                {
                                }
                                string date1 = null;
                                try
                                {
                                    // Both dates go to the queries as yyyy-MM-dd text. If
                                    // formatting fails, the value stays null.
                                    date1 = dateTimeBegin.Value.ToString("yyyy-MM-dd");
                                }
                                catch (Exception exp)
                                {
                                }
                                string date2 = null;
                                try
                                {
                                    date2 = dateTimeEnd.Value.ToString("yyyy-MM-dd");
                                }
                                catch (Exception exp)
                                {
                                }

                                // searchCount takes the same filters as search below, so the page
                                // count matches the rows returned.
                                int count = db.searchCount(contact_number, tele_number, p_id, vmoney, user_id, date1, date2, status_id);
                                if (count == 0)
                                {
                                    CrmMessageBox.Show("全部搜索页没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                                    return;
                                }
                                // Ceiling division. With count 45 and ps 20: 45/20 = 2, and the
                                // remainder 5 adds one page, so 3 pages. This also overwrites the
                                // form's total_page field. If ps is 0, this throws and the catch
                                // below shows the error, so no file is saved.
                                total_page = count / ps;
                                if ((count % ps) > 0)
                                {
                                    total_page++;
                                }
                                // Pages are fetched by index from 0 up to total_page - 1, each
                                // with ps rows. These rows are written directly, with no re-read
                                // and no id-0 check.
                                for (int i = 0; i < total_page; i++)
                                {
                                    List<CustomerInfo> the_list = new List<CustomerInfo>();
                                    db.search(contact_number, tele_number, p_id, vmoney, user_id, date1, date2, status_id, the_list, ps, i);
                                    foreach (CustomerInfo c in the_list)
                                    {
                                        irow = sheet.CreateRow(row_index++); //从第二行开始
                                        write_excel_row(irow, field, c);
                                    }
                                }
                                logInfo.describe += count + "个客户";
                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                                return;
                            }
                            break;
                        case 3: // 全部客户记录
                            // getCount sits outside this case's own try. An exception from it
                            // reaches the catch after the save, which shows the message, and the
                            // log entry is still added with no file written.
                            int total_count = db.getCount();
                            if (total_count == 0)
                            {
                                CrmMessageBox.Show("系统没有一个客户", "提醒窗口", MessageBoxButtons.OK);
                                return;
                            }
                            try
                            {
                                // The same ceiling division as case 2, but into a local variable,
                                // so the form's total_page is left alone. For example, 100
                                // customers with ps 20 give 5 pages and no extra page.
                                int the_total_page = total_count / ps;
                                if ((total_count % ps) > 0)
                                {
                                    the_total_page++;
                                }
                                for (int i = 0; i < the_total_page; i++)
                                {
                                    List<CustomerInfo> the_list = new List<CustomerInfo>();
                                    // getListAll takes the same page size and index arguments as
                                    // search, with no filters.
                                    db.getListAll(the_list, ps, i);
                                    foreach (CustomerInfo c in the_list)
                                    {
                                        irow = sheet.CreateRow(row_index++); //从第二行开始
                                        write_excel_row(irow, field, c);

                                    }
                                }
                                logInfo.describe += total_count + "个客户";
                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                                return;
                            }
                            break;
                    }

                    // save
                    FileStream file = new FileStream(saveFileDialog.FileName, FileMode.Create);
                    // FileMode.Create replaces an existing file of that name, and the workbook is
                    // written to it in one call.
                    hssfworkbook.Write(file);
                    file.Close();

                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }

                // This runs after a successful save and also after a save error caught just above.
                userLogDB.add(logInfo);

            }
            catch (Exception anyE)
            {
                // This catch covers failures in building the workbook or in storing the log entry.
                MessageBox.Show(anyE.Message);
            }

        }

        /// <summary>
        /// Refuses to start while any open form has the Tag "import". Otherwise it waits on a named
        /// pipe on the local machine and sends one length-prefixed message. The message carries
        /// only the current local time as text. The import itself runs in whichever process serves
        /// the pipe.
        /// </summary>
        private void toolImport_Click(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Tag != null && form.Tag.Equals("import"))
                {
                    CrmMessageBox.Show("已经有一个导入窗口在运行了，请稍后再执行导入", "提醒窗口");
                    return;
                }
            }

            string pipe_file = "\\\\.\\pipe\\import_pipe";
            // -1 is passed as the wait timeout. If the wait returns false, nothing is sent.
            bool rst = NamePipe.WaitNamedPipe(pipe_file, -1);
            if(!rst) 
            {
                return;
            }

            // The pipe is opened write-only with no sharing, and only for an existing pipe.
            IntPtr file = NamePipe.CreateFile(pipe_file, NamePipe.GENERIC_WRITE, 0, null,
                                    NamePipe.OPEN_EXISTING, NamePipe.FILE_ATTRIBUTE_NORMAL, System.IntPtr.Zero);
            if (file.ToInt32() == NamePipe.INVALID_HANDLE_VALUE)
            {
                return;
            }
            String login = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); 
            // The timestamp format yields 19 ASCII characters, which are 19 UTF-8 bytes, so
            // blk_size is 4 + 19 = 23.
            int blk_size = 4 + System.Text.Encoding.UTF8.GetBytes(login).Length;

            // The size goes out first as a raw 4-byte int in the machine's byte order, and the
            // block follows in a second write.
            byte[] blk_size_array = BitConverter.GetBytes(blk_size);
            int rets;
            NamePipe.WriteFile(file, blk_size_array, 4, out rets, null);

            MessageBlock blk = new MessageBlock(blk_size);
            blk.addUtf8(login);
            byte[] data = blk.toBytes();
            NamePipe.WriteFile(file, data, data.Length, out rets, null);

            return;
        }


        /// <summary>
        /// Imports a .cus file. The file must begin with the header string checked below. Records
        /// are read up to the count stored after it. A record is added only when none of its three phone
        /// numbers already exist. If alloc_user matches a known user, the record is assigned to
        /// that user; otherwise current_user_id stays as read from the file.
        /// </summary>
        private void toolEncImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.InitialDirectory = Environment.CurrentDirectory;
            openfile.Filter = "客户资料导出文件(*.cus)|*.cus|所有文件(*.*)|*.*";
            openfile.FilterIndex = 1;
            openfile.RestoreDirectory = false;
            openfile.DefaultExt = ".cus";

            DialogResult dr = openfile.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // FileShare.ReadWrite lets the file be opened even while another process has it
                // open for writing.
                FileStream fs = new FileStream(openfile.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                if (!fs.CanRead)
                {
                    CrmMessageBox.Show("文件不能读", "提醒窗口", MessageBoxButtons.OK);
                    return;
                }
                // The whole file is read into one array, and its length is cast to int before the
                // read.
                int fs_length = (int)fs.Length;
                byte[] block = new byte[fs_length];
                fs.Read(block, 0, fs_length);
                fs.Close();
                // MessageBlock reads this array in order. Each get call and fromMessageBlock moves
                // the read position forward.
                MessageBlock blk = new MessageBlock(block, fs_length);

                // The header and the record count are the ones toolEncExport writes; the
                // follow-up block after the customers is not read.
                string header = blk.getCSharpUtf8String();
                if (!header.Equals("SOLVETEC EXPORT VERSION 2.0"))
                {
                    CrmMessageBox.Show("文件格式不正确", "提醒窗口", MessageBoxButtons.OK);
                    return;
                }
                int total = blk.getInt();

                int count = 0;
                int import_count = 0;
                // The loop stops when the block is used up or when total records are read,
                // whichever comes first. It can read fewer than total if the file is short.
                while (blk.canRead() && count < total)
                {
                    CustomerInfo c = new CustomerInfo();
                    c.fromMessageBlock(blk);
                    // existAllTelephone is called with 0 for each of the three numbers. A match on
                    // any one of them skips the record, but the record is still counted in count.
                    if (!db.existAllTelephone(0, c.telephone) && !db.existAllTelephone(0, c.second_tele) && !db.existAllTelephone(0, c.third_tele))
                    {
                        int user_id = cache.getIdByUserName(c.alloc_user);

                        if (user_id > 0)
                        {
                            c.current_user_id = user_id;
                        }
                        db.add(c);
                        import_count++;
                    }
                    count++;
                }
                // count is the number of records read, and import_count is the number of records
                // added.
                CrmMessageBox.Show("选择的文件共有" + count + "条记录, 成功导入" + import_count + "条记录", "提醒窗口", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Writes the selected customers to a .cus file as two blocks placed back to back. The
        /// first block holds the header text, the selected-row count and each customer's serialized
        /// fields taken from list as shown, without re-reading db. The second block holds a
        /// talkback header and every talkback record of those customers. toolEncImport reads only
        /// the first block. Any exception here ends the export with no message.
        /// </summary>
        private void toolEncExport_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selected_row = dataGridView_Customer.SelectedRows;
            if (selected_row == null || selected_row.Count == 0)
            {
                return;
            }

            try
            {
                CustomerDB customerDB = new CustomerDB();
                CustomerTalkbackDB _talkDB = new CustomerTalkbackDB();
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
                saveFileDialog.Filter = "客户资料导出文件(*.cus)|*.cus|所有文件(*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = false;
                saveFileDialog.DefaultExt = ".cus";

                DialogResult dr = saveFileDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    FileStream fs = File.Open(saveFileDialog.FileName, FileMode.Create, FileAccess.Write);
                    List<int> have_exported = new List<int>();
                    MessageBlock blk = new MessageBlock();
                    blk.addUtf8("SOLVETEC EXPORT VERSION 2.0");
                    // The count written is selected_row.Count, even if null rows are skipped
                    // below.
                    blk.add(selected_row.Count);
                    for (int i = 0; i < selected_row.Count; i++)
                    {
                        DataGridViewRow dgv_row = selected_row[i];
                        if (dgv_row == null)
                        {
                            continue;
                        }
                        int sel_index = dgv_row.Index; //当前页面的index
                        CustomerInfo c = list[sel_index];
                        c.toMessageBlock(blk);
                        have_exported.Add(c.customer_id);
                    }
                    // Only the first getOffset() bytes of the block's array are written to the
                    // file.
                    fs.Write(blk.toBytes(), 0, blk.getOffset());

                    // talkback
                    MessageBlock blk_talkback = new MessageBlock();
                    blk_talkback.addUtf8("SOLVETEC TALKBACK EXPORT");
                    for (int i = 0; i < selected_row.Count; i++)
                    {
                        DataGridViewRow dgv_row = selected_row[i];
                        if (dgv_row == null)
                        {
                            continue;
                        }
                        int sel_index = dgv_row.Index; //当前页面的index
                        CustomerInfo c = list[sel_index];
                        List<CustomerTalkbackInfo> one_customer_talk = new List<CustomerTalkbackInfo>();
                        // getAllRecord fills one_customer_talk with all talkback records for this
                        // customer id.
                        _talkDB.getAllRecord(c.customer_id, one_customer_talk);
                        foreach (CustomerTalkbackInfo talk in one_customer_talk)
                        {
                            // Each talkback record is tagged with the customer's main phone number
                            // and the user's real name before it is serialized.
                            talk.contact_number = c.telephone;
                            talk.user_name = cache.getUserRealName(talk.user_id);
                            talk.toMessageBlock(blk_talkback);
                        }
                    }
                    fs.Write(blk_talkback.toBytes(), 0, blk_talkback.getOffset());
                    
                    fs.Close();

                }

            }
            catch (Exception anyE)
            { 
            }
        }

        private void toolStripLabel_go_Click(object sender, EventArgs e)
        {
            try
            {
                // The page box is 1-based and p is 0-based, so entering 3 sets p to 2. Text that
                // is not a number returns without searching.
                p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
            }
            catch (Exception any_e)
            {
                return;
            }
            this.search();
        }

        /// <summary>
        /// Collects the ids of the selected customers that have a non-zero id and opens
        /// CustomerPropertyChangeForm for them. It then refreshes the grid.
        /// </summary>
        private void ToolStripMenuItemPrpoertyChange_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selected_row = dataGridView_Customer.SelectedRows;
            if (selected_row == null || selected_row.Count == 0)
            {
                return;
            }

            List<int> ids = new List<int>();
            for (int i = 0; i < selected_row.Count; i++)
            {
                DataGridViewRow dgv_row = selected_row[i];
                if (dgv_row == null)
                {
                    return;
                }

                int sel_index = dgv_row.Index; //当前页面的index
                CustomerInfo customer = list[sel_index];
                if (customer.customer_id > 0)
                {
                    if (customer.property_id > 0)
                    {
                        CustomerPropertyInfo customer_property = new CustomerPropertyInfo();
                        cache.getCustomerProperty(customer.property_id, customer_property);
                        // When any selected customer's property has need_can_modify_customer set
                        // to 1 and privilege 2385 is missing, the whole change stops with a
                        // message naming that customer. No form opens.
                        if (customer_property.need_can_modify_customer == 1 && cache.hasPrivi(2385) == false)
                        {
                            CrmMessageBox.Show("客户" + customer.customer_name + "的分类不允许再修改 ,请联系管理员", "提醒窗口");
                            return;
                        }
                    }
                    ids.Add(customer.customer_id);
                }
            }


            if (ids.Count == 0)
            {
                return;
            }

            CustomerPropertyChangeForm form = new CustomerPropertyChangeForm(ids, 0);
            form.ShowDialog();

            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Collects the id of every selected row and opens AlertModifyForm for them as a modal
        /// dialog. It does not refresh afterwards.
        /// </summary>
        private void toolAlert_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selected_row = dataGridView_Customer.SelectedRows;
            if (selected_row == null)
            {
                return;
            }

            List<int> ids = new List<int>();
            for (int i = 0; i < selected_row.Count; i++)
            {
                DataGridViewRow dgv_row = selected_row[i];
                if (dgv_row == null)
                {
                    return;
                }

                int sel_index = dgv_row.Index; //当前页面的index
                CustomerInfo customer = list[sel_index];
                ids.Add(customer.customer_id);
            }
            if (ids.Count == 0)
            {
                return;
            }
            AlertModifyForm form = new AlertModifyForm(ids, 0, "");
            form.Text = "设置客户的提醒";
            form.ShowDialog();
        }

        /// <summary>
        /// After each bind, this colours the property and status cells from cache and alternates
        /// row backgrounds by index: even rows get grey (221, 221, 221) and odd rows AliceBlue. It
        /// walks list.Count rows, so the grid must have at least that many rows.
        /// </summary>
        private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                dataGridView_Customer.Rows[i].Cells["customer_property"].Style.ForeColor = cache.getCustomerPropertysColor(list[i].property_id);
                dataGridView_Customer.Rows[i].Cells["status_name"].Style.ForeColor = cache.getCustomerStatusColor(list[i].status);

                if (i%2 == 0)
                {
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// ps changes only when Tools.IsNumber accepts the text. If the conversion still fails, ps
        /// falls back to Config.CUSTOMER_NUMBER_PER_PAGE. No search runs, so the new size takes
        /// effect on the next search or export.
        /// </summary>
        private void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs e)
        {
            if (!Tools.IsNumber(toolStripTextBoxNumberPerPage.Text))
            {
                return;
            }
            try
            {
                ps = Convert.ToInt32(toolStripTextBoxNumberPerPage.Text);
            }
            catch (Exception exp)
            {
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }

        }

        /// <summary>
        /// Pressing Enter in the page box does the same as the go button.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
                }
                catch (Exception any_e)
                {
                    return;
                }
                this.search();
            }
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned and vertically centred in each row header.
        /// The box is 4 pixels narrower than the header, which keeps the number off its right edge.
        /// </summary>
        private void dataGridView_Customer_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView_Customer.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_Customer.RowHeadersDefaultCellStyle.Font, headerBounds, dataGridView_Customer.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);

        }

        private void toolDeleteCustomerTalk_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selected_row = dataGridView_Customer.SelectedRows;
            if (selected_row == null)
            {
                return;
            }

            // The confirmation shows the number of selected rows, which can be higher than the
            // number of ids actually used below.
            if (
                CrmMessageBox.Show("你确认要删除所选择的" + selected_row.Count + "个客户的回访记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            CustomerTalkbackDB talkDB = new CustomerTalkbackDB();

            List<int> ids = new List<int>();
            for (int i = 0; i < selected_row.Count; i++)
            {
                DataGridViewRow dgv_row = selected_row[i];
                if (dgv_row == null)
                {
                    return;
                }
                int sel_index = dgv_row.Index; //当前页面的index
                CustomerInfo customer = list[sel_index];
                if (customer.customer_id != 0)
                {
                    ids.Add(customer.customer_id);
                }
            }
            if (ids.Count == 0)
            {
                return;
            }

            // The talkback rows are deleted first, then db.clearCustomerTalkback runs for the same
            // ids. The number of deleted rows is passed to the log.
            int rst = talkDB.deleteByCustomer(ids);
            db.clearCustomerTalkback(ids);
            LogUtils.deleteLog(rst, "删除" + ids.Count + "个客户的回访记录", 0);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Same flow as deleting talkback records, but for call recordings through CallTelphoneDB.
        /// The grid is not refreshed afterwards.
        /// </summary>
        private void toolStripDeleteCallTelphone_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selected_row = dataGridView_Customer.SelectedRows;
            if (selected_row == null)
            {
                return;
            }

            if (
                CrmMessageBox.Show("你确认要删除所选择的" + selected_row.Count + "个客户的录音记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            CallTelphoneDB dialDB = new CallTelphoneDB();

            List<int> ids = new List<int>();
            for (int i = 0; i < selected_row.Count; i++)
            {
                DataGridViewRow dgv_row = selected_row[i];
                if (dgv_row == null)
                {
                    return;
                }
                int sel_index = dgv_row.Index; //当前页面的index
                CustomerInfo customer = list[sel_index];
                if (customer.customer_id != 0)
                {
                    ids.Add(customer.customer_id);
                }
            }
            if (ids.Count == 0)
            {
                return;
            }
            int rst = dialDB.deleteByCustomer(ids);
            LogUtils.deleteLog(rst, "删除录音记录:" + ids.Count + "条", 0);
        }

        /// <summary>
        /// Acts on the grid's current row, one customer only, which is read again from db. It
        /// checks that the status may change to the apply-simulation status and that
        /// customer_is_noraml accepts the record, then opens the application form and refreshes.
        /// </summary>
        private void ToolStripMenuItemApplySimAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgv_row = dataGridView_Customer.CurrentRow;
            if (dgv_row == null)
            {
                return;
            }
            int index = dgv_row.Index;
            int customer_id = list[index].customer_id;

            CustomerInfo customer = new CustomerInfo();
            db.get(customer_id, customer);
            // check status
            CustomerStatusDefineDB csddb = new CustomerStatusDefineDB();
            if (!csddb.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_APPLY_SIMULATION))
            {
                CrmMessageBox.Show("当前状态不能申请模拟开户", "提醒窗口");
                return;
            }

            if (!db.customer_is_noraml(customer))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)才能开模拟户", "提醒窗口");
                return;
            }

            CompanyStatusApplySimAccountForm form = new CompanyStatusApplySimAccountForm(customer.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Same checks as the simulation application, but against the simulation status, before it
        /// opens CompanyStatusSimAccountForm.
        /// </summary>
        private void ToolStripMenuItemSimAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgv_row = dataGridView_Customer.CurrentRow;
            if (dgv_row == null)
            {
                return;
            }
            int index = dgv_row.Index;
            int customer_id = list[index].customer_id;

            CustomerInfo customer = new CustomerInfo();
            db.get(customer_id, customer);
            // check status
            CustomerStatusDefineDB csddb = new CustomerStatusDefineDB();
            if (!csddb.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_SIMULATION))
            {
                CrmMessageBox.Show("当前状态不能开模拟户", "提醒窗口");
                return;
            }
            if (!db.customer_is_noraml(customer))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)才能开模拟户", "提醒窗口");
                return;
            }

            CompanyStatusSimAccountForm form = new CompanyStatusSimAccountForm(customer.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Checks the change to the apply-real status, then the stricter customer_is_adv_noraml.
        /// That check's message also asks for the bank name and account, before
        /// CompanyStatusApplyRealAccountForm opens.
        /// </summary>
        private void ToolStripMenuItemApplyRealAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgv_row = dataGridView_Customer.CurrentRow;
            if (dgv_row == null)
            {
                return;
            }
            int index = dgv_row.Index;
            int customer_id = list[index].customer_id;

            CustomerInfo customer = new CustomerInfo();
            db.get(customer_id, customer);

            // check status
            CustomerStatusDefineDB csddb = new CustomerStatusDefineDB();
            if (!csddb.canChangeStatus(customer.status, Config.CUSTOMER_STATUS_BY_APPLY_REAL))
            {
                CrmMessageBox.Show("当前状态不能申请开实户/预约开户", "提醒窗口");
                return;
            }

            if (!db.customer_is_adv_noraml(customer))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号、开户行、开户帐号才能开实户", "提醒窗口");
                return;
            }

            CompanyStatusApplyRealAccountForm form = new CompanyStatusApplyRealAccountForm(customer.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);

        }

    }
}
