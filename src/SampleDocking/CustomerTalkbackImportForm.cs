/*
 * A two-step wizard that imports follow-up call records from a spreadsheet, which NPOI reads. On
 * step 0 the user picks a file, and buttonSelectExcel_Click and read_excel_sheet list its sheets
 * in listViewList. When Next is pressed with exactly one sheet checked, read_excel_head takes that
 * sheet's header names, and fill_datagrid builds value_list, guessing a target field for each
 * column through discern. On step 1 the user can adjust the mapping, and import_excel reads the
 * same sheet again, maps each cell by column position through value_list and setValue, and finds
 * the customer by phone number. It then saves each matched record and writes rejected rows to a
 * text file through export_no_success. The index field decides which step is shown, and
 * excel_table_name, set on step 0, is read again on step 1, so the steps must run in that order.
 */
#region	命名空间
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using com.solvetec.crm.cache;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
#endregion

namespace SampleDocking
{
	/// <summary>
	/// 回访/沟通记录导入向导
	/// </summary>
	public class CustomerTalkbackImportForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
        #region	变量声明
        /// <summary>
        /// Wizard step: 0 is file and sheet selection, 1 is field mapping; prev and next keep it
        /// within 0..1.
        /// </summary>
        private int index;                                    // 窗体索引
        /// <summary>
        /// Header names of the chosen sheet, filled on step 0; entry i is the name of spreadsheet
        /// column i.
        /// </summary>
        List<string> title_list = new List<string>();     // 标题
        /// <summary>
        /// One ImportTable per spreadsheet column, bound to the grid; entry i must describe
        /// DataTable column i, because import_excel pairs them by position.
        /// </summary>
        List<ImportTable> value_list = new List<ImportTable>(); // 用户填写的内容
        /// <summary>
        /// Name of the checked sheet, stored on step 0 and reopened by import_excel.
        /// </summary>
        private string excel_table_name = "";
        List<ProductKindInfo> kind_list = new List<ProductKindInfo>();
        /// <summary>
        /// Used by setValue to turn a user name into a user id and group id.
        /// </summary>
        CommonDataCache cache = CommonDataCache.getInstance();
        #endregion

        #region 控件声明
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button UserCannelIpButton_Cancel;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel divFour;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listViewList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel divThree;
        private System.Windows.Forms.TextBox textBoxExcel;
        private System.Windows.Forms.Button buttonSelectExcel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView dataGridViewField;
        private System.Windows.Forms.DataGridViewTextBoxColumn cIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1;
        private System.Windows.Forms.DataGridViewComboBoxColumn c2;
        #endregion

		public CustomerTalkbackImportForm()
		{
			InitializeComponent();
            // resize must run before control_show so both step panels already share one spot when
            // step 0 is first shown.
            resize();
            control_show();
		}

        /// <summary>
        /// 初始化界面显示
        /// </summary>
        private void resize()
        {
            // Puts both panels at the same location and size, so switching steps only toggles
            // visibility; the designer places them side by side on a wider form.
            this.Size = new Size(395, 370);
            divThree.Location = new Point(14, 47);
            divFour.Location = new Point(14, 47);
            divThree.Size = new Size(359, 240);
            divFour.Size = new Size(359, 240);
        }

        /// <summary>
        /// 根据窗体索引显示不同的控件
        /// </summary>
        private void control_show()
        {
            // Indexes other than 0 and 1 leave the controls unchanged.
            switch (index)
            {
                case 0:
                    this.divThree.Visible = true;
                    this.labelTitle.Text = "请选择要导入的源文件(必须含有电话号码或公司名称，且不重复)";
                    this.divFour.Visible = false;
                    this.btnPrev.Enabled = false;
                    this.btnNext.Enabled = true;
                    this.btnNext.Text = "下一步";
                    break;
                case 1:
                    this.divThree.Visible = false;
                    this.divFour.Visible = true;
                    this.btnPrev.Enabled = true;
                    this.btnNext.Enabled = true;
                    this.btnNext.Text = "完成";
                    this.labelTitle.Text = "请选择栏位与回访/沟通信息的对照关系";
                    break;
            }
        }

