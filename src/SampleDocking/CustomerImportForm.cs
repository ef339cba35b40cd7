/*
 * Walks the user through a three-step customer import: choose text or Excel, choose a file (with
 * encoding and delimiter, or one worksheet), then map each source column to a customer field.
 * Leaving step two reads the header row into title_list, and fill_datagrid turns it into
 * value_list, one grid row per column with a guessed mapping. On finish, each data row is split
 * into cells, datarow_to_customer applies the mapping through setValue, owner fields are filled,
 * and CustomerDB saves the customer. Rejected rows go to a report file that is then opened, and
 * the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
namespace SampleDocking
{
	public partial class CustomerImportForm : DotNetMagicForm
	{
		/// <summary>
		/// Current wizard step, 0 to 2. Only prev() and next() change it, and control_show and
		/// btnNext_Click both switch on it.
		/// </summary>
		private int index;
		/// <summary>
		/// 0 for text, 1 for Excel. It starts at 0, which agrees with the text radio being checked
		/// in the designer, and it decides both the step-two panel and the import path.
		/// </summary>
		private int format;
		/// <summary>
		/// Zero-based worksheet position, taken from the checked list item's Tag when leaving step
		/// two. read_excel_head and import_excel both read this sheet, so header and data come from
		/// the same one.
		/// </summary>
		private int sheet_index;
		/// <summary>
		/// Header cells of the chosen file in column order, rebuilt on each pass through step two.
		/// </summary>
		private List<string> title_list = new List<string>();
		/// <summary>
		/// One ImportTable per header column. Entry i maps cell i of every data row. The grid is
		/// bound to this list, so a choice made in the combo column is written back into
		/// customer_field.
		/// </summary>
		private List<ImportTable> value_list = new List<ImportTable>();
		/// <summary>
		/// Product kinds searched by getKindId, in list order.
		/// </summary>
		private List<ProductKindInfo> kind_list = new List<ProductKindInfo>();
		private string excel_table_name = "";     //excel中数据表的名称
        private	CommonDataCache cache;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button UserCannelIpButton_Cancel;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.GroupBox divOne;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelStep;
		private System.Windows.Forms.RadioButton radioButtonTxt;
		private System.Windows.Forms.RadioButton radioButtonExcel;
		private System.Windows.Forms.Panel divTwo;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.TextBox textBoxFile;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxEncoding;
		private System.Windows.Forms.Panel divFour;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListView listViewList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label label5;
        /// <summary>
        /// Data source of the department combo: the placeholder first, then every group reachable
        /// from map key 0 in depth-first order, with indented names.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Keys are parent_id values, and each value is the List&lt;UserGroupInfo&gt; of that
        /// parent's children. getGroupList fills it, and setSearchBox and add_combobox_item read
        /// it.
        /// </summary>
        private Hashtable map = new Hashtable();
		private System.Windows.Forms.Panel divThree;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioPartTab;
		private System.Windows.Forms.RadioButton radioPartVertical;
		private System.Windows.Forms.RadioButton radioPartSpace;
		private System.Windows.Forms.RadioButton radioPartComma;
		private System.Windows.Forms.RadioButton radioPartFen;
		private System.Windows.Forms.TextBox textBoxExcel;
		private System.Windows.Forms.Button buttonSelectExcel;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Delimiter for text files. The default tab agrees with the tab radio checked in the
		/// designer. The same value splits the header in read_txt_head and every data line in
		/// import_txt.
		/// </summary>
		private char split_char = '\t';
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DataGridView dataGridViewField;
		private System.Windows.Forms.DataGridViewTextBoxColumn cIndex;
		private System.Windows.Forms.DataGridViewTextBoxColumn c1;
		private System.Windows.Forms.DataGridViewComboBoxColumn c2;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.LinkLabel linkLabelSearch;
        private System.Windows.Forms.ComboBox comboBoxUser;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelProcess;

		public CustomerImportForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // The cache is needed before getGroupList, which reads cache.valid_group_list through
            // this field.
            cache = CommonDataCache.getInstance();
			this.resize();
			this.init();
			this.control_show();
            // getGroupList must run before setSearchBox, because setSearchBox builds the
            // department list from map. read() runs last, so the owner list it binds is what
            // comboBoxUser holds when the form opens.
            getGroupList();
            setSearchBox();
            read();
            
		}

        /// <summary>
        /// Builds the owner list according to privilege: 522 sees all users, 523 sees one role, 529
        /// sees a configured id list, and anyone else sees their own group. The placeholder entry
        /// uses id -1.
        /// </summary>
        private void read()
        {
            // The placeholder goes in first so it is the initial selection. The privilege branches
            // below append after it.
            List<UserInfoInfo> user_info_list = new List<UserInfoInfo>();
            UserInfoInfo root_user = new UserInfoInfo();
            root_user.user_id = -1;
            root_user.real_name = "-用户-";
            user_info_list.Add(root_user);
            UserInfoDB user_db = new UserInfoDB();
            CommonDataCache cache = CommonDataCache.getInstance();

            // The search link is only offered to holders of privilege 522.
            if (!cache.hasPrivi(522))
            {
                linkLabelSearch.Visible = false;
            }
            // The branches are tested in the order 522, 523, 529, and the first privilege held
            // decides the list. A user holding both 522 and 529 therefore gets every user.
            if(cache.hasPrivi(522))
            {
                user_db.getAllRecord(user_info_list);
            }
            else if (cache.hasPrivi(523))
            {
                // Holders of 523 get the users of the role set in Config.ALLOC_RETURN_ROLE.
                user_db.getAllRecordByRoleId(Config.ALLOC_RETURN_ROLE, user_info_list);
            }
            else if(cache.hasPrivi(529))
            {
                // When the configured list is null, only the placeholder remains.
                string alloc_user_list = Config.ALLOC_USER_LIST;
                if (alloc_user_list != null)
                {
                    // Ids in the config list that are not numbers, not positive, or not found
                    // (user_id stays 0) are skipped.
                    string[] id_arr = alloc_user_list.Split(new char[] { ',' });
                    if (id_arr.Length > 0)
                    {
                        for (int i = 0; i < id_arr.Length; i++)
                        {
                            int tmp_user_id = 0;
                            // An id that does not parse leaves tmp_user_id at 0. For example,
                            // "5,abc,0,7" yields the candidates 5 and 7, and "abc" and "0" are
                            // both dropped by the check below.
                            try { tmp_user_id = Convert.ToInt32(id_arr[i]); }
                            catch (Exception) { }
                            if (tmp_user_id > 0)
                            {
                                UserInfoInfo tmp_user = new UserInfoInfo();
                                user_db.get(tmp_user_id, tmp_user);
                                if (tmp_user.user_id != 0)
                                {
                                    user_info_list.Add(tmp_user);
                                }
                            }
                        }
                    }
                }
            }
            else 
            {
                // Users without any of the three privileges see the users of their own group from
                // RunContext.
                user_db.getAllRecordByGroupId(RunContext.getInstance().group.group_id, user_info_list);
            }
           
            comboBoxUser.DataSource = user_info_list;
            comboBoxUser.DisplayMember = "real_name";
            comboBoxUser.ValueMember = "user_id";
        }

        /// <summary>
        /// Builds the department combo from the placeholder with id 0, followed by each top-level
        /// group from map key 0 and its descendants, flattened by add_combobox_item.
        /// </summary>
        private void setSearchBox()
        {
            UserGroupInfo group_info = new UserGroupInfo();
            group_info.group_id = 0;
            group_info.group_name = "-部门-";

            group_list.Add(group_info);
            // With no groups in map, the combo holds only the placeholder.
            if (map != null && map.Count > 0)
            {
                List<UserGroupInfo> root_list = (List<UserGroupInfo>)map[0];
                // index stays 0 for every top-level group, so they get no prefix, and their
                // children start at level 1.
                int index = 0;
                foreach (UserGroupInfo info in root_list)
                {
                    this.add_combobox_item(info, index);
                }
            }

            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id"; 
        }

        /// <summary>
        /// Groups are indexed by parent_id into lists of children. Top-level groups are read back
        /// under key 0 in setSearchBox.
        /// </summary>
        public void getGroupList()
        {
            List<UserGroupInfo> list = cache.valid_group_list;
            foreach (UserGroupInfo info in list)
            {
                // Example: groups A and B with parent_id 0 and C with parent_id A.group_id give
                // map {0: [A, B], A.group_id: [C]}. Order within a list follows
                // cache.valid_group_list.
                if (map.ContainsKey(info.parent_id))
                {
                    // The list is extended in place and then stored again under the same key, so
                    // map keeps one list per parent.
                    List<UserGroupInfo> subList = (List<UserGroupInfo>)map[info.parent_id];
                    subList.Add(info);
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, subList);
                }
                else
                {
                    List<UserGroupInfo> subList = new List<UserGroupInfo>();
                    subList.Add(info);
                    map.Add(info.parent_id, subList);
                }
            }
        }

		//重设大小
		private void resize()
		{
            this.Size = new System.Drawing.Size(395, 370);
            // All four panels get the same location and size, which overrides the designer layout.
            // Only the Visible flags set in control_show then decide which panel shows. The form
            // itself is shrunk to 395 by 370.
            divOne.Location = new Point(14, 47);
			divTwo.Location = new Point(14, 47);
		    divThree.Location = new Point(14, 47);
			divFour.Location = new Point(14, 47);

            divOne.Size = new System.Drawing.Size(359, 240);
            divTwo.Size = new System.Drawing.Size(359, 240);
            divThree.Size = new System.Drawing.Size(359, 240);
            divFour.Size = new System.Drawing.Size(359, 240);
		}
 
		//初始化
		private void init()
		{
			// Builds the encoding choices. The val fields are what SelectedValue returns. 0 is the
			// placeholder and counts as no choice in btnNext_Click, 1 opens files as GB2312, and
			// any other value opens them as UTF-8 in read_txt_head and import_txt.
			List<AttributeInfo> encode_list = new List<AttributeInfo>();
			AttributeInfo not_use = new AttributeInfo();
			not_use.val = 0;
			not_use.name = "-选择编码-";
			encode_list.Add(not_use);

			AttributeInfo gb2312 = new AttributeInfo();
			gb2312.val = 1;
			gb2312.name = "中文国际(GB2312)";
			encode_list.Add(gb2312);
		    
			AttributeInfo utf8 = new AttributeInfo();
			utf8.val = 2;
			utf8.name = "Uincode 8-bit(UTF8)";
			encode_list.Add(utf8);

			comboBoxEncoding.DataSource = encode_list;
			comboBoxEncoding.DisplayMember = "name";
			comboBoxEncoding.ValueMember = "val";
		}

		/// <summary>
		/// Only visibility, button state and labels change here. Controls keep their contents, so a
		/// file, encoding, delimiter or checked sheet chosen earlier survives Prev and Next.
		/// </summary>
		private void control_show()
		{
			// index 0 is the format choice, 1 is file selection (text or Excel panel chosen by
			// format), and 2 is field mapping. The step label shows index+1 of 3.
			switch(index)
			{
				case 0:
					//第一步
					divOne.Visible = true;
					divTwo.Visible = false;
					divThree.Visible = false;
					divFour.Visible = false;
					btnPrev.Enabled = false;
					btnNext.Enabled = true;
					btnNext.Text = "下一步";
					labelStep.Text = "1/3";
					labelTitle.Text = "这个向导指引你如何导入数据的明细，请选择哪种\n数据导入格式?";
					break;
				case 1:
					//第二步
					divOne.Visible = false;
					// The panel not shown here is left as it was. Step 1 is reached only from step
					// 0 or step 2, and both of those hide divTwo and divThree, so it stays hidden.
					if (format == 0)
					{
						divTwo.Visible = true;
						labelTitle.Text = "请选择一个文本文件及界定符";
					}
					else
					{
						divThree.Visible = true;
						labelTitle.Text = "请选择一个Excel文件及工作薄";
					}
					divFour.Visible = false;
					btnPrev.Enabled = true;
					btnNext.Enabled = true;
					btnNext.Text = "下一步";
					labelStep.Text = "2/3";
					break;
				case 2:
					//第三步
					divOne.Visible = false;
					divTwo.Visible = false;
					divThree.Visible = false;
					divFour.Visible = true;
					btnPrev.Enabled = true;
					btnNext.Enabled = true;
					// On the last step the Next button reads as finish, and btnNext_Click then
					// runs the import instead of calling next().
					btnNext.Text = "完成";
					labelStep.Text = "3/3";
					labelTitle.Text = "请选择栏位与客户信息的对照关系";
					break;
				default:
					break;
			}
		}

		//向前
		private void prev()
		{
			// The bound keeps index at 0 or above. control_show also disables btnPrev on step 0.
			if (index > 0)
			{
				index--;
				control_show();
			}		
		}

		//向后
		private void next()
		{
			// next() is called only from steps 0 and 1, and this bound keeps index at 2 or below.
			if (index < 2)
			{
				index++;
				control_show();
			}		
		}

		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			prev();
		}

		/// <summary>
		/// Step 0 only advances. Step 1 checks the inputs, rereads the header row and rebuilds the
		/// mapping grid before advancing. Step 2 starts the import for the chosen format, and there
		/// is no step after it.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			switch(index)
			{
				case 0:
					//第一步
					next();
					break;
				// Any validation failure breaks out before next(), so the wizard stays on this
				// step.
				case 1:
					//第二步
					if (format == 0)
					{
						//文本文件导入
						if (Tools.isNull(textBoxFile.Text))
						{
							CrmMessageBox.Show("请选择要导入的文本文件", "提醒窗口", MessageBoxButtons.OK);
							break;
						}
						int encode_format = 0;
						try
						{
							// SelectedValue holds the val of the chosen entry. If the conversion
							// throws, encode_format stays 0 and counts as no choice.
							encode_format = Convert.ToInt32(comboBoxEncoding.SelectedValue);
						}
						catch (Exception)
						{}
						if (encode_format == 0)
						{
							CrmMessageBox.Show("请选择文本文件的格式", "提醒窗口", MessageBoxButtons.OK);
							break;
						}
						// The header list is cleared before rereading, so going back and picking
						// another file does not mix in the old columns.
						title_list.Clear();
						this.read_txt_head(textBoxFile.Text, encode_format, title_list);
						fill_datagrid(title_list);
					}
					else
					{
						//Excel文件导入
						if (Tools.isNull(textBoxExcel.Text))
						{
							CrmMessageBox.Show("请选择要导入的电子表格文件(*.xls)", "提醒窗口", MessageBoxButtons.OK);
							break;
						}
						int choose_count = 0;
						// Every item is visited, so with several checked items the last one's name
						// and Tag remain in the fields. The count checks below then reject the
						// choice.
						for (int i = 0; i < listViewList.Items.Count; i++)
						{
							ListViewItem item = listViewList.Items[i];
							if (item.Checked)
							{
								excel_table_name = item.Text;
								// Tag is the boxed int that read_excel_sheet stored.
								sheet_index = Convert.ToInt32(item.Tag);
								choose_count++;
							}
						}
						// Exactly one sheet must be checked. Its Tag carries the sheet's position,
						// which read_excel_head uses.
						if (choose_count == 0)
						{
							CrmMessageBox.Show("请选择一个要导入的工作薄", "提醒窗口", MessageBoxButtons.OK);
							break;
						}
						if (choose_count > 1)
						{
							CrmMessageBox.Show("每次导入只能选择一个工作薄", "提醒窗口", MessageBoxButtons.OK);
							break;
						}
						//数据检查完成
						title_list.Clear();
						read_excel_head(textBoxExcel.Text, excel_table_name, title_list);
						fill_datagrid(title_list);
					}
					next();
					break;
				case 2:
					//第三步
					if (format == 0)
					{
						//文本文件导入
						import_txt(textBoxFile.Text);
					}
					else
					{
						//excel文件导入
						import_excel(textBoxExcel.Text);
					}
					break;
			}
		}

		/// <summary>
		/// Rebuilds the mapping grid from a header list. The combo column gets the customer field
		/// list, and value_list gets one row per header cell with a guessed field.
		/// </summary>
		private void fill_datagrid(List<string> title_list)
		{
			// The grid is unbound before the combo column's source is replaced, and bound again at
			// the end.
			dataGridViewField.DataSource = null;
			//第一步，填充datagridview中的combobox
            SiteAnalyseTypeFieldDB field_db = new SiteAnalyseTypeFieldDB();
			List<SiteAnalyseTypeFieldInfo> field_list = new List<SiteAnalyseTypeFieldInfo>();
			SiteAnalyseTypeFieldInfo empty = new SiteAnalyseTypeFieldInfo();
			empty.field_ename = "";
			empty.field_name = "-对应字段-";
			// The placeholder comes first with an empty field_ename, and that empty value is what
			// validation treats as unmapped.
			field_list.Add(empty);
			// getAllRecord appends after the placeholder, so the placeholder stays the first
			// choice in every combo cell.
			field_db.getAllRecord(field_list);
			c2.DataSource = field_list;
			c2.DisplayMember = "field_name";
			c2.ValueMember = "field_ename";

			//第二步，填充datagridview中的值
			value_list.Clear();
			// With AutoGenerateColumns off, only the three designer columns appear, bound through
			// DataPropertyName to index, import_field and customer_field.
			dataGridViewField.AutoGenerateColumns = false;
			int i = 0;
			foreach (String fix in title_list)
			{
				ImportTable inf = new ImportTable();
				inf.import_field = fix;
				// index is zero-based and equals the cell position that datarow_to_customer will
				// read for this column.
				inf.index = i++;
				inf.customer_field = "";
				// discern returns a matched field_ename, or "no_import" when nothing matches, and
				// that replaces the empty value set just above.
				inf.customer_field=discern(field_list, fix);
				value_list.Add(inf);
			}
			// value_list is a plain List, so the grid picks up its new contents only through this
			// rebinding after the DataSource was cleared.
			dataGridViewField.DataSource = value_list;
			dataGridViewField.Refresh();
		}

		private void UserCannelIpButton_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Both format radios share this handler. Each change sets format to 1 for Excel and 0 for
		/// text.
		/// </summary>
		private void radioButtonExcel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonExcel.Checked)
				format = 1;
			else
				format = 0;
		}

		/// <summary>
		/// Always returns 0 once the file exists. A read error leaves title_list empty and the
		/// mapping grid shows no rows.
		/// </summary>
		private int read_txt_head(string file_name, int encode_formmat, List<string> title_list)
		{
            // Only the first line is read and split on split_char. For example, with a tab
            // delimiter the line "name\tphone\taddr" yields three titles, and two adjacent
            // delimiters yield an empty title between them.
            if (!File.Exists(file_name))
			{
				CrmMessageBox.Show("选择的文本文件不存在", "提醒窗口", MessageBoxButtons.OK);
				return -1;			
			}

            try
            {
                StreamReader tStreamReader = null;
                if (encode_formmat == 1)
                {
                    // Encoding 1 decodes as GB2312 and every other value falls back to UTF-8.
                    // import_txt uses the same rule, so header and data are decoded alike.
                    tStreamReader = new StreamReader(file_name, System.Text.Encoding.GetEncoding("gb2312"));
                }
                else
                {
                    tStreamReader = new StreamReader(file_name, System.Text.Encoding.UTF8);
                }

                String Line = null;
                // An empty file leaves Line null, so no title is added.
                if (!tStreamReader.EndOfStream)
                {
                    Line = tStreamReader.ReadLine();
                }
                tStreamReader.Close();
                if(Line!=null)
                {
                    string[] arr = Line.Split(new char[] { split_char });
                    for (int i = 0; i < arr.Length; i++)
                    {
                        title_list.Add(arr[i]);
                    }
                }
            }
            catch (Exception)
            {}
			return 0;
		}

		/// <summary>
		/// 获取工作薄列表
		/// </summary>
		/// <param name="file_name">Excel文件的路径</param>
		/// <param name="title_list">填充的工作薄列表</param>
		/// <returns>0，获取成功，-1获取失败</returns>
		private int read_excel_sheet(string file_name, List<string> title_list)
		{
			// Fills both title_list and the checkbox list, with the sheet name as the item Text.
			// The caller passes a throwaway list and relies on listViewList.
			if (!File.Exists(file_name))
			{
				CrmMessageBox.Show("选择的Excel文件不存在", "提醒窗口", MessageBoxButtons.OK);
				return -1;			
			}

			try
			{

                HSSFWorkbook hssfworkbook;
                // HSSFWorkbook reads the binary .xls format and loads the workbook in its
                // constructor, so the stream is closed before the sheets are listed. A file it
                // cannot parse throws. The catch swallows the exception, the sheet list stays
                // empty, and 0 is still returned.
                using (FileStream file = new FileStream(file_name, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }
				
                int count = hssfworkbook.NumberOfSheets;
				for (int i = 0; i < hssfworkbook.NumberOfSheets; i++)
				{
					string tmp = hssfworkbook.GetSheetName(i);
					title_list.Add(tmp);
					ListViewItem item = new ListViewItem();
					item.Text = tmp;
					// The Tag stores the sheet's position in the workbook and later becomes
					// sheet_index.
					item.Tag = i;
					listViewList.Items.Add(item);
				}
            }
            catch (Exception)
            {
            }
			return 0;
		}

		/// <summary>
		/// 读取Excel文件的头信息
		/// </summary>
		private int read_excel_head(string file_name, string table_name, List<string> title_list)
		{
			if (!File.Exists(file_name))
			{
				CrmMessageBox.Show("选择的Excel文件不存在", "提醒窗口", MessageBoxButtons.OK);
				return -1;			
			}

			try
			{
				HSSFWorkbook hssfworkbook;
                using (FileStream file = new FileStream(file_name, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }

				// The sheet is chosen by sheet_index, and row 0 is taken as the header.
				ISheet sheet = hssfworkbook.GetSheetAt(sheet_index);
				// If row 0 does not exist, GetRow returns null and the loop throws. The catch then
				// leaves title_list empty.
				IRow nrow = sheet.GetRow(0);
				// LastCellNum is one past the last cell. Missing cells become "" so column
				// positions stay aligned with data rows.
				for (int j =0; j < nrow.LastCellNum; j++)
				{
					// Example: a header row with cells at columns 0 and 2 has LastCellNum 3 and
					// yields the titles A, "" and C, which keeps C at index 2.
					ICell cell = nrow.GetCell(j);
					string tmp = "";
					if(cell == null)
					{
						tmp = "";
					}
					else
					{
						tmp = cell.ToString();
					}
					// get the value  
					title_list.Add(tmp);
				}

			}
			catch (Exception)
			{}
			return 0;
		}

        /// <summary>
		/// 导入文本文件
		/// </summary>
		private int import_txt(string file_name)
		{
			// total_count counts every line read, the header included. success_count counts rows
			// whose save returned 0.
			int success_count = 0;
			int total_count = 0;

            if (!File.Exists(file_name))
            {
                CrmMessageBox.Show("选择的文本文件不存在", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }

            // Validation happens before the file is opened, so no row is saved while a column is
            // unmapped.
            if(!datagrid_is_valid())
            {
                return -1;
            }
            //存储不支持导入的数据
            List<string> no_success_list = new List<string>();
            // header stays empty when the file has no lines. In that case no row is rejected and
            // no reject file is written.
            string header = "";
			try
			{
                StreamReader tStreamReader = null;
                // The encoding is read again from the combo with the same rule as read_txt_head: 1
                // is GB2312 and anything else is UTF-8.
                int encode_format = 0;
                try
                {
                    encode_format = Convert.ToInt32(comboBoxEncoding.SelectedValue);
                }
                catch (Exception)
                { }
                if (encode_format == 1)
                {
                    tStreamReader = new StreamReader(file_name, System.Text.Encoding.GetEncoding("gb2312"));
                }
                else
                {
                    tStreamReader = new StreamReader(file_name, System.Text.Encoding.UTF8);
                }

                String Line = null;
                CustomerDB customer_db = new CustomerDB();
                while (!tStreamReader.EndOfStream)
                {
                    Line = tStreamReader.ReadLine();
                    // The first line of the file is the header. It is kept so the reject file can
                    // repeat it above the rejected rows, and it is never imported.
                    if (total_count == 0)
                    {
                        header = Line;
                        // total_count counts the header as well. A file with one header and 5 data
                        // rows reports 6 lines.
                        total_count++;
                        continue;
                    }
                    if (Line != null)
                    {
                    	// Lines are split on the same split_char as the header, so cell i lines up
                    	// with value_list[i]. A line with fewer cells than the header leaves the
                    	// later fields unset, and extra cells are dropped in datarow_to_customer.
                    	string[] arr = Line.Split(new char[] { split_char });
                        CustomerInfo customer = new CustomerInfo();
						datarow_to_customer(arr, customer);
						total_count++;
                        // A row with neither a name nor a telephone is skipped silently. It is
                        // counted in total_count but never written to the reject file.
                        if (Tools.isNull(customer.customer_name) && Tools.isNull(customer.telephone))
                        {
                            continue;
                        }
                        // When telephones must be unique, a row whose telephone already exists
                        // anywhere is rejected as-is, and the original line goes to the reject
                        // file.
                        if (Config.TELPHONE_MUST_UNIQUE && customer_db.existAllTelephone(0, customer.telephone))
                        {
                            no_success_list.Add(Line);
                            continue;
                        }

                        if (Config.TELPHONE_MUST_UNIQUE && (customer_db.existAllTelephone(0, customer.telephone) || customer_db.existAllTelephone(0, customer.second_tele) || customer_db.existAllTelephone(0, customer.third_tele)))
                        {
                            no_success_list.Add(Line);
                            continue;
                        }

                        // Owner assignment runs only for a non-manager, or when the row names a
                        // user. user_name is tried before real_name, and an unknown name falls
                        // back to the importing user and their group.
                        if (!RunContext.getInstance().is_manager || ((customer.user_name != null && !customer.user_name.Equals("")) || (customer.real_name != null && !customer.real_name.Equals(""))))
                        {
                            //创建客户时，有分配字段
                            if (RunContext.getInstance().is_manager || RunContext.getInstance().role.is_to_no_alloc_when_create == 0)
                            {
                                // Reaching here needs the manager flag or a role whose
                                // is_to_no_alloc_when_create is 0. For example, a non-manager
                                // whose role has 1 skips this block, so any owner set by a mapped
                                // current_user_id column is kept.
                                if (customer.user_name != null && !customer.user_name.Equals(""))
                                {
                                    // A result equal to DBError.UNKNOW_ERROR is treated as not
                                    // found.
                                    int user_id = cache.getIdByUserName(customer.user_name);
                                    if (user_id != DBError.UNKNOW_ERROR)
                                    {
                                        customer.current_user_id = user_id;
                                        UserInfoInfo user_info = new UserInfoInfo();
                                        // The group is taken from the found user's own record, so
                                        // owner and group agree.
                                        cache.getUserInfo(user_id, user_info);
                                        customer.group_id = user_info.group_id;
                                    }
                                    else
                                    {
                                        customer.current_user_id = RunContext.getInstance().user.user_id;
                                        customer.group_id = RunContext.getInstance().group.group_id;
                                    }
                                }
                                else if (customer.real_name != null && !customer.real_name.Equals(""))
                                {
                                    // The real_name value goes through the same getIdByUserName
                                    // lookup as user_name.
                                    int user_id = cache.getIdByUserName(customer.real_name);
                                    if (user_id != DBError.UNKNOW_ERROR)
                                    {
                                        customer.current_user_id = user_id;
                                        UserInfoInfo user_info = new UserInfoInfo();
                                        cache.getUserInfo(user_id, user_info);
                                        customer.group_id = user_info.group_id;
                                    }
                                    else
                                    {
                                        customer.current_user_id = RunContext.getInstance().user.user_id;
                                        customer.group_id = RunContext.getInstance().group.group_id;
                                    }
                                }
                                else
                                {
                                    // With neither name in the row, the customer goes to the
                                    // importing user and that user's group. This also overwrites
                                    // any owner taken from a mapped current_user_id column.
                                    customer.current_user_id = RunContext.getInstance().user.user_id;
                                    customer.group_id = RunContext.getInstance().group.group_id;
                                }
                            }
                        }
                        int ret = -1;
                        // The config switch chooses between addAll and add. The summary only
                        // counts a row as imported when the call returns 0. Any other value sends
                        // the line to the reject file.
                        if (Config.IMPORT_REG_DATE_WHEN_IMPORT_CUSTOMER)
                        {
                            ret = customer_db.addAll(customer);
                        }
                        else
                        {
                            ret = customer_db.add(customer);
                        }
                        if (ret == 0)
                        {
                            success_count++;
                        }
                        else
                        {
                            no_success_list.Add(Line);
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                tStreamReader.Close();
			}
			catch (Exception)
			{}
            // The summary, log and reject file are produced even if reading stopped early on an
            // exception. Rows already added stay in the database.
            CrmMessageBox.Show("文件共有" + total_count + "行,共成功导入" + success_count + "个客户", "导入完成", MessageBoxButtons.OK);
            // The log entry records only the success count, not the total or the rejects.
            LogUtils.addLog(0, RunContext.getInstance().user.real_name + "从文本文件导入了" + success_count + "个客户资料");
            // The reject file is written before Close, and the form closes whatever the outcome.
            this.export_no_success_text(header, no_success_list);
            this.Close();
			return 0;
		}

        /// <summary>
        /// 导入Excel文件：读第sheet_index个工作薄，第一行是标题，其余每行一个客户，
        /// 按栏位对照写入。电话重复或保存失败的客户写到报告文件，行号放在customer_id中
        /// </summary>
        private int import_excel(string file_name)
        {
            int success_count = 0;
            int total_count = 0;

            if (!File.Exists(file_name))
            {
                CrmMessageBox.Show("选择的Excel文件不存在", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }

            if (!datagrid_is_valid())
            {
                return -1;
            }
            List<CustomerInfo> no_success_list = new List<CustomerInfo>();
            try
            {
                HSSFWorkbook hssfworkbook;
                using (FileStream file = new FileStream(file_name, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }
                // The sheet comes from the same sheet_index used for the header row in step two,
                // so column positions agree with value_list.
                ISheet sheet = hssfworkbook.GetSheetAt(sheet_index);
                CustomerDB customer_db = new CustomerDB();
                // Row 0 is the header. LastRowNum is the index of the last row, hence the <= test.
                // A header plus five data rows gives LastRowNum 5 and r from 1 to 5.
                for (int r = 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // Rows that do not exist in the sheet are skipped before total_count is
                    // incremented, so they are not counted.
                    if (row == null)
                    {
                        continue;
                    }
                    // The array has one slot per mapped column, so cells to the right of the
                    // header are never read. Each cell is turned into text with ToString and
                    // trimmed, and a missing cell becomes "".
                    string[] arr = new string[value_list.Count];
                    for (int j = 0; j < value_list.Count; j++)
                    {
                        ICell cell = row.GetCell(j);
                        arr[j] = (cell == null) ? "" : cell.ToString().Trim();
                    }
                    CustomerInfo customer = new CustomerInfo();
                    datarow_to_customer(arr, customer);
                    // Only data rows are counted here, while import_txt counts the header too.
                    // Five data rows report 5 here but 6 from a text file with the same header and
                    // rows.
                    total_count++;
                    if (Tools.isNull(customer.customer_name) && Tools.isNull(customer.telephone))
                    {
                        continue;
                    }
                    if (Config.TELPHONE_MUST_UNIQUE && (customer_db.existAllTelephone(0, customer.telephone) || customer_db.existAllTelephone(0, customer.second_tele) || customer_db.existAllTelephone(0, customer.third_tele)))
                    {
                        // Excel中的行号（从1开始）
                        customer.customer_id = r + 1;
                        no_success_list.Add(customer);
                        continue;
                    }

                    // 归属人与文本导入相同：非管理员按文件中的工号或姓名，找不到时归自己
                    if (!RunContext.getInstance().is_manager && RunContext.getInstance().role.is_to_no_alloc_when_create == 0)
                    {
                        // Owner assignment here runs only for a non-manager whose role has
                        // is_to_no_alloc_when_create 0, and managers keep whatever the mapped
                        // columns set. Starting from the sentinel means a row with neither name
                        // falls back to the importing user.
                        int user_id = DBError.UNKNOW_ERROR;
                        if (!Tools.isNull(customer.user_name))
                        {
                            user_id = cache.getIdByUserName(customer.user_name);
                        }
                        else if (!Tools.isNull(customer.real_name))
                        {
                            user_id = cache.getIdByUserName(customer.real_name);
                        }
                        if (user_id != DBError.UNKNOW_ERROR)
                        {
                            customer.current_user_id = user_id;
                            UserInfoInfo user_info = new UserInfoInfo();
                            cache.getUserInfo(user_id, user_info);
                            customer.group_id = user_info.group_id;
                        }
                        else
                        {
                            customer.current_user_id = RunContext.getInstance().user.user_id;
                            customer.group_id = RunContext.getInstance().group.group_id;
                        }
                    }
                    int ret = -1;
                    if (Config.IMPORT_REG_DATE_WHEN_IMPORT_CUSTOMER)
                    {
                        ret = customer_db.addAll(customer);
                    }
                    else
                    {
                        ret = customer_db.add(customer);
                    }
                    if (ret == 0)
                    {
                        success_count++;
                    }
                    else
                    {
                        // customer_id is overwritten with the row number only after the save
                        // failed, for use in the report. Example: r = 3 is reported as row 4,
                        // which matches Excel's 1-based numbering.
                        customer.customer_id = r + 1;
                        no_success_list.Add(customer);
                    }
                }
            }
            catch (Exception)
            {}
            CrmMessageBox.Show("电子表格共有" + total_count + "行,共成功导入" + success_count + "个客户", "导入完成", MessageBoxButtons.OK);
            LogUtils.addLog(0, RunContext.getInstance().user.real_name + "从电子表格导入了" + success_count + "个客户资料");
            // share_count is passed as 0, so the report's shared-library figure is always 0.
            this.export_no_success(no_success_list, total_count, success_count, 0);
            this.Close();
            return 0;
        }

        /// <summary>
        /// 将没有导入的客户导出到文本文件.
        /// </summary>
        /// <param name="no_success_list"></param>
        /// <param name="success_count"></param>
        /// <param name="share_count">在共享库中的数目</param>
        private void export_no_success(List<CustomerInfo> no_success_list, int total_count,int success_count,int share_count)
        {
            // No report is written when every row was saved or skipped.
            if (no_success_list.Count == 0)
            {
                return;
            }
            // The file goes in RunContext's CurrentDirectory and is named with a yyyy-MM-dd.HHmmss
            // timestamp and the number of rejected customers.
            string file_name=RunContext.getInstance().CurrentDirectory+"\\"+DateTime.Now.ToString("yyyy-MM-dd.HHmmss")+"电话号码重复的客户"+no_success_list.Count+"个.txt";
            
            // StreamWriter(string) writes UTF-8 and replaces an existing file of the same name.
            StreamWriter writer = new StreamWriter(file_name);
            writer.WriteLine("姓名\t电话\t\tExcel所在行");
            foreach (CustomerInfo customer in no_success_list)
            {
                // customer_id is written as the row number in this report.
                writer.WriteLine(customer.customer_name + "\t" + customer.telephone+"\t第"+customer.customer_id+"行");
            }
            // The closing line repeats total_count and success_count as import_excel counted them.
            writer.WriteLine("excel一共有"+total_count+"条资料,成功导入" + success_count +"条（其中"+share_count+"条在共享库）");
            writer.Close();
            try
            {
                 // Process.Start with a file path asks the shell to open the report with its
                 // default program.
                 System.Diagnostics.Process.Start(file_name);
            }
            catch (Exception)
            {
                // If the file cannot be opened directly, Explorer is opened with the file
                // selected.
                try { System.Diagnostics.Process.Start("explorer", "/select," + file_name); } catch (Exception) { } // no explorer outside Windows; the file stays written
            }
        }

        /// <summary>
        /// 将没有导入的客户导出到txt.
        /// </summary>
        /// <param name="header">标题行</param>
        /// <param name="no_success_list"></param>
        private void export_no_success_text(string header,List<string> no_success_list)
        {
            // Nothing is written when no row was rejected.
            if (no_success_list.Count == 0)
            {
                return;
            }
            // The name is the yyyy-MM-dd.HHmmss timestamp, placed in CurrentDirectory.
            string file_name = RunContext.getInstance().CurrentDirectory + "\\" + DateTime.Now.ToString("yyyy-MM-dd.HHmmss") + ".txt";

            StreamWriter writer = new StreamWriter(file_name);
            // The header line comes first and the rejected lines follow unchanged, so the file
            // keeps the source layout and delimiter.
            writer.WriteLine(header);
            foreach (string cus in no_success_list)
            {
                writer.WriteLine(cus);
            }
            writer.Close();
            try
            {
                System.Diagnostics.Process.Start(file_name);
            }
            catch (Exception)
            {
                try { System.Diagnostics.Process.Start("explorer", "/select," + file_name); } catch (Exception) { } // no explorer outside Windows; the file stays written
            }
        }

        /// <summary>
        /// 数据匹配是否正确
        /// </summary>
        /// <returns></returns>
        private bool datagrid_is_valid()
        {
            // An empty customer_field means the user has not picked a mapping. Only the first such
            // column is reported.
            foreach (ImportTable info in value_list)
            {
                // value_list holds the grid's current choices, because the combo column writes
                // into customer_field.
                if (Tools.isNull(info.customer_field))
                {
                    CrmMessageBox.Show("'" + info.import_field + "'没有选择匹配字段，如果该字段不导入，请选择'不导入'", "导入提醒", MessageBoxButtons.OK);
                    return false;
                }
            }
            return true;
        }
    
        /// <summary>
        /// 当出现导入重复客户时，发一条短信通知处理者
        /// </summary>
        private void send_sms(CustomerInfo customer)
        {
            // The message is saved through SmsDB first and then sent over RunContext's socket as a
            // 20-byte header followed by the body.
            SmsDB sms_db = new SmsDB();
            SmsInfo sms = new SmsInfo();
            sms.content = customer.customer_name + "(ID为:" + customer.customer_id + ""+")" + " 这个客户在导入时发现重复了，可能是客户重新咨询或留言了，请关注";
            sms.from_user_id = RunContext.getInstance().user.user_id;
            sms.to_user_id = customer.current_user_id;
            // A customer with no current owner (id 0) sends the notice back to the importing user
            // rather than to user 0.
            if (sms.to_user_id == 0)
            {
                sms.to_user_id = sms.from_user_id;
            }
            sms.pdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            sms.is_read = 0;
            sms.bill_sn = sms_db.getBillSN();
            // The record is stored before the network send, so it is kept even when sending fails.
            sms_db.add(sms); //先保存在数据库中
            //再通过网络发送短信
            EventHead e = new EventHead();
			e.command_id = CrmEvent.SMS_EVENT;
			e.version_id = 3;
			e.need_response = 0;
            // Worked example: with an empty org_file_name, an empty attach and a 10-byte bill_sn,
            // body_size is 12 + 0 + 4 + 0 + 4 + 10 = 30. The 12 covers the three ints added first
            // (body_size, from_user_id, to_user_id).
            int body_size = 12 + System.Text.Encoding.UTF8.GetBytes(sms.org_file_name).Length + 4 + System.Text.Encoding.UTF8.GetBytes(sms.attach).Length + 4 + System.Text.Encoding.UTF8.GetBytes(sms.bill_sn).Length;
            // The header's body_size is 4 larger than the body_size written into the block, so
            // with the example above the header carries 34 and that many bytes are sent after it.
            e.body_size = (uint)(4 + body_size);
            MessageBlock mb = new MessageBlock(e.body_size);
            // The body holds body_size, from_user_id and to_user_id, then org_file_name, attach
            // and bill_sn as UTF-8, in that order.
            mb.add(body_size);
            mb.add(sms.from_user_id);
            mb.add(sms.to_user_id);
            mb.addUtf8(sms.org_file_name);
            mb.addUtf8(sms.attach);
            mb.addUtf8(sms.bill_sn);

            Socket client = RunContext.getInstance().client;
            try
            {
                // The header goes out first as a fixed 20 bytes, then the body with exactly
                // e.body_size bytes. Both lengths must match what the block builds.
                NetTools.send(client, e.toBytes(), 20);
                NetTools.send(client, mb.toBytes(), (int)e.body_size);
            }
            catch (Exception)
            {
				 // Any send exception only triggers a reconnect, and the message is not sent again
				 // here.
				 RunContext.getInstance().reconnect();
            }
        }

		/// <summary>
		/// 把arr表中的数据包填充给的customer表项中
		/// </summary>
		private void datarow_to_customer(string[] arr, CustomerInfo customer)
		{
			for (int i = 0; i < arr.Length; i++)
			{
				if (Tools.isNull(arr[i]))
				{
					continue;
				}
				// Cells beyond the mapped header columns are dropped. Empty cells are skipped
				// before this check, so setValue never receives an empty value from here.
				if (i >= value_list.Count)
				{
					break;					
				}
				string fix = value_list[i].customer_field;
				// A column with no mapping is ignored. "no_import" is non-empty and is passed on,
				// but it matches no branch in setValue, so it sets nothing.
				if (Tools.isNull(fix))
				{
					continue;
				}
				// Example: with value_list mapping the columns to customer_name, no_import and
				// telephone, the cells Li, x and 138 set customer_name to Li and telephone to 138.
				// x is passed under no_import and changes nothing.
				setValue(customer, fix, arr[i]);
			}
		}

        /// <summary>
        /// Lookup uses the same three-pass order as discern: exact, the name containing a kind,
        /// then a kind containing the name. 0 means no kind matched.
        /// </summary>
        public int getKindId(string kind_name)
        {
            foreach (ProductKindInfo info in kind_list)
            {
                if (kind_name.Equals(info.kind_name))
                {
                    return info.kind_id;
                }
            }
            // Example: with the kinds "card" and "VIP card" in that order, the name "VIP card" is
            // matched by the first pass. The name "VIP card pack" has no exact match, so this pass
            // returns card's id, because card is the first kind contained in the name.
            foreach (ProductKindInfo info in kind_list)
            {
                if (kind_name.IndexOf(info.kind_name) != -1)
                {
                    return info.kind_id;
                }
            }
            foreach (ProductKindInfo info in kind_list)
            {
                if (info.kind_name.IndexOf(kind_name) != -1)
                {
                    return info.kind_id;
                }
            }
            return 0;
        }

		/// <summary>
		/// Matching runs in three passes: exact name, field name containing the title, then title
		/// containing the field name. The first hit wins, so list order decides ties.
		/// </summary>
		private String discern(List<SiteAnalyseTypeFieldInfo> field_list,string title)
		{
		    foreach(SiteAnalyseTypeFieldInfo info in field_list )
			{
				if (info.field_name.Equals(title))
				{
					return info.field_ename;
				}
			}
			// An empty title matches the placeholder entry here, because IndexOf of an empty
			// string returns 0. Its field_ename is empty, so datagrid_is_valid then forces a
			// manual choice.
			foreach(SiteAnalyseTypeFieldInfo info in field_list )
			{
				if (info.field_name.IndexOf(title)!=-1)
				{
					return info.field_ename;
				}
			}
			// Example: with the fields Phone and Mobile and the title "Phone number", the first
			// two passes fail. This pass then returns Phone, because the title contains it.
			foreach(SiteAnalyseTypeFieldInfo info in field_list )
			{
				if (title.IndexOf(info.field_name)!=-1)
				{
					return info.field_ename;
				}
			}
			// An unmatched title defaults to "no_import" rather than empty. This lets validation
			// pass without the user touching that row.
			return "no_import";
		}

		/// <summary>
		/// Telephones fill telephone, then second_tele, then third_tele. A fourth number is
		/// appended to content instead of being lost.
		/// </summary>
		private void setTelephone(CustomerInfo info, string telephone)
		{
			// An empty number is dropped before any slot is considered.
			if (Tools.isNull(telephone))
			{
				return;
			}
			if (Tools.isNull(info.telephone))
			{
				info.telephone = telephone;
				return;
			}
			if (Tools.isNull(info.second_tele))
			{
				info.second_tele = telephone;
				return;
			}
			if (Tools.isNull(info.third_tele))
			{
				info.third_tele = telephone;
				return;
			}
			// Example: a fourth number "123" adds "\n其他电话：123" to the end of content.
			info.content = info.content + "\n其他电话：" + telephone;
		}

		//设置属性值
		private void setValue(CustomerInfo info, string field_name, string field_val)
		{
			// field_name is the field_ename chosen in the grid. Each branch stores field_val, or
			// an id derived from it, in the customer property for that name.
			if (field_name.Equals("customer_name"))
			{
				info.customer_name = field_val;
				return;
			}
			if (field_name.Equals("sex"))
			{
				// Sex is read from trimmed text: 男 gives 0, 女 gives 1, and anything else gives -1.
				if (field_val!=null && field_val.Trim().Equals("男"))
				{
					info.sex = 0;
				}
				else if (field_val!=null && field_val.Trim().Equals("女"))
				{
					info.sex = 1;
				}
				else
				{
					info.sex = -1;
				}
				return;
			}
			if (field_name.Equals("addr"))
			{
				// Address cells are appended, so several columns mapped to addr concatenate. The
				// city is resolved only while city_id is still 0, which means from the first
				// address piece.
				info.addr +=  field_val;
                if (info.city_id == 0)
                {
                    CityInfoInfo city = new CityInfoInfo();
                    // discernCity fills city from this address piece, and its city_id and
                    // province_id are copied together.
                    CityCache.getInstance().discernCity(field_val, city);
                    info.city_id = city.city_id;
                    info.province_id = city.province_id;
                }
                return;
			}
			if (field_name.Equals("content"))
			{
				// Each content column is appended with a trailing newline, so several mapped
				// columns stack into separate lines.
				info.content += field_val+"\n";
				return;
			}
			if (field_name.Equals("user_name"))
			{
				info.user_name = field_val;
				return;
			}
			if (field_name.Equals("real_name"))
			{
				info.real_name = field_val;
				return;
			}
			if (field_name.Equals("reg_date"))
			{
				// Only one round of double-space collapsing happens here. Three spaces become two,
				// not one.
				info.reg_date = Tools.removeNotDate(field_val.Trim().Replace("  ", " "));
				return;
			}
			if (field_name.Equals("telephone"))
			{
			    // A '/' separates several numbers in one cell. With no '/' the single value is
			    // cleaned as a whole.
			    string[] arr = field_val.Trim().Split(new char[] {'/' });
				if (arr==null || arr.Length==1)
				{
                    // Without a '/', the original cell text is used untrimmed when horizontal
                    // lines are allowed.
                    string tele=field_val; //如果导入的号码有区号，肯定有其他字符
				    // Unless the config allows horizontal lines, every non-digit is stripped. For
				    // example, "010-1234 5678" becomes "01012345678".
				    if (!Config.CUSTOMER_IMPORT_CAN_HORIZONTAL_LINE)
				    {
                        tele = Tools.removeNotNumber(field_val);
				    }

					//是否有'0086'.
				    if (Tools.getTelephoneKind(tele) == TelephoneKind.OUTSIDE_MOBILE)
				    {
				        // Only the first character is dropped when the number is classed as
				        // OUTSIDE_MOBILE (a mobile with a leading 0).
				        tele = tele.Substring(1);
				    }
                    setTelephone(info, tele);
				    return;
				}
				// Example: "138 0000/139 1111" splits into two pieces. With horizontal lines not
				// allowed, each piece becomes digits only, and they go to telephone and
				// second_tele in that order if both are empty.
				if (arr.Length > 0)
				{
					for (int i = 0; i < arr.Length; i++)
					{                        
                        string tele = "";
                        if (!Config.CUSTOMER_IMPORT_CAN_HORIZONTAL_LINE)
                        {
                            tele=Tools.removeNotNumber(arr[i]);
                        }
                        else
                        {
                            tele=arr[i];
                        }

                        //是否有'0086'.
                        if (Tools.getTelephoneKind(tele) == TelephoneKind.OUTSIDE_MOBILE)
                        {
                            tele = tele.Substring(1);
                        }
	                    // Each piece is passed on separately. A cell with four numbers therefore
	                    // fills three slots and appends the fourth to content.
	                    setTelephone(info, tele);
					}
				}
				return;
			}
			if (field_name.Equals("email"))
			{
				info.email = field_val;
				return;
			}
			if (field_name.Equals("qq"))
			{
				info.qq = field_val;
				return;
			}
			if (field_name.Equals("real_account"))
			{
				info.real_account = field_val;
				return;
			}
			if (field_name.Equals("department"))
			{
				info.bank_name = field_val;
			}
			if (field_name.Equals("id_card"))
			{
				info.id_card = field_val;
			}
            if (field_name.Equals("weixin"))
            {
                info.weixin = field_val;
            }
			if (field_name.Equals("customer_status"))
			{
				int status_id = 0;
				try
				{
					status_id = Convert.ToInt32(field_val);
				}
				catch (Exception)
				{}
				// A positive number in the cell is taken as the status id directly. Text or zero
				// falls back to name matching, where 0 means no match.
				if (status_id > 0)
				{
					info.status = status_id;
					return;
				}
				// Example: "3" sets status 3 directly, while a status name goes through
				// descernCustomerStatus.
				info.status = descernCustomerStatus(field_val);
				return;
			}
			if (field_name.Equals("total_deal_money"))
			{
				try
				{
					// An unparsable amount leaves total_deal_money unchanged.
					info.total_deal_money = Convert.ToDouble(field_val);
				}
				catch (Exception)
				{}
			}

			if (field_name.Equals("customer_property"))
			{
				int status_id = 0;
				try
				{
					status_id = Convert.ToInt32(field_val);
				}
				catch (Exception)
				{}
				// This follows the same rule as status: a positive number is used as the id,
				// otherwise the value is matched by name.
				if (status_id > 0)
				{
					info.property_id = status_id;
					return;
				}
				info.property_id = descernCustomerProperty(field_val);
				return;
			}
			if (field_name.Equals("source_id"))
			{
				// Unlike status and property, source has no numeric shortcut, and the value is
				// always matched by name.
				info.source_id = descernCustomerSource(field_val);
				return;
			}
			if (field_name.Equals("child_source_id"))
			{
				// The child source, platform and join version values are resolved to ids by name
				// through the cache.
				info.child_source_id = cache.getChildSourceId(field_val);
				return;
			}
			if (field_name.Equals("child_property_id"))
			{
				// The child_property_id column is stored in the customer's ad_tel_id field.
				info.ad_tel_id = cache.getChildPropertyId(field_val);
				return;
			}
			if (field_name.Equals("platform_id"))
			{
				info.platform_id = cache.getPlatFormId(field_val);
				return;
			}
			if (field_name.Equals("vip_start_date"))
			{
				info.vip_start_date = field_val;
				return;
			}
			if (field_name.Equals("vip_over_date"))
			{
				info.vip_over_date = field_val;
				return;
			}
			if (field_name.Equals("join_version_id"))
			{
				info.join_version_id = cache.getJoinVersionId(field_val);
				return;
			}
			if (field_name.Equals("current_user_id"))
			{
				// In both import paths, the owner assignment that follows can overwrite this value
				// for a non-manager whose role value is 0.
				info.current_user_id = cache.getIdByUserName(field_val);
				return;
			}
			if (field_name.Equals("first_user_id"))
			{
				info.first_user_id = cache.getIdByUserName(field_val);
				return;
			}
		}

        /// <summary>
        /// The first entry whose name contains, or is contained in, the value wins. The result
        /// therefore depends on list order, and 0 means no match.
        /// </summary>
        private int descernCustomerProperty(string status_name)
        {
            foreach (CustomerPropertyInfo info in cache.customer_property_list)
            {
                // Example: with the properties "Gold member" and then "Gold" and the value "Gold",
                // the first entry already contains the value and wins, so the exact match is never
                // reached.
                if ((info.property_name.IndexOf(status_name) != -1 || status_name.IndexOf(info.property_name) != -1 || info.property_name.Equals(status_name)))
                {
                    return info.property_id;
                }
            }
            return 0;
        }

        private int descernCustomerStatus(string status_name)
        {
            foreach (CustomerStatusDefineInfo info in cache.all_customer_status_list)
            {
                // Same matching rule as descernCustomerProperty, over all_customer_status_list.
                if ((info.status_name.IndexOf(status_name) != -1 || status_name.IndexOf(info.status_name) != -1 || info.status_name.Equals(status_name)))
                {
                    return info.status_id;
                }
            }
            return 0;
        }

        private int descernCustomerSource(string source_name)
        {
            foreach (CustomerSourceInfo info in cache.customer_source_list)
            {
                // Same matching rule, over customer_source_list. 0 means no source matched.
                if ((info.source.IndexOf(source_name) != -1 || source_name.IndexOf(info.source) != -1 || info.source.Equals(source_name)))
                {
                    return info.source_id;
                }
            }
            return 0;
        }

		#region 界面监听
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			// The chosen path is only stored in textBoxFile. The file is read when Next is pressed
			// on step two.
			OpenFileDialog FileDialog = new OpenFileDialog();
			FileDialog.InitialDirectory = System.Environment.CurrentDirectory;
			FileDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
			FileDialog.FilterIndex = 1;
			FileDialog.RestoreDirectory = false;
			if (FileDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxFile.Text = FileDialog.FileName;
			}
					
		}

		private void buttonSelectExcel_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog FileDialog = new OpenFileDialog();
			FileDialog.InitialDirectory = System.Environment.CurrentDirectory;
			FileDialog.Filter = "excel文档(*.xls)|*.xls|所有文件(*.*)|*.*";
			FileDialog.FilterIndex = 1;
			FileDialog.RestoreDirectory = false;
			if (FileDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxExcel.Text = FileDialog.FileName;
                // The sheet list is cleared and refilled as soon as a file is chosen, so it never
                // mixes the sheets of two workbooks. No item starts checked, so the user must tick
                // one before Next.
                listViewList.Items.Clear();
                List<string> title_list = new List<string>();
                read_excel_sheet(textBoxExcel.Text, title_list);
			}
		}
		#endregion

		/// <summary>
		/// Tab is checked at startup, so it listens to Click rather than CheckedChanged, which
		/// would not fire until another option was chosen.
		/// </summary>
		private void radioPartTab_Click(object sender, System.EventArgs e)
		{
			this.split_char = '\t';
		}

		/// <summary>
		/// A delimiter change takes effect at the next header read or import. Changing it after the
		/// mapping grid is built splits data lines differently from the header that produced
		/// value_list.
		/// </summary>
		private void radioPartSpace_CheckedChanged(object sender, System.EventArgs e)
		{
			this.split_char = ' ';
		}

		private void radioPartFen_CheckedChanged(object sender, System.EventArgs e)
		{
			this.split_char = ';';
		}

		private void radioPartVertical_CheckedChanged(object sender, System.EventArgs e)
		{
			this.split_char = '|';
		}

		private void radioPartComma_CheckedChanged(object sender, System.EventArgs e)
		{
			this.split_char = ',';
		}

        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If SelectedValue does not convert, group_id stays 0 and only the placeholder user is
            // listed.
            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception)
            { }

            // Here the placeholder user has id 0, while read() uses -1. Group 0 (the placeholder)
            // leaves only the placeholder in the list.
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo root_user = new UserInfoInfo();
            root_user.user_id = 0;
            root_user.real_name = "-用户-";
            user_list.Add(root_user);
            if (group_id > 0)
            {
                // The cache's users for the selected group are added after the placeholder.
                List<UserInfoInfo> user_node_list = cache.getUserListByGroup(group_id);
                user_list.AddRange(user_node_list);
            }

            comboBoxUser.DataSource = user_list;
            comboBoxUser.DisplayMember = "real_name";
            comboBoxUser.ValueMember = "user_id";
            comboBoxUser.Refresh();
        }       

        /// <summary>
        /// Each level adds one leading space before "∟". For example, level 2 shows "  ∟" followed
        /// by the name. A copy is added so the cached group keeps its own name.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string head_char = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    head_char += " ";
                }
                head_char += "∟";
            }
            UserGroupInfo tmp_info = new UserGroupInfo();
            tmp_info.group_id = info.group_id;
            tmp_info.is_stat_score = info.is_stat_score;
            tmp_info.only_first_deal = info.only_first_deal;
            tmp_info.order_kind_id = info.order_kind_id;
            tmp_info.order_kind_name = info.order_kind_name;
            tmp_info.parent_id = info.parent_id;
            tmp_info.group_name = head_char + info.group_name;
            group_list.Add(tmp_info);
            // Recursion stops at groups that have no children in map.
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> sub_list = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo node_info in sub_list)
            {
                // Children are added right after their parent, depth first. Example: A with child
                // C, followed by B, gives A, " ∟C", B.
                this.add_combobox_item(node_info, level_id + 1);
            }
        }

        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog is modal. The owner combo changes only when the dialog reports a change
            // and at least one selected user.
            UserSelectMoreForm form = new UserSelectMoreForm();
            form.ShowDialog();
            if (form.change && form.selected_user_list.Count > 0)
            {
                // Only the first of the selected users is applied.
                comboBoxUser.SelectedValue = form.selected_user_list[0];
            }
        }


        #region C# Form 窗体生成的代码
        /// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components and is released only on an explicit
			// Dispose.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerImportForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UserCannelIpButton_Cancel = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.divOne = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.radioButtonTxt = new System.Windows.Forms.RadioButton();
            this.radioButtonExcel = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.divTwo = new System.Windows.Forms.Panel();
            this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioPartVertical = new System.Windows.Forms.RadioButton();
            this.radioPartSpace = new System.Windows.Forms.RadioButton();
            this.radioPartComma = new System.Windows.Forms.RadioButton();
            this.radioPartFen = new System.Windows.Forms.RadioButton();
            this.radioPartTab = new System.Windows.Forms.RadioButton();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.divFour = new System.Windows.Forms.Panel();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.linkLabelSearch = new System.Windows.Forms.LinkLabel();
            this.comboBoxUser = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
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
            this.labelProcess = new System.Windows.Forms.Label();
            this.divOne.SuspendLayout();
            this.divTwo.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.UserCannelIpButton_Cancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(86)), ((System.Byte)(155)));
            this.UserCannelIpButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.UserCannelIpButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UserCannelIpButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.UserCannelIpButton_Cancel.Location = new System.Drawing.Point(564, 308);
            this.UserCannelIpButton_Cancel.Name = "UserCannelIpButton_Cancel";
            this.UserCannelIpButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.UserCannelIpButton_Cancel.TabIndex = 17;
            this.UserCannelIpButton_Cancel.Text = "取消";
            this.UserCannelIpButton_Cancel.UseVisualStyleBackColor = false;
            this.UserCannelIpButton_Cancel.Click += new System.EventHandler(this.UserCannelIpButton_Cancel_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrev.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(86)), ((System.Byte)(155)));
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrev.ForeColor = System.Drawing.Color.White;
            this.btnPrev.Location = new System.Drawing.Point(385, 308);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 16;
            this.btnPrev.Text = "上一步";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 15);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(269, 24);
            this.labelTitle.TabIndex = 18;
            this.labelTitle.Text = "这个向导指引你如何导入数据的明细，请选择哪种\r\n数据导入格式?";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(86)), ((System.Byte)(155)));
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(474, 308);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 16;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // divOne
            // 
            this.divOne.Controls.Add(this.label7);
            this.divOne.Controls.Add(this.radioButtonTxt);
            this.divOne.Controls.Add(this.radioButtonExcel);
            this.divOne.Location = new System.Drawing.Point(14, 52);
            this.divOne.Name = "divOne";
            this.divOne.Size = new System.Drawing.Size(88, 241);
            this.divOne.TabIndex = 19;
            this.divOne.TabStop = false;
            this.divOne.Text = "数据格式";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 216);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(293, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "注：数据文件第一行为标题，文本文件一行为一条记录";
            // 
            // radioButtonTxt
            // 
            this.radioButtonTxt.AutoSize = true;
            this.radioButtonTxt.Checked = true;
            this.radioButtonTxt.Location = new System.Drawing.Point(11, 27);
            this.radioButtonTxt.Name = "radioButtonTxt";
            this.radioButtonTxt.Size = new System.Drawing.Size(113, 16);
            this.radioButtonTxt.TabIndex = 0;
            this.radioButtonTxt.TabStop = true;
            this.radioButtonTxt.Text = "文本文件(*.txt)";
            this.radioButtonTxt.UseVisualStyleBackColor = true;
            this.radioButtonTxt.CheckedChanged += new System.EventHandler(this.radioButtonExcel_CheckedChanged);
            // 
            // radioButtonExcel
            // 
            this.radioButtonExcel.AutoSize = true;
            this.radioButtonExcel.Location = new System.Drawing.Point(11, 53);
            this.radioButtonExcel.Name = "radioButtonExcel";
            this.radioButtonExcel.Size = new System.Drawing.Size(119, 16);
            this.radioButtonExcel.TabIndex = 0;
            this.radioButtonExcel.Text = "Excel文件(*.xls)";
            this.radioButtonExcel.UseVisualStyleBackColor = true;
            this.radioButtonExcel.CheckedChanged += new System.EventHandler(this.radioButtonExcel_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label2.Location = new System.Drawing.Point(306, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "步骤：";
            // 
            // labelStep
            // 
            this.labelStep.AutoSize = true;
            this.labelStep.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.labelStep.Location = new System.Drawing.Point(347, 7);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(26, 12);
            this.labelStep.TabIndex = 20;
            this.labelStep.Text = "1/3";
            // 
            // divTwo
            // 
            this.divTwo.Controls.Add(this.comboBoxEncoding);
            this.divTwo.Controls.Add(this.groupBox2);
            this.divTwo.Controls.Add(this.buttonSelect);
            this.divTwo.Controls.Add(this.textBoxFile);
            this.divTwo.Controls.Add(this.label3);
            this.divTwo.Controls.Add(this.label1);
            this.divTwo.Location = new System.Drawing.Point(14, 49);
            this.divTwo.Name = "divTwo";
            this.divTwo.Size = new System.Drawing.Size(343, 244);
            this.divTwo.TabIndex = 21;
            // 
            // comboBoxEncoding
            // 
            this.comboBoxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEncoding.FormattingEnabled = true;
            this.comboBoxEncoding.Location = new System.Drawing.Point(2, 76);
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.Size = new System.Drawing.Size(338, 20);
            this.comboBoxEncoding.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioPartVertical);
            this.groupBox2.Controls.Add(this.radioPartSpace);
            this.groupBox2.Controls.Add(this.radioPartComma);
            this.groupBox2.Controls.Add(this.radioPartFen);
            this.groupBox2.Controls.Add(this.radioPartTab);
            this.groupBox2.Location = new System.Drawing.Point(2, 106);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(338, 132);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "栏位定界符";
            // 
            // radioPartVertical
            // 
            this.radioPartVertical.AutoSize = true;
            this.radioPartVertical.Location = new System.Drawing.Point(130, 46);
            this.radioPartVertical.Name = "radioPartVertical";
            this.radioPartVertical.Size = new System.Drawing.Size(47, 16);
            this.radioPartVertical.TabIndex = 0;
            this.radioPartVertical.Text = "竖线";
            this.radioPartVertical.UseVisualStyleBackColor = true;
            this.radioPartVertical.CheckedChanged += new System.EventHandler(this.radioPartVertical_CheckedChanged);
            // 
            // radioPartSpace
            // 
            this.radioPartSpace.AutoSize = true;
            this.radioPartSpace.Location = new System.Drawing.Point(130, 20);
            this.radioPartSpace.Name = "radioPartSpace";
            this.radioPartSpace.Size = new System.Drawing.Size(47, 16);
            this.radioPartSpace.TabIndex = 0;
            this.radioPartSpace.Text = "空格";
            this.radioPartSpace.UseVisualStyleBackColor = true;
            this.radioPartSpace.CheckedChanged += new System.EventHandler(this.radioPartSpace_CheckedChanged);
            // 
            // radioPartComma
            // 
            this.radioPartComma.AutoSize = true;
            this.radioPartComma.Location = new System.Drawing.Point(8, 72);
            this.radioPartComma.Name = "radioPartComma";
            this.radioPartComma.Size = new System.Drawing.Size(47, 16);
            this.radioPartComma.TabIndex = 0;
            this.radioPartComma.Text = "逗号";
            this.radioPartComma.UseVisualStyleBackColor = true;
            this.radioPartComma.CheckedChanged += new System.EventHandler(this.radioPartComma_CheckedChanged);
            // 
            // radioPartFen
            // 
            this.radioPartFen.AutoSize = true;
            this.radioPartFen.Location = new System.Drawing.Point(8, 46);
            this.radioPartFen.Name = "radioPartFen";
            this.radioPartFen.Size = new System.Drawing.Size(47, 16);
            this.radioPartFen.TabIndex = 0;
            this.radioPartFen.Text = "分号";
            this.radioPartFen.UseVisualStyleBackColor = true;
            this.radioPartFen.CheckedChanged += new System.EventHandler(this.radioPartFen_CheckedChanged);
            // 
            // radioPartTab
            // 
            this.radioPartTab.AutoSize = true;
            this.radioPartTab.Checked = true;
            this.radioPartTab.Location = new System.Drawing.Point(7, 20);
            this.radioPartTab.Name = "radioPartTab";
            this.radioPartTab.Size = new System.Drawing.Size(53, 16);
            this.radioPartTab.TabIndex = 0;
            this.radioPartTab.TabStop = true;
            this.radioPartTab.Text = "TAB键";
            this.radioPartTab.UseVisualStyleBackColor = true;
            this.radioPartTab.Click += new System.EventHandler(this.radioPartTab_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.Location = new System.Drawing.Point(311, 28);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(32, 23);
            this.buttonSelect.TabIndex = 2;
            this.buttonSelect.Text = "...";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // textBoxFile
            // 
            this.textBoxFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFile.Location = new System.Drawing.Point(2, 29);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(303, 21);
            this.textBoxFile.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "编码：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "导入从：";
            // 
            // divFour
            // 
            this.divFour.Controls.Add(this.comboBoxGroup);
            this.divFour.Controls.Add(this.linkLabelSearch);
            this.divFour.Controls.Add(this.comboBoxUser);
            this.divFour.Controls.Add(this.label8);
            this.divFour.Controls.Add(this.dataGridViewField);
            this.divFour.Controls.Add(this.label5);
            this.divFour.Location = new System.Drawing.Point(308, 7);
            this.divFour.Name = "divFour";
            this.divFour.Size = new System.Drawing.Size(336, 293);
            this.divFour.TabIndex = 22;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(47, 34);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(152, 20);
            this.comboBoxGroup.TabIndex = 30;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.Location = new System.Drawing.Point(292, 38);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new System.Drawing.Size(29, 12);
            this.linkLabelSearch.TabIndex = 29;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索";
            this.linkLabelSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // comboBoxUser
            // 
            this.comboBoxUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUser.FormattingEnabled = true;
            this.comboBoxUser.Location = new System.Drawing.Point(210, 34);
            this.comboBoxUser.Name = "comboBoxUser";
            this.comboBoxUser.Size = new System.Drawing.Size(70, 20);
            this.comboBoxUser.TabIndex = 27;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 38);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 31;
            this.label8.Text = "分配：";
            // 
            // dataGridViewField
            // 
            this.dataGridViewField.AllowUserToAddRows = false;
            this.dataGridViewField.AllowUserToDeleteRows = false;
            this.dataGridViewField.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewField.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(242)));
            this.dataGridViewField.ColumnHeadersHeight = 27;
            this.dataGridViewField.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cIndex,
            this.c1,
            this.c2});
            this.dataGridViewField.Location = new System.Drawing.Point(4, 60);
            this.dataGridViewField.MultiSelect = false;
            this.dataGridViewField.Name = "dataGridViewField";
            this.dataGridViewField.RowHeadersWidth = 25;
            this.dataGridViewField.RowTemplate.Height = 23;
            this.dataGridViewField.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewField.Size = new System.Drawing.Size(329, 233);
            this.dataGridViewField.TabIndex = 15;
            // 
            // cIndex
            // 
            this.cIndex.DataPropertyName = "index";
            this.cIndex.HeaderText = "顺序号";
            this.cIndex.Name = "cIndex";
            this.cIndex.Width = 50;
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
            this.listViewList.Size = new System.Drawing.Size(259, 54);
            this.listViewList.TabIndex = 4;
            this.listViewList.TileSize = new System.Drawing.Size(230, 18);
            this.listViewList.UseCompatibleStateImageBehavior = false;
            this.listViewList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "工作薄";
            this.columnHeader1.Width = 214;
            // 
            // divThree
            // 
            this.divThree.Controls.Add(this.listViewList);
            this.divThree.Controls.Add(this.label4);
            this.divThree.Controls.Add(this.textBoxExcel);
            this.divThree.Controls.Add(this.buttonSelectExcel);
            this.divThree.Controls.Add(this.label6);
            this.divThree.Location = new System.Drawing.Point(363, 155);
            this.divThree.Name = "divThree";
            this.divThree.Size = new System.Drawing.Size(264, 138);
            this.divThree.TabIndex = 22;
            // 
            // textBoxExcel
            // 
            this.textBoxExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExcel.Location = new System.Drawing.Point(3, 29);
            this.textBoxExcel.Name = "textBoxExcel";
            this.textBoxExcel.Size = new System.Drawing.Size(220, 21);
            this.textBoxExcel.TabIndex = 1;
            // 
            // buttonSelectExcel
            // 
            this.buttonSelectExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectExcel.Location = new System.Drawing.Point(230, 28);
            this.buttonSelectExcel.Name = "buttonSelectExcel";
            this.buttonSelectExcel.Size = new System.Drawing.Size(32, 23);
            this.buttonSelectExcel.TabIndex = 2;
            this.buttonSelectExcel.Text = "...";
            this.buttonSelectExcel.UseVisualStyleBackColor = true;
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
            // labelProcess
            // 
            this.labelProcess.AutoSize = true;
            this.labelProcess.Location = new System.Drawing.Point(12, 319);
            this.labelProcess.Name = "labelProcess";
            this.labelProcess.Size = new System.Drawing.Size(77, 12);
            this.labelProcess.TabIndex = 24;
            this.labelProcess.Text = "进度：未开始";
            // 
            // CustomerImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(242)));
            this.ClientSize = new System.Drawing.Size(651, 338);
            this.Controls.Add(this.labelProcess);
            this.Controls.Add(this.divFour);
            this.Controls.Add(this.divThree);
            this.Controls.Add(this.divTwo);
            this.Controls.Add(this.labelStep);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.divOne);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.UserCannelIpButton_Cancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CustomerImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
            this.Text = "导入向导";
            this.divOne.ResumeLayout(false);
            this.divOne.PerformLayout();
            this.divTwo.ResumeLayout(false);
            this.divTwo.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.divFour.ResumeLayout(false);
            this.divFour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewField)).EndInit();
            this.divThree.ResumeLayout(false);
            this.divThree.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
