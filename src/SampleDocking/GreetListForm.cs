/*
 * Shows greeting entries, which form a tree of folders and files, one page at a time in a grid
 * filtered by name, type and parent folder. The constructor's order matters: getGreetList groups
 * every record by parent id into map, setSearchBox turns map into the indented folder combo,
 * search loads the first page, and check_privi hides actions. Every action that changes data or
 * the page unbinds the grid and calls search, which recomputes the page count, clamps p and
 * rebinds list. Row handlers read list at the grid's row index, so list must stay the grid's
 * DataSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking {
	public partial class GreetListForm :Form {
		/// <summary>
		/// ps is the page size, p the zero-based current page and total_page the page count from
		/// the last search; the previous and next buttons test p against total_page.
		/// </summary>
		private int ps = 20;
                private int p = 0;
                private int total_page = 0;

		/// <summary>
		/// The page of entries bound to the grid; row i of the grid is list[i].
		/// </summary>
		private List<GreetInfo> list = null;

		private GreetDB db = new GreetDB();

		/// <summary>
		/// Used only for the privilege checks in check_privi.
		/// </summary>
		private com.solvetec.crm.cache.CommonDataCache cache=com.solvetec.crm.cache.CommonDataCache.getInstance();

		public GreetListForm() {
			// getGreetList must fill map before setSearchBox builds the folder combo, and both
			// combos need their data sources before search reads SelectedValue.
			InitializeComponent();
                        getGreetList();
                        setSearchBox();
			search();
			check_privi();
		}

		/// <summary>
		/// Each missing privilege hides both the toolbar button and the context menu item for the
		/// same action.
		/// </summary>
		private void check_privi() {
			if (!cache.hasPrivi (2397)) {
				toolNew.Visible = false;
				AddToolStripMenuItem.Visible = false;
			}
			if (!cache.hasPrivi (2398)) {
				toolModify.Visible = false;
				ModifyToolStripMenuItem.Visible = false;
			}
			if (!cache.hasPrivi (2399)) {
				toolDeleteMore.Visible = false;
				ToolBatDelete.Visible = false;
			}
			if (!cache.hasPrivi (2400)) {
				toolDetail.Visible = false;
				DetailToolStripMenuItem.Visible = false;
			}
		}

		public void search() {
			if (list == null) {
				list = new List<GreetInfo> ();
			} else {
				// a new list, not the cleared one the grid showed (Mono keeps the old row position)
				list = new List<GreetInfo> ();
			}
                        string searName = searchBox.Text;
			// Blank or whitespace-only text is passed to the queries as null.
			if (searName == null || searName.Trim().Equals("")) { searName = null;}
                        // Convert.ToInt32 turns a null SelectedValue into 0; the placeholder items
                        // of both combos carry -1.
                        int search_parentid = Convert.ToInt32(comboBoxParentId.SelectedValue);
                        int search_type = Convert.ToInt32(comboBoxType.SelectedValue);
                        List<int> pids=new List<int>();
                        // Only a real folder adds a filter: the folder itself plus every
                        // descendant id found through map. With the placeholder (-1), pids stays
                        // empty.
                        if(search_parentid > 0 ){
                            pids.Add(search_parentid);
                            getChildGreetList(search_parentid,pids);
                        }
                        int total_count = db.getAllCount(pids, search_type, searName);

			// Rounds up, so 45 records at ps 20 give 45 / 20 = 2 plus one for the remainder of 5,
			// which makes 3 pages.
			total_page = total_count / ps;
			if (total_count % ps > 0) {
				total_page++;
			}
			// Keeps p in range after the data shrinks. With 0 records total_page is 0, so p first
			// becomes -1 and the next check resets it to 0.
			if (p > total_page - 1) {
				p = total_page - 1;
			}
			if (p < 0) {
				p = 0;
			}
			// The grid is unbound and the labels updated before the zero-count return, so an empty
			// result leaves an empty grid with correct totals.
			dataGridView_Greet.DataSource = null;
			toolTotalCount.Text = "共:" +  total_count+"条";
			toolTotalPage.Text ="第" + (p + 1) +"页/共" + total_page + "页";
			if(total_count == 0){return;}
                        db.getAllLst(list, pids, search_type, searName, ps, p);

			// supply adds the type label and the parent name, making one database lookup per row.
			foreach (GreetInfo info in list) {
				supply (info);
			}
			dataGridView_Greet.DataSource = list;
			// Columns are looked up by the names of GreetInfo properties that the DataSource
			// binding generates.
			dataGridView_Greet.Columns["id"].Visible = false;
			dataGridView_Greet.Columns["status"].Visible = false;
			dataGridView_Greet.Columns["status_name"].Visible = false;
			dataGridView_Greet.Columns["user_id"].Visible = false;
			// index hands out display positions in order: name, parentid (hidden), type_name,
			// parentid_name, content.
			int index = 0;
			dataGridView_Greet.Columns["name"].HeaderText = "名称";
			dataGridView_Greet.Columns["name"].Width = 100;
			dataGridView_Greet.Columns["name"].DisplayIndex = index++;
			dataGridView_Greet.Columns["parentid"].Visible = false;
			dataGridView_Greet.Columns["parentid"].HeaderText = "上级名称";
			dataGridView_Greet.Columns["parentid"].Width = 70;
			dataGridView_Greet.Columns["parentid"].DisplayIndex = index++;
			dataGridView_Greet.Columns["type"].Visible = false;
			dataGridView_Greet.Columns["type_name"].HeaderText = "类型";
			dataGridView_Greet.Columns["type_name"].Width = 70;
			dataGridView_Greet.Columns["type_name"].DisplayIndex = index++;
			dataGridView_Greet.Columns["parentid_name"].HeaderText = "上级名称";
			dataGridView_Greet.Columns["parentid_name"].Width = 120;
			dataGridView_Greet.Columns["parentid_name"].DisplayIndex = index++;
			dataGridView_Greet.Columns["content"].HeaderText = "内容";
			dataGridView_Greet.Columns["content"].Width = 200;
			dataGridView_Greet.Columns["content"].DisplayIndex = index++;
		}

		void searchButton_Click(object sender, EventArgs e) {
			dataGridView_Greet.DataSource = null;
			// A new search always starts at the first page.
			p = 0;
			search();
		}

		void toolNew_Click(object sender, EventArgs e) {
			GreetModifyForm form = new GreetModifyForm();
			form.Text = "新建常用语";
			form.ShowDialog();
			// The dialog may have added or renamed a folder, so the folder combo is rebuilt before
			// the list is reloaded.
			reloadFolders();
			search();
		}

		void ModifyToolStripMenuItem_Click(object sender, EventArgs e) {
			DataGridViewRow row = dataGridView_Greet.CurrentRow;
			if (row == null) {
				return;
			}
			int index = row.Index;
			// CurrentRow's index maps straight into list, because list is the bound DataSource.
			GreetInfo info = list[index];
			GreetModifyForm form = new GreetModifyForm(info.id);
			form.Text = "修改素材";
			form.ShowDialog();
			reloadFolders();
			search();
		}

		void DeleteToolStripMenuItem_Click(object sender, EventArgs e) {
			if (CrmMessageBox.Show("确认要删除吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes) {
				return;
			}
			DataGridViewRow row = dataGridView_Greet.CurrentRow;
			if (row == null) {
				return;
			}
			int index = row.Index;
			GreetInfo info = list[index];
                        // An entry that still has children is refused after the confirmation.
                        int childCount = db.getChildCount(info.id);
                        if(childCount > 0){
			    CrmMessageBox.Show("该目录下有子文件，不能删除", "提醒窗口");
                            return ;
                        }
			db.delete(info.id);
			dataGridView_Greet.DataSource = null;
			search();
		}

		void toolPrev_Click(object sender, EventArgs e) {
			// Stops at the first page, and stays put when there are no records.
			if (p > 0) {
				p--;
				dataGridView_Greet.DataSource = null;
				search();
			}
		}

		void toolNext_Click(object sender, EventArgs e) {
			// Uses total_page from the last search, so it cannot move past the final page.
			if (p < total_page - 1) {
				p++;
				dataGridView_Greet.DataSource = null;
				search();
			}
		}

		void ToolBatDelete_Click(object sender, EventArgs e) {
			DataGridViewSelectedRowCollection rows = dataGridView_Greet.SelectedRows;
			if (rows == null) {
				return;
			}
			if (CrmMessageBox.Show("确认要删除所选择的常用语吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes) {
				return;
			}
                        //下面判断是否有子文件夹
                        for(int i=0; i<rows.Count; i++){
			      DataGridViewRow row = rows[i];
			      if (row == null) {
				return;
			      }
			      int index = row.Index;
			      GreetInfo info = list[index];
                              int childCount = db.getChildCount(info.id);
                              if(childCount > 0){
			          CrmMessageBox.Show("该目录下有子文件，不能删除", "提醒窗口");
                                  break;
                              }
				db.delete(info.id);
                          
                        }
			dataGridView_Greet.DataSource = null;
			search();
		}
		
		void toolRefresh_Click(object sender, EventArgs e) {
			dataGridView_Greet.DataSource = null;
			// Refresh also returns to the first page.
			p = 0;
			search();
		}
	
		void DetailToolStripMenuItem_Click(object sender, EventArgs e) {
			DataGridViewRow row = dataGridView_Greet.CurrentRow;
			if (row == null) {
				return;
			}
			int index = row.Index;
			GreetInfo info = list[index];
			GreetDetailForm form = new GreetDetailForm(info.id);
			// Opens the read-only detail dialog. Double-clicking the grid calls this handler too.
			form.ShowDialog();
		}

		private void supply(GreetInfo info) {
               // Types 0 and 1 get the same labels as the matching rows of the type combo; any
               // other value gets an empty label.
               switch(info.type){
                    case 0:
                            info.type_name = "文件夹";
                            break;
                    case 1:
                            info.type_name = "文件";
                            break;
                    default:
                            info.type_name = "";
                            break;
                    }
                    info.parentid_name = db.getNameById(info.parentid);
		}

		void dataGridView_Greet_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
			// Leaves 4 px at the right of the row header and draws the 1-based row number there.
			// RowIndex counts within the current page, so numbering restarts at 1 on each page.
			Rectangle headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView_Greet.RowHeadersWidth - 4, e.RowBounds.Height);
			TextRenderer.DrawText( e.Graphics,(e.RowIndex + 1).ToString(),dataGridView_Greet.RowHeadersDefaultCellStyle.Font,headerBounds,dataGridView_Greet.RowHeadersDefaultCellStyle.ForeColor,TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}

		void dataGridView_Greet_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
			// Alternates two row colours, walking list because it holds exactly the bound rows.
			for (int i = 0; i < list.Count; i++) {
				if (i % 2 == 0) {
					dataGridView_Greet.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221,221,221);
				} else {
					dataGridView_Greet.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
				}
			}
		}

    
                //获取常用语列表的目录
                List<GreetInfo> greet_list= new List<GreetInfo>();
               
                /// <summary>
                /// Starts the folder combo with a placeholder of id -1. map[-1] holds the top-level
                /// entries, and add_combobox_item walks each of them depth-first, so children
                /// follow their parent. greet_list is appended to, so callers must reset it first.
                /// </summary>
                private void setSearchBox(){
                   GreetDB gd = new GreetDB();
                   GreetInfo gif = new GreetInfo();
                   gif.id = -1;
                   gif.name = "-初始目录-";
                   greet_list.Add(gif);
                   if(map != null && map.Count > 0 && map.ContainsKey(-1)){
                      List<GreetInfo> lso =(List<GreetInfo>) map[-1];
                      int level_id = 0;
                      if(lso != null && lso.Count > 0){
                        foreach(GreetInfo li in lso){
                          add_combobox_item(li,level_id);
                        }
                       }
                    }
                    this.comboBoxParentId.DataSource=greet_list;
                    this.comboBoxParentId.DisplayMember="name" ;
                    this.comboBoxParentId.ValueMember="id";
                    // The type combo uses a table whose ids (-1 for any, 0, 1) match the type
                    // values that supply labels.
                    System.Data.DataTable dt=new System.Data.DataTable();
                    dt.Columns.Add("id",typeof(int));
                    dt.Columns.Add("value",typeof(string));
                    DataRow row=dt.NewRow();
                    row[0]=-1;
                    row[1]="-选择类型-";
                    dt.Rows.Add(row);
                    row=dt.NewRow();
                    row[0]=0;
                    row[1]="文件夹";
                    dt.Rows.Add(row);
                    row=dt.NewRow();
                    row[0]=1;
                    row[1]="文件";
                    dt.Rows.Add(row);

                    this.comboBoxType.DataSource=dt;
                    this.comboBoxType.DisplayMember="value" ;
                    this.comboBoxType.ValueMember="id";
             }
             /// <summary>
             /// Maps each parent id to the list of its direct children; getGreetList fills it, and
             /// the folder combo and the subtree filter read it.
             /// </summary>
             private Hashtable map = new Hashtable();

             /// <summary>
             /// Rebuilds map and the folder combo after an entry was added or changed, keeping the
             /// chosen folder and type.
             /// </summary>
             private void reloadFolders(){
                   // The selections are read before the combos are rebound, then restored by value
                   // afterwards.
                   object parentid = comboBoxParentId.SelectedValue;
                   object type = comboBoxType.SelectedValue;
                   // getGreetList appends to map and setSearchBox appends to greet_list, so both
                   // must be emptied first or every entry would appear twice.
                   map.Clear();
                   greet_list = new List<GreetInfo>();
                   getGreetList();
                   setSearchBox();
                   comboBoxParentId.SelectedValue = parentid;
                   comboBoxType.SelectedValue = type;
             }
             public void getGreetList(){
                   // This local list shadows the field of the same name, so the grid's page is
                   // untouched.
                   List<GreetInfo> list = new List<GreetInfo>();
                   GreetDB gd = new GreetDB();
                   gd.getAllRecord(list);
                   foreach (GreetInfo one in list) {
                       // When the key already exists, the same list object is taken out, extended
                       // and stored again under its key.
                       if (map.ContainsKey(one.parentid)) {
                           List<GreetInfo> one_list = (List<GreetInfo>)map[one.parentid];
                           one_list.Add(one);
                           map.Remove(one.parentid);
                           map.Add(one.parentid, one_list);
                       } else {
                           List<GreetInfo> one_list = new List<GreetInfo>();
                           one_list.Add(one);
                           map.Add(one.parentid, one_list);
                       }
                   }
                   
             }

             private void add_combobox_item(GreetInfo info, int level_id)
             {
                    // Level 0 gets no prefix. Level 2, for example, gets 2 spaces followed by "
                    // ∟" before the name.
                    string level_blank="";
                    if(level_id != 0){
                        for(int i=0;i<level_id;i++){
                          level_blank+=" ";
                        }
                        level_blank+="    ∟";
                    }
                    // A copy receives the prefixed name, so the entries held in map keep their
                    // plain names.
                    GreetInfo proput = new GreetInfo();
                    proput.id = info.id;
                    proput.name = level_blank+info.name;
                    proput.type = info.type;
                    proput.parentid = info.parentid;
                    proput.content = info.content;
                    greet_list.Add(proput);

                   // Leaves have no key in map; entries with children recurse one level deeper.
                   if(!map.ContainsKey(info.id)){return;}
                   List<GreetInfo> pro_list = (List<GreetInfo>) map[info.id];
                   foreach(GreetInfo li in pro_list) {
                         add_combobox_item(li,level_id+1);
                   }
             }
            /// <summary>
            /// Appends every descendant id depth-first. For folder 5 with children 7 and 8, where 7
            /// has a child 9, list grows from [5] to [5, 7, 9, 8].
            /// </summary>
            public void getChildGreetList(int id, List<int> list) {
                 if (!map.ContainsKey(id)) {
                     return;
                 }
                 List<GreetInfo> glist = (List<GreetInfo>) map[id];
                 foreach(GreetInfo one in glist) {
                     list.Add(one.id);
                     getChildGreetList(one.id, list);
                 }
            }
	   }
}