        /// <summary>
        /// 点击上一步
        /// </summary>
        private void prev()
        {
            // Stops at step 0 so the index never goes negative.
            if (index > 0)
            {
                index--;
                control_show();
            }
        }

        /// <summary>
        /// 点击下一步按钮
        /// </summary>
        private void next()
        {
            // Step 1 is the last step; finishing is handled in btnNext_Click, not here.
            if (index < 1)
            {
                index++;

                control_show();
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            prev();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            switch (index)
            {
                case 0: // 选择EXCEL
                    {
                        if (Tools.isNull(textBoxExcel.Text))
                        {
                            CrmMessageBox.Show("请选择要导入的电子表格文件(*.xls)", "提醒窗口", MessageBoxButtons.OK);
                            return;
                        }

                        // Counts the checked sheets; excel_table_name ends up holding the last
                        // checked one, but it is only used when exactly one is checked.
                        int select_num = 0;
                        for (int i = 0; i < listViewList.Items.Count; i++)
                        {
                            ListViewItem item = listViewList.Items[i];
                            if (item.Checked)
                            {
                                excel_table_name = item.Text;
                                select_num++;
                            }
                        }
                        if (select_num == 0)
                        {
                            CrmMessageBox.Show("请选择一个要导入的工作薄", "提醒窗口", MessageBoxButtons.OK);
                            return;
                        }
                        if (select_num > 1)
                        {
                            CrmMessageBox.Show("每次导入只能选择一个工作薄", "提醒窗口", MessageBoxButtons.OK);
                            return;
                        }

                        // Cleared first so that going back and pressing Next again does not append
                        // a second copy of the headers.
                        title_list.Clear();
                        read_excel_head(textBoxExcel.Text, excel_table_name, title_list);
                        fill_datagrid(title_list);

                        next();
                    }
                    break;
                // Step 1 does not advance; import_excel shows the result and closes the form,
                // except when the file is missing or the mapping is incomplete.
                case 1: // 字段匹配
                    // 确认左右匹配
                    import_excel(textBoxExcel.Text);
                    break;
            }
        }

        /// <summary>
        /// 分析一列
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        private string discern(List<SiteAnalyseTypeFieldInfo> field_list, string title)
        {
            // Three passes, first hit wins: exact name, then field name containing the title, then
            // title containing the field name. For example, "电话" matches "电话号码" in pass two and
            // "客户电话号码" matches it in pass three, giving contact_number; a placeholder title like
            // "F3" matches nothing.
            foreach (SiteAnalyseTypeFieldInfo info in field_list)
            {
                if (info.field_name.Equals(title))
                {
                    return info.field_ename;
                }
            }
            foreach (SiteAnalyseTypeFieldInfo info in field_list) // 模糊匹配
            {
                if (info.field_name.IndexOf(title) != -1)
                {
                    return info.field_ename;
                }
            }
            foreach (SiteAnalyseTypeFieldInfo info in field_list) // 模糊匹配
            {
                if (title.IndexOf(info.field_name) != -1)
                {
                    return info.field_ename;
                }
            }
            // The fallback gives every column a non-empty mapping, so datagrid_is_valid only
            // rejects columns the user manually set to the placeholder.
            return "no_import";
        }

        /// <summary>
        /// 填充表格
        /// </summary>
        private void fill_datagrid(List<string> title_list)
        {
            // Unbinds the grid before value_list is cleared and refilled; a List<T> raises no
            // change events, so the DataSource is set again below to show the new rows.
            dataGridViewField.DataSource = null;
            value_list.Clear();

            List<SiteAnalyseTypeFieldInfo> list = new List<SiteAnalyseTypeFieldInfo>();
            // Placeholder entry with an empty value; choosing it leaves customer_field empty,
            // which datagrid_is_valid reports.
            SiteAnalyseTypeFieldInfo info0 = new SiteAnalyseTypeFieldInfo();
            info0.field_ename = "";
            info0.field_name = "-对应字段-";
            list.Add(info0);

            SiteAnalyseTypeFieldInfo info1 = new SiteAnalyseTypeFieldInfo();
            info1.field_name = "电话号码";
            info1.field_ename = "contact_number";
            list.Add(info1);

            SiteAnalyseTypeFieldInfo info2 = new SiteAnalyseTypeFieldInfo();
            info2.field_name = "通话时间";
            info2.field_ename = "talkback_date";
            list.Add(info2);

            SiteAnalyseTypeFieldInfo info5 = new SiteAnalyseTypeFieldInfo();
            info5.field_name = "工号";
            info5.field_ename = "user_id";
            list.Add(info5);

            SiteAnalyseTypeFieldInfo info6 = new SiteAnalyseTypeFieldInfo();
            info6.field_name = "通话内容";
            info6.field_ename = "talk_content";
            list.Add(info6);

            SiteAnalyseTypeFieldInfo info10 = new SiteAnalyseTypeFieldInfo();
            info10.field_name = "不导入";
            info10.field_ename = "no_import";
            list.Add(info10);

            // The combo column displays the Chinese field_name and stores field_ename into
            // ImportTable.customer_field through c2's DataPropertyName.
            c2.DataSource = list;
            c2.DisplayMember = "field_name";
            c2.ValueMember = "field_ename";

            // Keeps only the designer columns, which bind by DataPropertyName to index,
            // import_field and customer_field.
            dataGridViewField.AutoGenerateColumns = false;
            int i = 0;
            foreach (string title in title_list)
            {
                ImportTable info = new ImportTable();
                info.import_field = title;
                // Zero-based position, so row i of the grid corresponds to DataTable column i
                // during import.
                info.index = i++;
                info.customer_field = discern(list, title);
                value_list.Add(info);
            }
            dataGridViewField.DataSource = value_list;

            dataGridViewField.Refresh();
        }

        private void UserCannelIpButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 读取EXCEL 表文件中的所有工作表
        /// </summary>
        /// <param name="file_name">EXCEL 文件名</param>
        /// <param name="title_list">返回的工作表列表</param>
        /// <returns></returns>
        private int read_excel_sheet(string file_name, List<string> title_list)
        {
            // Returns -1 with a message when the file is missing, otherwise 0, even when reading
            // threw and the list stayed empty or partly filled.
            if (!File.Exists(file_name))
            {
                CrmMessageBox.Show("选择的Excel文件不存在", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }

            try
            {
                // With a null sheet name, read_sheet returns one TABLE_NAME row per sheet in
                // workbook order.
                DataTable dtSheetName = read_sheet(file_name, null);
                // Cleared so choosing another file replaces the previous file's sheets instead of
                // adding to them.
                listViewList.Items.Clear();
                for (int i = 0; i < dtSheetName.Rows.Count; i++)
                {
                    // Sheet names are used as-is when the sheet is read.
                    String sheet_name = dtSheetName.Rows[i]["TABLE_NAME"].ToString();
                    title_list.Add(sheet_name);
                    ListViewItem item = new ListViewItem();
                    item.Text = sheet_name;
                    // btnNext_Click reads the sheet name from item.Text; Tag holds the same
                    // string.
                    item.Tag = sheet_name;
                    listViewList.Items.Add(item);
                }

            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 用NPOI读取电子表格（Mono没有Jet OLEDB）：sheet_name为null时返回工作薄列表(TABLE_NAME列)，
        /// 否则返回该工作薄，第一行为列名，单元格都取文本
        /// </summary>
        private DataTable read_sheet(string file_name, string sheet_name)
        {
            // Builds an all-text table: the first physical row gives the column names, and each
            // later row becomes one DataRow.
            DataTable dt = new DataTable();
            IWorkbook book;
            // The whole workbook is loaded while the stream is open, so it can still be used after
            // the using block closes the file.
            using (FileStream fs = new FileStream(file_name, FileMode.Open, FileAccess.Read))
            {
                book = WorkbookFactory.Create(fs);
            }
            // Sheet-list mode: only the sheet names are returned.
            if (sheet_name == null)
            {
                dt.Columns.Add("TABLE_NAME");
                for (int i = 0; i < book.NumberOfSheets; i++)
                    dt.Rows.Add(book.GetSheetName(i));
                return dt;
            }
            // sheet_name is expected to be one of the names listed by read_excel_sheet.
            ISheet sheet = book.GetSheet(sheet_name);
            // The header is the first row that exists (FirstRowNum), which need not be the first
            // row of the sheet; with no header row, an empty table is returned.
            IRow head = sheet.GetRow(sheet.FirstRowNum);
            if (head == null)
                return dt;
            // LastCellNum is one past the last cell index, so c covers every header cell.
            for (int c = 0; c < head.LastCellNum; c++)
            {
                string title = head.GetCell(c) == null ? "" : head.GetCell(c).ToString().Trim();
                // Empty or repeated headers become "F" plus the 1-based column number, which keeps
                // the names unique; for example, headers "电话", "", "电话" give "电话", "F2", "F3".
                dt.Columns.Add(Tools.isNull(title) || dt.Columns.Contains(title) ? "F" + (c + 1) : title);
            }
            // Rows that do not exist are skipped, so DataTable row n matches sheet row FirstRowNum
            // + 1 + n only when no row is skipped.
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                DataRow dr = dt.NewRow();
                // Only as many cells as there are header columns are read; cells to the right of
                // the header are dropped.
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    ICell cell = row.GetCell(c);
                    // Missing cells become "", date-formatted numeric cells are written as
                    // year-month-day hour:minute:second, and all other cells use the cell's own
                    // text.
                    if (cell == null)
                        dr[c] = "";
                    else if (cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell))
                        dr[c] = cell.DateCellValue.ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        dr[c] = cell.ToString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 读取EXCEL表中第一行(标题)
        /// </summary>
        private int read_excel_head(string file_name, string table_name, List<string> title_list)
        {
            // Returns -1 with a message when the file is missing, otherwise 0; if reading throws,
            // title_list keeps whatever was added before the error.
            if (!File.Exists(file_name))
            {
                CrmMessageBox.Show("选择的Excel文件不存在", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }
            try
            {
                // Only the column names are needed here: the first sheet row becomes the column names.
                DataTable dt = read_sheet(file_name, table_name);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string title = dt.Columns[i].ColumnName;
                    title_list.Add(title);
                }

            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 判断列表中的内容是否填完
        /// </summary>
        /// <returns></returns>
        private bool datagrid_is_valid()
        {
            // Stops at the first column whose mapping is empty and names it; "no_import" counts as
            // a valid choice.
            foreach (ImportTable info in value_list)
            {
                if (Tools.isNull(info.customer_field))
                {
                    CrmMessageBox.Show("'" + info.import_field + "'没有选择匹配字段，如果该字段不导入，请选择'不导入'", "导入提醒", MessageBoxButtons.OK);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 导入EXCEL文件
        /// </summary>
        /// <param name="file_name"></param>
        /// <returns></returns>
        private int import_excel(string file_name)
        {
            if (!File.Exists(file_name))
            {
                CrmMessageBox.Show("选择的Excel文件不存在", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }

            if (!datagrid_is_valid())
            {
                return -1;
            }

            // Declared outside the try block so the final message reports how many rows were
            // reached even if an exception ends the loop.
            int num = 0;
            int success_num = 0;
            try
            {
                // Reads the sheet again, so its columns must still line up with the value_list
                // built on step 0.
                DataTable dt = read_sheet(file_name, excel_table_name);
                CustomerTalkbackDB ctdb = new CustomerTalkbackDB();
                CustomerDB cdb = new CustomerDB();
                List<CustomerTalkbackInfo> no_success_list = new List<CustomerTalkbackInfo>();
                for (num = 0; num < dt.Rows.Count; num++)
                {
                    CustomerTalkbackInfo ctInfo = new CustomerTalkbackInfo();
                    // Column i goes to value_list[i].customer_field; the loop stops at the shorter
                    // of the two counts.
                    for (int i = 0; i < dt.Columns.Count && i < value_list.Count; i++)
                    {
                        string field_name = value_list[i].customer_field;
                        string field_val = dt.Rows[num][i].ToString();
                        // Empty cells are skipped, so setValue only ever gets non-empty text.
                        if (!Tools.isNull(field_val))
                        {
                            setValue(ctInfo, field_name, field_val);
                        }
                    }

                    // Rows for which no phone number is found are dropped without being counted as
                    // imported or listed as failed.
                    List<string> telephone_list = Tools.foundNumber(ctInfo.contact_number);
                    if (telephone_list.Count == 0)
                    {
                        continue;
                    }
                    int customer_id = 0;
                    // Tries each number in order and keeps the first one that gives a customer id
                    // above 0.
                    foreach (string str in telephone_list)
                    {
                        customer_id = cdb.getCustomerIDByTelephone(str);
                        if (customer_id > 0)
                        {
                            break;
                        }
                    }
                    // The date check comes before the customer check, so a row with both problems
                    // is reported only as a date error.
                    if (Tools.isNull(ctInfo.talkback_date))
                    {
                        ctInfo.talk_content = "联系日期不正确或为空";
                        // For rejected rows, customer_id holds the sheet row number and
                        // talk_content holds the reason, which export_no_success prints. num + 2
                        // turns the 0-based data row into a 1-based sheet row when the header is
                        // on row 1 and no row was skipped; for example, num 0 gives row 2.
                        ctInfo.customer_id = num + 2;
                        no_success_list.Add(ctInfo);
                        continue;
                    }
                    if (customer_id == 0)
                    {
                        ctInfo.customer_id = num + 2;
                        ctInfo.talk_content = "客户不存在";
                        no_success_list.Add(ctInfo);
                        continue;
                    }

                    // The id found above replaces the row data; only these rows count toward
                    // success_num.
                    ctInfo.customer_id = customer_id;
                    ctdb.add(ctInfo);
                    success_num++;
                }


                // Called only when the loop finishes; an exception before this point means no
                // failure file is written.
                export_no_success(Tools.getFileName(file_name), no_success_list);
            }
            catch (Exception)
            {
            }

            // Shown and followed by Close no matter how many rows failed; num equals the data row
            // count when the loop ran to the end.
            CrmMessageBox.Show("电子表格共有" + num + "行," +
                "共成功导入" + success_num + "条回访记录", "导入完成", MessageBoxButtons.OK);
            this.Close();
            return 0;
        }

        /// <summary>
        /// 导出无法导入的项目
        /// </summary>
        private void export_no_success(string org_file_name, List<CustomerTalkbackInfo> no_success_list)
        {
            // No file is created when every row was imported or dropped.
            if (no_success_list.Count == 0)
            {
                return;
            }
            // The file goes in the run directory, named after the source file plus the failure
            // count; for example, 3 failures give a name ending in "导入失败的3个.txt".
            string file_name = RunContext.getInstance().CurrentDirectory + "\\" + org_file_name + "导入失败的" + no_success_list.Count + "个.txt";
            StreamWriter sr = new StreamWriter(file_name);
            sr.WriteLine("客户名\t\tExcel所在行\t\t原因");
            foreach (CustomerTalkbackInfo info in no_success_list)
            {
                // One tab-separated line per rejected row: name, sheet row number (carried in
                // customer_id) and reason (carried in talk_content).
                sr.WriteLine(info.customer_name + "\t\t第" + info.customer_id + "行\t\t" + info.talk_content);
            }
            sr.Close();

            try
            {
                // Opens the file with its associated program; if that throws, Explorer is opened
                // with the file selected instead.
                Process.Start(file_name);
            }
            catch (Exception)
            {
                Process.Start("explorer", "/select," + file_name);
            }
        }

        /// <summary>
        /// 从一行数据中取得回访信息
        /// </summary>
        private void datarow_to_customer(string[] arr, CustomerTalkbackInfo product)
        {
            // Same position-based mapping as import_excel: element i goes to value_list[i], and
            // empty values, elements past value_list and empty mappings are skipped.
            for (int i = 0; i < arr.Length; i++)
            {
                if (!Tools.isNull(arr[i]) && i < value_list.Count)
                {
                    string field_name = value_list[i].customer_field;
                    if (!Tools.isNull(field_name))
                    {
                        setValue(product, field_name, arr[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 设置回访信息中指定字段的值
        /// </summary>
        /// <param name="info">回访信息</param>
        /// <param name="field_name">字段名</param>
        /// <param name="field_val">字段值</param>
        private void setValue(CustomerTalkbackInfo info, string field_name, string field_val)
        {
            // Field names not listed here, including "no_import", change nothing.
            if (field_name.Equals("contact_number"))
            {
                info.contact_number = field_val;
            }
            else if (field_name.Equals("talk_content"))
            {
                info.talk_content = field_val;
            }
            else if (field_name.Equals("talkback_date"))
            {
                // Slashes become dashes, so a value written as a/b/c is stored as a-b-c; the dates
                // that read_sheet formats already use dashes.
                info.talkback_date = field_val.Replace("/", "-");
            }
            else if (field_name.Equals("user_id"))
            {
                string val = field_val;
                // The user column holds a user name; when the cache returns DBError.UNKNOW_ERROR,
                // user_id and group_id stay unchanged.
                int id = cache.getIdByUserName(val);
                if (id != DBError.UNKNOW_ERROR)
                {
                    info.user_id = id;
                    UserInfoInfo userinfo = new UserInfoInfo();
                    // Fills userinfo so the record also takes that user's group.
                    cache.getUserInfo(id, userinfo);
                    info.group_id = userinfo.group_id;
                }
            }
        }

        private void buttonSelectExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Opens in the process's current directory; RestoreDirectory false lets the dialog
            // change that directory to the folder the user picks.
            ofd.InitialDirectory = Environment.CurrentDirectory;
            ofd.Filter = "excel文档(*.xls)|*.xls|所有文件(*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                textBoxExcel.Text = ofd.FileName;
                List<string> table_list = new List<string>();

                // The sheets are listed as soon as a file is chosen; step 0's Next still needs
                // exactly one of them checked.
                read_excel_sheet(textBoxExcel.Text, table_list);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it exists and Dispose was called explicitly rather
            // than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout: positions and sizes set here are later overridden by resize, and in the
        /// grid only column c2 is editable, while c1 is read-only and cIndex shows the position.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerTalkbackImportForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UserCannelIpButton_Cancel = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.divFour = new System.Windows.Forms.Panel();
            this.dataGridViewField = new System.Windows.Forms.DataGridView();
            this.cIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listViewList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.divThree = new System.Windows.Forms.Panel();
            this.textBoxExcel = new System.Windows.Forms.TextBox();
            this.buttonSelectExcel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.divFour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewField)).BeginInit();
            this.divThree.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Black;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox1.Location = new System.Drawing.Point(5, 299);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(639, 1);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // UserCannelIpButton_Cancel
            // 
            this.UserCannelIpButton_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UserCannelIpButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.UserCannelIpButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.UserCannelIpButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UserCannelIpButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.UserCannelIpButton_Cancel.Location = new System.Drawing.Point(564, 308);
            this.UserCannelIpButton_Cancel.Name = "UserCannelIpButton_Cancel";
            this.UserCannelIpButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.UserCannelIpButton_Cancel.TabIndex = 7;
            this.UserCannelIpButton_Cancel.Text = "取消";
            this.UserCannelIpButton_Cancel.UseVisualStyleBackColor = false;
            this.UserCannelIpButton_Cancel.Click += new System.EventHandler(this.UserCannelIpButton_Cancel_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrev.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrev.ForeColor = System.Drawing.Color.White;
            this.btnPrev.Location = new System.Drawing.Point(385, 308);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 5;
            this.btnPrev.Text = "上一步";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 15);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(317, 12);
            this.labelTitle.TabIndex = 18;
            this.labelTitle.Text = "请选择要导入的源文件(必须含有电话号码一列，且不重复)";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(474, 308);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 6;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // divFour
            // 
            this.divFour.Controls.Add(this.dataGridViewField);
            this.divFour.Controls.Add(this.label5);
            this.divFour.Location = new System.Drawing.Point(349, 19);
            this.divFour.Name = "divFour";
            this.divFour.Size = new System.Drawing.Size(290, 253);
            this.divFour.TabIndex = 22;
            // 
            // dataGridViewField
            // 
            this.dataGridViewField.AllowUserToAddRows = false;
            this.dataGridViewField.AllowUserToDeleteRows = false;
            this.dataGridViewField.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewField.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridViewField.ColumnHeadersHeight = 27;
            this.dataGridViewField.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cIndex,
            this.c1,
            this.c2});
            this.dataGridViewField.Location = new System.Drawing.Point(4, 30);
            this.dataGridViewField.MultiSelect = false;
            this.dataGridViewField.Name = "dataGridViewField";
            this.dataGridViewField.RowHeadersWidth = 25;
            this.dataGridViewField.RowTemplate.Height = 23;
            this.dataGridViewField.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewField.Size = new System.Drawing.Size(283, 218);
            this.dataGridViewField.TabIndex = 15;
            // 
            // cIndex
            // 
            this.cIndex.DataPropertyName = "index";
            this.cIndex.HeaderText = "顺序号";
            this.cIndex.Name = "cIndex";
            this.cIndex.Width = 45;
            // 
            // c1
            // 
            this.c1.DataPropertyName = "import_field";
            this.c1.HeaderText = "导入文件的字段";
            this.c1.MinimumWidth = 100;
            this.c1.Name = "c1";
            this.c1.ReadOnly = true;
            this.c1.ToolTipText = "导入源文件的列";
            this.c1.Width = 130;
            // 
            // c2
            // 
            this.c2.DataPropertyName = "customer_field";
            this.c2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c2.HeaderText = "选择对应的字段";
            this.c2.MinimumWidth = 100;
            this.c2.Name = "c2";
            this.c2.ToolTipText = "请选择对应的字段，无对应字段，则不导入";
            this.c2.Width = 130;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(245, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "字段匹配：（不匹配的字段选择“不导入”）";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "表：";
            // 
            // listViewList
            // 
            this.listViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewList.CheckBoxes = true;
            this.listViewList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewList.FullRowSelect = true;
            this.listViewList.Location = new System.Drawing.Point(3, 78);
            this.listViewList.MultiSelect = false;
            this.listViewList.Name = "listViewList";
            this.listViewList.Size = new System.Drawing.Size(313, 157);
            this.listViewList.TabIndex = 4;
            this.listViewList.TileSize = new System.Drawing.Size(230, 18);
            this.listViewList.UseCompatibleStateImageBehavior = false;
            this.listViewList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "工作薄";
            this.columnHeader1.Width = 147;
            // 
            // divThree
            // 
            this.divThree.Controls.Add(this.listViewList);
            this.divThree.Controls.Add(this.label4);
            this.divThree.Controls.Add(this.textBoxExcel);
            this.divThree.Controls.Add(this.buttonSelectExcel);
            this.divThree.Controls.Add(this.label6);
            this.divThree.Location = new System.Drawing.Point(14, 44);
            this.divThree.Name = "divThree";
            this.divThree.Size = new System.Drawing.Size(318, 241);
            this.divThree.TabIndex = 22;
            // 
            // textBoxExcel
            // 
            this.textBoxExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExcel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExcel.Location = new System.Drawing.Point(3, 29);
            this.textBoxExcel.Name = "textBoxExcel";
            this.textBoxExcel.Size = new System.Drawing.Size(274, 21);
            this.textBoxExcel.TabIndex = 1;
            // 
            // buttonSelectExcel
            // 
            this.buttonSelectExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectExcel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonSelectExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSelectExcel.ForeColor = System.Drawing.Color.White;
            this.buttonSelectExcel.Location = new System.Drawing.Point(284, 28);
            this.buttonSelectExcel.Name = "buttonSelectExcel";
            this.buttonSelectExcel.Size = new System.Drawing.Size(32, 23);
            this.buttonSelectExcel.TabIndex = 2;
            this.buttonSelectExcel.Text = "...";
            this.buttonSelectExcel.UseVisualStyleBackColor = false;
            this.buttonSelectExcel.Click += new System.EventHandler(this.buttonSelectExcel_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "导入从：";
            // 
            // CustomerTalkbackImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(651, 338);
            this.Controls.Add(this.divThree);
            this.Controls.Add(this.divFour);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.UserCannelIpButton_Cancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerTalkbackImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "回访/沟通记录导入向导";
            this.divFour.ResumeLayout(false);
            this.divFour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewField)).EndInit();
            this.divThree.ResumeLayout(false);
            this.divThree.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
