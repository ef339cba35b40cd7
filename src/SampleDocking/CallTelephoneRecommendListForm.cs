/*
 * Shows a paged, filterable grid of recommended call records and lets the user delete entries,
 * open the linked customer, or play the call's recording. The constructor builds a
 * parent-to-children group map from the cache. It then fills the department, user and record-type
 * filters from that map, hides the actions the user has no permission for, and loads the first
 * page. Each paging, filter, refresh or delete handler changes the shared page index p or page
 * size ps and then calls search(). search() counts the matches, clamps p, fetches one page into
 * list and binds the grid to it. The row actions turn the grid's row index back into a position in
 * list, so they rely on the grid staying bound to that same list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;


namespace SampleDocking
{
	/// <summary>
    /// 录音列表
	/// </summary>
	public class CallTelephoneRecommendListForm : Form
	{
		
		/// <summary>
		/// Holds the designer-created components, here the context menu, so that Dispose can
		/// release them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DataGridView dataGridView_CallTelephoneRecommend;
		private ToolStrip toolStrip1;
		private ToolStripButton toolPrev;
		private Panel panel1;
		private Button searchButton;
		private TextBox searchBox;
		private Label label1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolNext;
		private Panel panel2;
		private ContextMenuStrip contextMenuStrip_CallTelephoneRecommend;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripLabel toolTotalCount;
		private ToolStripLabel toolTotalPage;
		
		/// <summary>
		/// Rows per page. It starts at 20 and is replaced by the per-page box's TextChanged
		/// handler.
		/// </summary>
		private int ps;
		/// <summary>
		/// Zero-based index of the page being shown. The paging handlers change it and search()
		/// clamps it.
		/// </summary>
		private int p;
		/// <summary>
		/// Page count from the last search(). toolNext_Click uses it as the upper bound.
		/// </summary>
		private int total_page;
		private ToolStripSeparator toolStripSeparator3;
		
		/// <summary>
		/// Rows of the current page. It is created once and cleared on each search(), and the grid
		/// is bound to it, so grid row i is list[i].
		/// </summary>
		private List<CallTelephoneRecommendInfo> list;
		private CallTelephoneRecommendDB db = new CallTelephoneRecommendDB();
		private ToolStripMenuItem ToolBatDelete;
		
		/// <summary>
		/// Keyed by parent_id. Each value is a List&lt;UserGroupInfo&gt; of that parent's direct
		/// children, filled by getGroupList().
		/// </summary>
		public Hashtable map = new Hashtable();
				
		/// <summary>
		/// Data source of the department combo box: the placeholder followed by indented copies of
		/// the groups.
		/// </summary>
		private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
		private CommonDataCache cache = CommonDataCache.getInstance();
		private ToolStripButton toolDeleteMore;
		private ToolStripButton toolRefresh;
		private ToolStripButton toolDetail;
		private ToolStripMenuItem DetailToolStripMenuItem;
		private DateTimePicker dateTimeEnd;
		private DateTimePicker dateTimeBegin;
		private Label label3;
		private Label label2;
		private Label label4;
		private ComboBox comboBoxUserId;
		private ComboBox comboBoxGroup;
		private ToolStripMenuItem ToolStripMenuPlayWav;
		private string ip = "";

        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBox_page;
        private ToolStripLabel toolStripLabel3;
        private ToolStripTextBox toolStripTextBoxNumberPerPage;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripPlayWav;
        private ComboBox comboBoxDocKind;

		/// <summary>
		/// Order matters: the controls must exist before the combo boxes are filled, the group map
		/// must be built before init() reads it, and search() runs last so the filters already hold
		/// their placeholder values.
		/// </summary>
		public CallTelephoneRecommendListForm()
		{
			// Page size 20, first page. total_page stays 0 until search() counts the rows.
			ps = 20;
			p = 0;
			total_page = 0;
			
			InitializeComponent();
			// Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
			System.IntPtr handle = this.dataGridView_CallTelephoneRecommend.Handle;
			getGroupList();
			init();
			check_privi();
            // Host taken from the client configuration when the form is built.
            ip = new ClientConfig().host;
			search();
		}
        
		/// <summary>
		/// Builds map from parent_id to the list of that parent's child groups, so the group tree
		/// can be walked top-down. Groups whose parent_id is 0 form the top level that init()
		/// reads.
		/// </summary>
		public void getGroupList()
		{
			// Iterates a new list filled from the cache's valid groups, in the cache's order.
			List<UserGroupInfo> list = new List<UserGroupInfo>();
            list.AddRange(cache.valid_group_list);

			// Example: A and B with parent 0 and C with parent A give map[0] = [A, B] and map[A] =
			// [C].
			foreach( UserGroupInfo info in list )
			{
				if(map.ContainsKey(info.parent_id))
				{
					//找到该List加入
					List<UserGroupInfo> lst = (List<UserGroupInfo>)map[info.parent_id];
					lst.Add(info);
					// Remove and re-add stores the same list reference under the same key, so the
					// entry ends up with one more child.
					map.Remove(info.parent_id);
					map.Add(info.parent_id,lst);
				}
				else
				{
					List<UserGroupInfo> lst = new List<UserGroupInfo>();
					lst.Add(info);
					map.Add(info.parent_id,lst);
				}
			}
		}
		
		/// <summary>
		/// Appends every descendant of group_id to list, depth-first, not including group_id
		/// itself. A group with no children adds nothing.
		/// </summary>
		public void getChildGroupList(int group_id,List<int> list)
		{
			if( !map.ContainsKey( group_id ) )
				return;
			
			List<UserGroupInfo> list_child = (List<UserGroupInfo>)map[group_id];
			
			// With map[0] = [A, B] and map[A] = [C], calling this for 0 appends A, C, B: each
			// child is followed by all of its own descendants before the next sibling.
			foreach( UserGroupInfo info in list_child )
			{
				list.Add( info.group_id );
				getChildGroupList( info.group_id, list );
			}
		}
		
		/// <summary>
		/// Adds a copy of the group, with its name indented by level_id spaces and a "∟" marker,
		/// and then adds its children one level deeper. For example, level 2 gives "  ∟name". The
		/// copy keeps the prefixed name out of the cached group objects.
		/// </summary>
		private void add_combobox_item(UserGroupInfo info,int level_id )
		{
			string temp = "";
			
			if( level_id != 0 )
			{
				for( int i = 0; i < level_id ; i ++ )
				{
					temp += " ";
				}
				
				temp += "∟";
			}
			
			// Only these fields are carried over to the copy, and group_name gets the prefix.
			UserGroupInfo info_add = new UserGroupInfo();
			
			info_add.group_id = info.group_id;
			info_add.is_stat_score = info.is_stat_score;
			info_add.only_first_deal = info.only_first_deal;
			info_add.order_kind_id = info.order_kind_id;
			info_add.order_kind_name = info.order_kind_name;
			info_add.parent_id = info.parent_id;
			
			info_add.group_name = temp + info.group_name;
			
			this.group_list.Add( info_add );
			
			if( !map.ContainsKey( info.group_id ) )
				return;
			
			List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.group_id];
			
			// Recursing right after adding the parent keeps each child directly below its parent
			// in the combo box, one space deeper.
			foreach( UserGroupInfo info_child in list )
			{
				add_combobox_item( info_child, level_id + 1 );
			}
			
			return;
		}
		
		/// <summary>
		/// Each permission hides both the toolbar button and the matching context-menu entry,
		/// because both are wired to the same handler.
		/// </summary>
		private void check_privi()
		{
			// Only visibility changes. The Click handlers stay wired, so the hidden items simply
			// can't be reached from the UI.
			if( !cache.hasPrivi(21098) )
			{
				toolDeleteMore.Visible = false;
				ToolBatDelete.Visible = false;
			}
			if( !cache.hasPrivi(2110) )
			{
				toolDetail.Visible = false;
				DetailToolStripMenuItem.Visible = false;
			}
			if( !cache.hasPrivi(2111) )
			{
				toolStripPlayWav.Visible = false;
				ToolStripMenuPlayWav.Visible = false;
			}
		}
		
		/// <summary>
		/// The department list starts with a group_id 0 placeholder, which search() treats as no
		/// department filter. Only groups reachable from map[0] are listed.
		/// </summary>
		private void init()
		{
			//init combobox group
			UserGroupInfo new_group_info = new UserGroupInfo();
			
			new_group_info.group_id = 0;
			new_group_info.group_name = "-部门-";
			
			group_list.Add( new_group_info );
			
			if( map!=null && map.Count > 0)
			{
				List<UserGroupInfo> l = (List<UserGroupInfo>)map[0];
				
				// Top-level groups start at level 0, so their names get no indent or marker.
				int temp = 0;
				foreach( UserGroupInfo info in l )
				{
					add_combobox_item( info, temp );
				}
			}
			
			// The list is bound only after it is complete, with group_id as the value search()
			// reads.
			comboBoxGroup.DataSource = this.group_list;
			comboBoxGroup.DisplayMember = "group_name";
			comboBoxGroup.ValueMember = "group_id";
			
			List<UserInfoInfo> u_list = new List<UserInfoInfo>();
			
			UserInfoInfo u_info = new UserInfoInfo();
			u_info.user_id = -1;
			u_info.real_name = "-用户-";
			
			u_list.Add(u_info);
			
			// This user placeholder uses -1. The one built when the department changes uses 0.
			comboBoxUserId.DataSource = u_list;
			comboBoxUserId.DisplayMember = "real_name";
			comboBoxUserId.ValueMember = "user_id";
            
            // The type_id 0 placeholder precedes the cached record types. search() passes the
            // selected type_id, 0 included, to both database calls.
            RecordTypeInfo type_info = new RecordTypeInfo();
            type_info.type_id = 0;
            type_info.type_name= "-选择分类-";
            
            List<RecordTypeInfo> list = new List<RecordTypeInfo>();
            list.Add(type_info);
            list.AddRange(cache.record_type_list);
            comboBoxDocKind.DataSource = list;
            comboBoxDocKind.ValueMember = "type_id";
            comboBoxDocKind.DisplayMember = "type_name";
		}
		
        /// <summary>
        /// Reloads the current page p with the current filters. A blank note box becomes null, and
        /// any filter that can't be read keeps its default.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<CallTelephoneRecommendInfo>();
            }
            else
            {
                list.Clear();
            }

            String notes = searchBox.Text;
            if (notes == null || notes.Trim().Equals(""))
                notes = null;
            
            // If the conversion throws, group_id stays -1 and no department filter is built. A
            // null SelectedValue converts to 0, which also builds none.
            int group_id = -1;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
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
            // Choosing a department also matches all of its sub-departments. With the placeholder,
            // which is 0, the list stays empty.
            List<int> group_list = new List<int>();

            if (group_id > 0)
            {
                UserGroupInfo info = new UserGroupInfo();
                cache.getGroupInfo(group_id, info);
                
                group_list.Add(group_id);
                getChildGroupList(group_id, group_list);
            }

            // Only the date part is kept, as yyyy-MM-dd strings. A failed read leaves null.
            String begin = null;
            try
            {
                DateTime dt_begin = this.dateTimeBegin.Value;
                begin = dt_begin.ToString("yyyy-MM-dd");
            }
            catch (System.Exception)
            {
            }

            String end = null;
            try
            {
                DateTime dt_end = this.dateTimeEnd.Value;
                end = dt_end.ToString("yyyy-MM-dd");
            }
            catch (System.Exception)
            {
            }

            int doc_kind = 0;
            try
            {
                doc_kind = Convert.ToInt32(comboBoxDocKind.SelectedValue);
            }
            catch (Exception)
            {
            }

            // The count and the page fetch get identical filters, so the page math matches the
            // rows that db.search returns.
            int totalCount = db.searchCount(notes, begin, end, group_list, user_id,doc_kind);
            // Ceiling division. For example, 45 rows at 20 per page gives 2 with a remainder of 5,
            // so 3 pages.
            this.total_page = totalCount / ps;

            if (totalCount % ps > 0)
            {
                this.total_page++;
            }

            // Pulls p back to the last page when the count has shrunk, for example after deletes
            // or a page number typed past the end.
            if (p > total_page - 1)
            {
                // With no matching rows total_page is 0, so p becomes -1 and the label reads page
                // 0 of 0.
                p = total_page - 1;
            }
            // The grid is unbound and the labels are updated before the zero-count return, so an
            // empty result shows an empty grid and a zero total.
            dataGridView_CallTelephoneRecommend.DataSource = null;
            toolTotalCount.Text = "共:" + totalCount + "条录音";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            toolStripTextBox_page.Text = (p + 1) + "";

            if (totalCount == 0)
            {
                return;
            }

            // Fills list with page p, holding at most ps rows, for the same filters.
            db.search(notes, begin, end, group_list, user_id, doc_kind,list, ps, p);

            //about display
            foreach (CallTelephoneRecommendInfo info in list)
            {
                info.group_name = cache.getGroupName(info.group_id);
                info.user_name = cache.getUserRealName(info.user_id);
                info.kind_name = cache.getRecordType(info.kind_id);
            }

            // Binding generates one column per public property of CallTelephoneRecommendInfo, and
            // the column lookups by name below depend on that.
            dataGridView_CallTelephoneRecommend.DataSource = list;
            // The column lookups use the property names of CallTelephoneRecommendInfo, so renaming
            // a property changes which column is affected here.
            dataGridView_CallTelephoneRecommend.Columns["recommend_id"].Visible = false;

            {
                // The DisplayIndex values 0 to 5 put the six labelled columns first, in the order
                // below. Any other visible property columns follow them.
                int index = 0;

                dataGridView_CallTelephoneRecommend.Columns["recommend_user_id"].Visible = false;
                dataGridView_CallTelephoneRecommend.Columns["user_id"].Visible = false;
                dataGridView_CallTelephoneRecommend.Columns["group_id"].Visible = false;
                dataGridView_CallTelephoneRecommend.Columns["customer_id"].Visible = false;
                dataGridView_CallTelephoneRecommend.Columns["tel_id"].Visible = false;
                dataGridView_CallTelephoneRecommend.Columns["kind_id"].Visible = false;
                 
                dataGridView_CallTelephoneRecommend.Columns["call_date"].HeaderText = "通话时间";
                dataGridView_CallTelephoneRecommend.Columns["call_date"].Width = 130;
                dataGridView_CallTelephoneRecommend.Columns["call_date"].DisplayIndex = index++;

                dataGridView_CallTelephoneRecommend.Columns["customer_name"].HeaderText = "客户名";
                dataGridView_CallTelephoneRecommend.Columns["customer_name"].Width = 80;
                dataGridView_CallTelephoneRecommend.Columns["customer_name"].DisplayIndex = index++;

                dataGridView_CallTelephoneRecommend.Columns["group_name"].HeaderText = "部门";
                dataGridView_CallTelephoneRecommend.Columns["group_name"].Width = 90;
                dataGridView_CallTelephoneRecommend.Columns["group_name"].DisplayIndex = index++;

                dataGridView_CallTelephoneRecommend.Columns["user_name"].HeaderText = "归属人";
                dataGridView_CallTelephoneRecommend.Columns["user_name"].Width = 70;
                dataGridView_CallTelephoneRecommend.Columns["user_name"].DisplayIndex = index++;

                dataGridView_CallTelephoneRecommend.Columns["kind_name"].HeaderText = "录音类别";
                dataGridView_CallTelephoneRecommend.Columns["kind_name"].Width = 70;
                dataGridView_CallTelephoneRecommend.Columns["kind_name"].DisplayIndex = index++;

                dataGridView_CallTelephoneRecommend.Columns["notes"].HeaderText = "备注";
                dataGridView_CallTelephoneRecommend.Columns["notes"].Width = 200;
                dataGridView_CallTelephoneRecommend.Columns["notes"].DisplayIndex = index++;
            }
        }
		
		private void searchButton_Click(object sender, EventArgs e)
		{
			dataGridView_CallTelephoneRecommend.DataSource = null;
			// A new search starts again from the first page.
			p = 0;
			search();
		}
		
		private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Acts on the current row only and deletes it without asking for confirmation.
			DataGridViewRow row = dataGridView_CallTelephoneRecommend.CurrentRow;
			if( row == null )
				return;
			
			// The row index is used as the position in list, which the grid is bound to.
			int index = row.Index;
			
			CallTelephoneRecommendInfo info = (CallTelephoneRecommendInfo)list[index];
			
			// After the delete, search() reloads the same page. If that page is now past the end,
			// search() pulls p back.
			db.delete(info.recommend_id);
			dataGridView_CallTelephoneRecommend.DataSource = null; 
			search();
		}

		private void toolPrev_Click(object sender, EventArgs e)
		{
			// Keeps p at 0 or above. On the first page the click does nothing.
			if (p > 0)
			{
				p--;
				dataGridView_CallTelephoneRecommend.DataSource = null;
				search();
			}
		}

		private void toolNext_Click(object sender, EventArgs e)
		{
			// Example: with total_page 3, p can go up to 2, so the last click from page 2 does
			// nothing.
			if (p < total_page - 1)
			{
				p++;
				dataGridView_CallTelephoneRecommend.DataSource = null;
				search();
			}
		}

		/// <summary>
		/// Handles both the toolbar button and the menu item. It removes the recommendation for
		/// every selected row after confirmation, then reloads the page.
		/// </summary>
		private void ToolBatDelete_Click(object sender, EventArgs e)
		{
			// The grid uses FullRowSelect, so this holds every selected row.
			DataGridViewSelectedRowCollection rows = this.dataGridView_CallTelephoneRecommend.SelectedRows;
			
			if( rows == null )
				return;
				
			if (CrmMessageBox.Show("你确认要将所选择的通话取消推荐吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
				
			// All deletes run before the reload, so list still lines up with the grid rows while
			// this loop looks them up.
			for( int i = 0; i < rows.Count; i ++ )
			{
				DataGridViewRow row = rows[i];
				
				if( row == null )
					return;
				
				int index = row.Index;
				CallTelephoneRecommendInfo info = (CallTelephoneRecommendInfo)list[index];
				
				db.delete(info.recommend_id);
			}
			
			// One reload after the whole batch. It also clamps p if the page has emptied.
			dataGridView_CallTelephoneRecommend.DataSource = null; 
			search();
		}
		
		private void toolRefresh_Click(object sender, EventArgs e)
		{
			dataGridView_CallTelephoneRecommend.DataSource = null;
			p = 0;
			search();
		}
		
		private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Uses the current row, so only one record is opened even when several rows are
			// selected.
			DataGridViewRow row = dataGridView_CallTelephoneRecommend.CurrentRow;

			if( row == null )
				return;
			
			int index = row.Index;
			CallTelephoneRecommendInfo info = (CallTelephoneRecommendInfo)list[index];

			// Records with no customer (customer_id 0 or less) open nothing.
			if(info.customer_id > 0)
			{
				// Each click opens a new non-modal detail window for the record's customer.
				CustomerDetailForm2 frm = new CustomerDetailForm2(info.customer_id);
				frm.Text = "客户详情";
				frm.Show();
			}
		}
		
		private void toolStripPlayWav_Click(object sender, EventArgs e)
		{
			DataGridViewRow row = dataGridView_CallTelephoneRecommend.CurrentRow;
			
			if( row == null )
				return;
			
			int index = row.Index;
			CallTelephoneRecommendInfo info = (CallTelephoneRecommendInfo)list[index];
			
			// A tel_id of 0 means there is no linked call to play.
			if( info.tel_id == 0 )
				return;
			
			// This local db is a CallTelphoneDB and hides the form's CallTelephoneRecommendDB
			// field inside this method.
			CallTelphoneInfo tel_info = new CallTelphoneInfo();
			CallTelphoneDB db = new CallTelphoneDB();
			
			db.get( info.tel_id, tel_info );
			
			// The call record is loaded first. An empty wav_file means it has no recording, so the
			// user is told and nothing is played.
			if( tel_info.wav_file.Equals("") )
			{
				CrmMessageBox.Show("没有对应的录音文件，不能播放", "提醒窗口", MessageBoxButtons.OK);
				return;
			}
			
			// Plays the recording from the loaded call record's server_id, tel_id and wav_file.
			RecordPlayer.play( tel_info.server_id, tel_info.tel_id, tel_info.wav_file );
		}
		
		private void toolStripButtonDownload_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Refills the user list with the members of the chosen department. The placeholder
		/// department leaves only the "-用户-" entry.
		/// </summary>
		private void comboBoxGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// If the conversion fails, group_id stays 0 and only the placeholder user is offered.
			int group_id = 0;
			
			try
			{
				group_id = Convert.ToInt32( comboBoxGroup.SelectedValue );
			}
			catch( Exception )
			{
			}
			
			List<UserInfoInfo> l = new List<UserInfoInfo>();
			
			{
				UserInfoInfo info = new UserInfoInfo();
				info.user_id = 0;
				info.real_name = "-用户-";
				
				l.Add( info );
			}
			
			if( group_id > 0 )
			{
				// The cached users for the chosen group_id are appended after the placeholder.
				List<UserInfoInfo> l2 = cache.getUserListByGroup( group_id );
				
				l.AddRange( l2 );
			}
			
			// Rebinding selects the first item, so changing the department resets the user filter
			// to its placeholder.
			comboBoxUserId.DataSource = l;
			comboBoxUserId.DisplayMember = "real_name";
			comboBoxUserId.ValueMember = "user_id";
		}

		/// <summary>
		/// Shades alternate rows. Even indexes are grey and odd ones AliceBlue.
		/// </summary>
		private void dataGridView_CallTelephoneRecommend_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
		    // Runs after each binding and colours the rows by index, so the shading is applied
		    // again after every search().
		    for( int i = 0; i < list.Count; i ++ )
			{
		       if(i % 2==0){  
                  dataGridView_CallTelephoneRecommend.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);   
		       }else{  
                  dataGridView_CallTelephoneRecommend.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;   
                } 
			}
		}
		//跳转
		private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter moves to a page. Typing alone changes nothing.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // The box shows a 1-based page number, while p is 0-based. Text that isn't a
                    // number leaves p unchanged. Numbers too large are clamped inside search().
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
                }
                catch (Exception ex)
                {
                    return;
                }
                // A page number of zero or below goes to the first page.
                if (p < 0)
                    p = 0;
                // Uses the current filters and ps. search() clamps p when it is past the last
                // page.
                search();
            }
        }

        private void toolStripTextBoxNumberPerPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A new page size takes effect here and restarts from the first page, because the
                // page count changes.
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// This only stores the page size. Results reload when Enter is pressed. A value of zero or
        /// below, or one that can't be converted, falls back to Config.CUSTOMER_NUMBER_PER_PAGE.
        /// </summary>
        private void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs e)
        {
            // When Tools.IsNumber rejects the text, ps keeps its previous value.
            if (!Tools.IsNumber(toolStripTextBoxNumberPerPage.Text))
                return;
            try
            {
                // MaxLength 6 keeps the typed value at six characters, so a plain number fits an
                // int.
                ps = Convert.ToInt32(toolStripTextBoxNumberPerPage.Text);
            }
            catch (Exception ex)
            {
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }
            if (ps <= 0)
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
        }

        private void dataGridView_CallTelephoneRecommend_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report -1 for their row or column index, so right-clicks on headers are
            // ignored.
            if (e.Button == MouseButtons.Right
                && e.ColumnIndex > -1
                && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection rows = dataGridView_CallTelephoneRecommend.SelectedRows;
                // A right-click keeps an existing multi-row selection so that a batch delete still
                // covers all of it.
                if (rows.Count > 1)
                    return;
                // Otherwise the clicked row becomes current, so the context menu acts on that row.
                dataGridView_CallTelephoneRecommend.CurrentCell = dataGridView_CallTelephoneRecommend[e.ColumnIndex, e.RowIndex];
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is null if InitializeComponent never ran, hence the check.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Builds the layout. The filter panel is docked at the top, the paging toolbar at the
		/// bottom, and panel2 fills the rest with the grid. The toolbar delete button and the menu
		/// delete item are both wired to ToolBatDelete_Click, and the two play entries to
		/// toolStripPlayWav_Click. Because panel2 is added before the top and bottom controls, it
		/// only gets the space left between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallTelephoneRecommendListForm));
			this.dataGridView_CallTelephoneRecommend = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip_CallTelephoneRecommend = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuPlayWav = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripPlayWav = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_page = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxNumberPerPage = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxDocKind = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelephoneRecommend)).BeginInit();
			this.contextMenuStrip_CallTelephoneRecommend.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView_CallTelephoneRecommend
			// 
			this.dataGridView_CallTelephoneRecommend.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.dataGridView_CallTelephoneRecommend.ColumnHeadersHeight = 27;
			this.dataGridView_CallTelephoneRecommend.ContextMenuStrip = this.contextMenuStrip_CallTelephoneRecommend;
			this.dataGridView_CallTelephoneRecommend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_CallTelephoneRecommend.Location = new System.Drawing.Point(0, 0);
			this.dataGridView_CallTelephoneRecommend.Name = "dataGridView_CallTelephoneRecommend";
			this.dataGridView_CallTelephoneRecommend.ReadOnly = true;
			this.dataGridView_CallTelephoneRecommend.RowHeadersWidth = 25;
			this.dataGridView_CallTelephoneRecommend.RowTemplate.Height = 23;
			this.dataGridView_CallTelephoneRecommend.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_CallTelephoneRecommend.Size = new System.Drawing.Size(952, 249);
			this.dataGridView_CallTelephoneRecommend.TabIndex = 0;
			this.dataGridView_CallTelephoneRecommend.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CallTelephoneRecommend_CellMouseDown);
			this.dataGridView_CallTelephoneRecommend.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CallTelephoneRecommend_DataBindingComplete);
			// 
			// contextMenuStrip_CallTelephoneRecommend
			// 
			this.contextMenuStrip_CallTelephoneRecommend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.ToolBatDelete,this.DetailToolStripMenuItem,this.ToolStripMenuPlayWav});
			this.contextMenuStrip_CallTelephoneRecommend.Name = "contextMenuStrip_CallTelephoneRecommend";
			this.contextMenuStrip_CallTelephoneRecommend.Size = new System.Drawing.Size(125, 70);
			// 
			// ToolBatDelete
			// 
			this.ToolBatDelete.Name = "ToolBatDelete";
			this.ToolBatDelete.Size = new System.Drawing.Size(124, 22);
			this.ToolBatDelete.Text = "删除";
			this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
			//
			// DetailToolStripMenuItem
			//
			this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
			this.DetailToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.DetailToolStripMenuItem.Text = "详情";
			this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
			//
			// ToolStripMenuPlayWav
			//
			this.ToolStripMenuPlayWav.Name = "ToolStripMenuPlayWav";
			this.ToolStripMenuPlayWav.Size = new System.Drawing.Size(124, 22);
			this.ToolStripMenuPlayWav.Text = "播放录音";
			this.ToolStripMenuPlayWav.Click += new System.EventHandler(this.toolStripPlayWav_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolTotalCount,
									this.toolStripSeparator3,
									this.toolTotalPage,
									this.toolStripSeparator2,
									this.toolDeleteMore,
									this.toolDetail,
									this.toolStripPlayWav,
									this.toolRefresh,
									this.toolStripSeparator1,
									this.toolPrev,
									this.toolNext,
                                    this.toolStripLabel2,
                                    this.toolStripTextBox_page,
                                    this.toolStripLabel3,
                                    this.toolStripTextBoxNumberPerPage,
                                    this.toolStripLabel1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 308);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(952, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolTotalCount
			// 
			this.toolTotalCount.Name = "toolTotalCount";
			this.toolTotalCount.Size = new System.Drawing.Size(83, 22);
			this.toolTotalCount.Text = "record count";

			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolTotalPage
			// 
			this.toolTotalPage.Name = "toolTotalPage";
			this.toolTotalPage.Size = new System.Drawing.Size(38, 22);
			this.toolTotalPage.Text = "page";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolDeleteMore
			// 
			this.toolDeleteMore.Name = "toolDeleteMore";
			this.toolDeleteMore.Size = new System.Drawing.Size(36, 22);
			this.toolDeleteMore.Text = "删除";
			this.toolDeleteMore.Click += new System.EventHandler(this.ToolBatDelete_Click);
			// 
			// toolDetail
			// 
			this.toolDetail.Name = "toolDetail";
			this.toolDetail.Size = new System.Drawing.Size(36, 22);
			this.toolDetail.Text = "详情";
			this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
			// 
			// toolStripPlayWav
			// 
			this.toolStripPlayWav.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripPlayWav.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPlayWav.Image")));
			this.toolStripPlayWav.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripPlayWav.Name = "toolStripPlayWav";
			this.toolStripPlayWav.Size = new System.Drawing.Size(60, 22);
			this.toolStripPlayWav.Text = "播放录音";
			this.toolStripPlayWav.Click += new System.EventHandler(this.toolStripPlayWav_Click);
			// 
			// toolRefresh
			// 
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new System.Drawing.Size(36, 22);
			this.toolRefresh.Text = "刷新";
			this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolPrev
			// 
			this.toolPrev.Name = "toolPrev";
			this.toolPrev.Size = new System.Drawing.Size(36, 22);
			this.toolPrev.Text = "上页";
			this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
			// 
			// toolNext
			// 
			this.toolNext.Name = "toolNext";
			this.toolNext.Size = new System.Drawing.Size(36, 22);
			this.toolNext.Text = "下页";
			this.toolNext.Click += new System.EventHandler(this.toolNext_Click);
            
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel2.Text = "第";
            // 
            // toolStripTextBox_page
            // 
            this.toolStripTextBox_page.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_page.Name = "toolStripTextBox_page";
            this.toolStripTextBox_page.Size = new System.Drawing.Size(30, 25);
            this.toolStripTextBox_page.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_page_KeyDown);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel3.Text = "页";
            // 
            // toolStripTextBoxNumberPerPage
            // 
            this.toolStripTextBoxNumberPerPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxNumberPerPage.MaxLength = 6;
            this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
            this.toolStripTextBoxNumberPerPage.Size = new System.Drawing.Size(30, 25);
            this.toolStripTextBoxNumberPerPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxNumberPerPage_KeyDown);
            this.toolStripTextBoxNumberPerPage.TextChanged += new System.EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel1.Text = "条/页";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.panel1.Controls.Add(this.comboBoxDocKind);
			this.panel1.Controls.Add(this.comboBoxUserId);
			this.panel1.Controls.Add(this.comboBoxGroup);
			this.panel1.Controls.Add(this.dateTimeEnd);
			this.panel1.Controls.Add(this.dateTimeBegin);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.searchBox);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(952, 59);
			this.panel1.TabIndex = 3;
			// 
			// comboBoxDocKind
			// 
			this.comboBoxDocKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDocKind.FormattingEnabled = true;
			this.comboBoxDocKind.Location = new System.Drawing.Point(677, 20);
			this.comboBoxDocKind.Name = "comboBoxDocKind";
			this.comboBoxDocKind.Size = new System.Drawing.Size(99, 20);
			this.comboBoxDocKind.TabIndex = 6;
			// 
			// comboBoxUserId
			// 
			this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUserId.FormattingEnabled = true;
			this.comboBoxUserId.Location = new System.Drawing.Point(296, 20);
			this.comboBoxUserId.Name = "comboBoxUserId";
			this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
			this.comboBoxUserId.TabIndex = 3;
			// 
			// comboBoxGroup
			// 
			this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroup.FormattingEnabled = true;
			this.comboBoxGroup.Location = new System.Drawing.Point(176, 20);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new System.Drawing.Size(112, 20);
			this.comboBoxGroup.TabIndex = 2;
			this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(581, 20);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
			this.dateTimeEnd.TabIndex = 5;
			// 
			// dateTimeBegin
			// 
			this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
			this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeBegin.Location = new System.Drawing.Point(454, 20);
			this.dateTimeBegin.Name = "dateTimeBegin";
			this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
			this.dateTimeBegin.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(557, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "到：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(393, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "通话时间：";
			// 
			// searchButton
			// 
			this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.searchButton.ForeColor = System.Drawing.Color.White;
			this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.searchButton.Location = new System.Drawing.Point(784, 19);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 7;
			this.searchButton.Text = "搜索";
			this.searchButton.UseVisualStyleBackColor = false;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// searchBox
			// 
			this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchBox.Location = new System.Drawing.Point(61, 20);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(73, 21);
			this.searchBox.TabIndex = 1;
			this.searchBox.WordWrap = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(140, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "归属：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "备注：";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridView_CallTelephoneRecommend);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 59);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(952, 249);
			this.panel2.TabIndex = 4;
			// 
			// CallTelephoneRecommendListForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.ClientSize = new System.Drawing.Size(952, 333);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CallTelephoneRecommendListForm";
			this.Text = "CallTelephoneRecommend List";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelephoneRecommend)).EndInit();
			this.contextMenuStrip_CallTelephoneRecommend.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
