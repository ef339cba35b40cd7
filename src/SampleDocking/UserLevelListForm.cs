/*
 * Shows user levels one page at a time in a read-only grid, with search, paging and new, modify,
 * delete and refresh actions. The constructor fixes the page size at 20 and hides the actions that
 * cache.hasPrivi denies, then calls search. search counts the matches, works out the page count,
 * clamps p, updates the toolbar labels and binds one page of rows. Every handler sets p (first
 * page, next or previous page, or unchanged after a delete), unbinds the grid and calls search
 * again. Modify and delete find their record by using the grid's current row index as an index
 * into list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
	public class UserLevelListForm : Form
	{
		/// <summary>
		/// total_page is written only by search and read by ToolNextClick, so the next-page bound
		/// reflects the last search.
		/// </summary>
		private int ps,p,total_page;
		private List<UserLevelInfo> list;
		private UserLevelDB db;
		private IContainer components;
		private DataGridView dataGridView_UserLevel;
		private ToolStrip toolStrip1;
		private Panel panel1;
		private Button searchButton;
		private TextBox searchBox;
		private Label label1;
		private ToolStripButton toolNew;
		private ToolStripButton toolDelete;
		private Panel panel2;
		private ContextMenuStrip contextMenuStrip_UserLevel;
		private ToolStripMenuItem AddToolStripMenuItem;
		private ToolStripMenuItem DeleteToolStripMenuItem;
		private ToolStripMenuItem ModifyToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripLabel toolTotalCount;
		private ToolStripLabel toolTotalPage;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolModify;
		private ToolStripButton toolRefresh;
		/// <summary>
		/// Taken from the shared getInstance and used here only for the privilege checks in
		/// check_privi.
		/// </summary>
		private CommonDataCache cache=CommonDataCache.getInstance();
		/// <summary>
		/// InitializeComponent must run before check_privi and search, since both touch controls it
		/// creates; ps is the page size, p the zero-based page index.
		/// </summary>
		public UserLevelListForm()
		{
			ps=20;
			p=0;
			total_page=0;
			db=new UserLevelDB();
			InitializeComponent();
			// Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
			System.IntPtr handle = this.dataGridView_UserLevel.Handle;
			check_privi();
			search();
		}
		
		/// <summary>
		/// Each permission hides both the toolbar button and the context-menu item, because both
		/// are wired to the same handler and either would still reach the action.
		/// </summary>
		void check_privi()
		{	
			//新建
			if(!cache.hasPrivi(2379))
			{
				toolNew.Visible=false;
				this.AddToolStripMenuItem.Visible=false;
			}
			//修改
			if(!cache.hasPrivi(2380))
			{
				this.toolModify.Visible=false;
				this.ModifyToolStripMenuItem.Visible=false;
			}
			//删除
			if(!cache.hasPrivi(2381))
			{
				this.toolDelete.Visible=false;
				this.DeleteToolStripMenuItem.Visible=false;
			}
		}
		
		public void search()
		{
			// The grid is bound to this same list instance, so it is refilled in place rather than
			// replaced.
			if(list==null)
			{
				list=new List<UserLevelInfo>();
			}
			else
			{
				list=new List<UserLevelInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
			}
			string search=searchBox.Text;
			// A blank or whitespace-only search box becomes null, which searchCount and search
			// receive as the no-filter value.
			if(search==null||search.Trim().Equals(""))
			{
				search=null;
			}
			
			// count decides both the page total and whether db.search is called at all.
			int count=db.searchCount(search);
			
			// Round up to whole pages: 41 records at 20 per page gives 2 full pages plus a
			// remainder of 1, so 3 pages.
			total_page=count/ps;
			if(count%ps>0)
			{
				total_page++;
			}
			
			// Keeps p on the last page when the result shrinks, such as after a delete. With zero
			// records total_page is 0, so p becomes -1.
			if(p>(total_page-1))
			{
				p=total_page-1;
			}
			
			// Unbinding before the list is refilled keeps the grid from showing the list while it
			// changes. On zero records the grid stays unbound.
			this.dataGridView_UserLevel.DataSource=null;
			
			this.toolTotalCount.Text="共:"+count+"条记录";
			
			this.toolTotalPage.Text="当前第"+(p+1)+"页/共"+total_page+"页";
			
			if(count==0)
			{
				return;
			}
			
			// list is read right after this call, so db.search must put page p's rows, at most ps
			// of them, into the list it is given.
			db.search(search,list,ps,p);
			
			// Only the value 1 gets display text; any other value keeps whatever
			// disable_alloc_customer_str already holds.
			foreach(UserLevelInfo info in list)
			{
				if(info.disable_alloc_customer==1)
				{
					info.disable_alloc_customer_str="是";
				}
			}
			
			this.dataGridView_UserLevel.DataSource=list;
			
			this.dataGridView_UserLevel.Columns["level_id"].Visible=false;
			this.dataGridView_UserLevel.Columns["promote_to_level"].Visible=false;
			this.dataGridView_UserLevel.Columns["how_many_days_promote"].Visible=false;
			
			// Each column's DisplayIndex is taken in turn, so level_name is shown at 0,
			// alloc_scale at 1 and disable_alloc_customer_str at 2.
			int index=0;
			
			this.dataGridView_UserLevel.Columns["level_name"].HeaderText="角色名称";
			this.dataGridView_UserLevel.Columns["level_name"].Width=80;
			this.dataGridView_UserLevel.Columns["level_name"].DisplayIndex=index++;
			
			this.dataGridView_UserLevel.Columns["alloc_scale"].HeaderText="客户分配比例";
			this.dataGridView_UserLevel.Columns["alloc_scale"].Width=90;
			this.dataGridView_UserLevel.Columns["alloc_scale"].DisplayIndex=index++;
			
			// The numeric flag is hidden and its text form, filled in the loop above, is shown in
			// its place.
			this.dataGridView_UserLevel.Columns["disable_alloc_customer"].Visible=false;
			this.dataGridView_UserLevel.Columns["disable_alloc_customer_str"].HeaderText="是否禁止分配客户";
			this.dataGridView_UserLevel.Columns["disable_alloc_customer_str"].Width=110;
			this.dataGridView_UserLevel.Columns["disable_alloc_customer_str"].DisplayIndex=index++;
		}
		
		void SearchButtonClick(object sender, EventArgs e)
		{	
			// A new filter can yield fewer pages than before, so paging restarts at the first
			// page.
			this.dataGridView_UserLevel.DataSource=null;
			p=0;
			search();
		}
		
		void ToolNewClick(object sender, EventArgs e)
		{
			UserLevelModifyForm f=new UserLevelModifyForm();
			f.Text="new UserLevel";
			f.ShowDialog();
			// Runs whether the dialog was confirmed or cancelled, and returns to page 0.
			toolRefresh_Click(null,null);
		}
		
		void ModifyToolStripMenuItemClick(object sender, EventArgs e)
		{
			DataGridViewRow currentRow=dataGridView_UserLevel.CurrentRow;
			if(currentRow==null)
			{
				return;
			}
			int selectedIndex=currentRow.Index;
			// Grid row index is used directly as the list index, so row order must match list
			// order.
			UserLevelInfo ret=list[selectedIndex];
			
			// Editing passes the selected level_id, while ToolNewClick uses the parameterless
			// constructor.
			UserLevelModifyForm f=new UserLevelModifyForm(ret.level_id);
			f.ShowDialog();
			
			// Reloads from the first page after the edit dialog closes.
			toolRefresh_Click(null,null);
		}
		
		void DeleteToolStripMenuItemClick(object sender, EventArgs e)
		{
			DataGridViewRow currentRow=dataGridView_UserLevel.CurrentRow;
			if(currentRow==null)
			{
				return;
			}
			// Nothing is deleted unless the user answers Yes.
			DialogResult drs=CrmMessageBox.Show("你确认要删除所选择的等级吗？","删除确认",MessageBoxButtons.YesNo);
			if(drs!=DialogResult.Yes)
			{
				return;
			}
			// The row is read only after confirmation, and the list is then reloaded without
			// resetting p.
			int selectedIndex=currentRow.Index;
			
			UserLevelInfo ret=list[selectedIndex];

			// After this call, search clamps p, so deleting the only row on the last page moves
			// back one page (p=2 with 41 records becomes p=1 once 40 remain).
			this.db.delete(ret.level_id);
			
			this.dataGridView_UserLevel.DataSource=null;
			
			search();
		}
		
		void ToolPrevClick(object sender, EventArgs e)
		{
			// Stops at the first page. p can be -1 after an empty result, and this check also
			// leaves that value alone.
			if(p>0)
			{
				p--;
				this.dataGridView_UserLevel.DataSource=null;
				search();
			}
		}
		
		void ToolNextClick(object sender, EventArgs e)
		{
			// With total_page=3, p can rise only to 2. With total_page=0 the bound is -1, so
			// nothing happens.
			if(p<(total_page-1))
			{
				p++;
				this.dataGridView_UserLevel.DataSource=null;
				search();
			}
		}
		
		void toolRefresh_Click(object sender, EventArgs e)
		{
			this.dataGridView_UserLevel.DataSource=null;
			p=0;
			 search();
		}
		
		/// <summary>
		/// A right-click moves the current row to the clicked cell so the context menu acts on that
		/// row. When several rows are selected, that selection is left untouched.
		/// </summary>
		void DataGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header cells report an index of -1, so right-clicks on row or column headers do not
			// move the current cell.
			if(e.Button==MouseButtons.Right&&e.ColumnIndex>-1&&e.RowIndex>-1)
			{
				DataGridViewSelectedRowCollection list=dataGridView_UserLevel.SelectedRows;
				if(list.Count>1)
				{
					return;
				}
				dataGridView_UserLevel.CurrentCell = dataGridView_UserLevel[e.ColumnIndex, e.RowIndex];
			}
		}
		
		void DataGridViewDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Colours as many rows as the list holds, which assumes the grid has one row per list
			// entry.
			for(int i=0;i<list.Count;i++)
			{
				// Alternating shading: even indices (row 0, 2, ...) get gray and odd indices get
				// AliceBlue.
				if((i%2)==0)
				{
					dataGridView_UserLevel.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221,221,221);
				}
				else
				{
					dataGridView_UserLevel.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
				}
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			// components owns the context menu, which is built with this container, so disposing
			// it also disposes the menu.
			if(disposing&&components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the layout. Docking runs from the last control added, so toolStrip1 takes the
		/// bottom edge first, panel1 then takes the top, and panel2, holding the grid, fills what
		/// is left.
		/// </summary>
		private void InitializeComponent()
		{
			this.components=new Container();
			ComponentResourceManager resources=new ComponentResourceManager(typeof(UserLevelListForm));
			this.dataGridView_UserLevel=new DataGridView();
			this.contextMenuStrip_UserLevel=new ContextMenuStrip(this.components);
			this.AddToolStripMenuItem=new ToolStripMenuItem();
			this.DeleteToolStripMenuItem=new ToolStripMenuItem();
			this.ModifyToolStripMenuItem=new ToolStripMenuItem();
			this.toolStrip1=new ToolStrip();
			this.toolTotalCount=new ToolStripLabel();
			this.toolStripSeparator3=new ToolStripSeparator();
			this.toolTotalPage=new ToolStripLabel();
			this.toolStripSeparator2=new ToolStripSeparator();
			this.toolNew=new ToolStripButton();
			this.toolDelete=new ToolStripButton();
			this.toolModify=new ToolStripButton();
			this.toolRefresh=new ToolStripButton();
			this.panel1=new Panel();
			this.searchBox=new TextBox();
			this.searchButton=new Button();
			this.label1=new Label();
			this.panel2=new Panel();
			((ISupportInitialize)this.dataGridView_UserLevel).BeginInit();
			this.contextMenuStrip_UserLevel.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView_UserLevel
			// 
			this.dataGridView_UserLevel.BackgroundColor=Color.FromArgb(239,239,242);
			this.dataGridView_UserLevel.ColumnHeadersHeight=27;
			this.dataGridView_UserLevel.ContextMenuStrip=this.contextMenuStrip_UserLevel;
			this.dataGridView_UserLevel.Dock=DockStyle.Fill;
			this.dataGridView_UserLevel.Location=new Point(0,0);
			this.dataGridView_UserLevel.Name="dataGridView_UserLevel";
			this.dataGridView_UserLevel.ReadOnly=true;
			this.dataGridView_UserLevel.RowHeadersWidth=25;
			this.dataGridView_UserLevel.RowTemplate.Height=23;
			this.dataGridView_UserLevel.SelectionMode=DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_UserLevel.Size=new Size(473,249);
			this.dataGridView_UserLevel.TabIndex=0;
			this.dataGridView_UserLevel.CellMouseDown+=new DataGridViewCellMouseEventHandler(this.DataGridViewCellMouseDown);
			this.dataGridView_UserLevel.DataBindingComplete+=new DataGridViewBindingCompleteEventHandler(this.DataGridViewDataBindingComplete);
			// 
			// contextMenuStrip_UserLevel
			// 
			this.contextMenuStrip_UserLevel.Items.AddRange(new ToolStripItem[] {
				this.AddToolStripMenuItem,
				this.DeleteToolStripMenuItem,
				this.ModifyToolStripMenuItem});
			this.contextMenuStrip_UserLevel.Name="contextMenuStrip_UserLevel";
			this.contextMenuStrip_UserLevel.Size=new Size(101,70);
			// 
			// AddToolStripMenuItem
			// 
			this.AddToolStripMenuItem.Name="AddToolStripMenuItem";
			this.AddToolStripMenuItem.Size=new Size(100,22);
			this.AddToolStripMenuItem.Text="新建";
			this.AddToolStripMenuItem.Click+=new EventHandler(this.ToolNewClick);
			// 
			// DeleteToolStripMenuItem
			// 
			this.DeleteToolStripMenuItem.Name="DeleteToolStripMenuItem";
			this.DeleteToolStripMenuItem.Size=new Size(100,22);
			this.DeleteToolStripMenuItem.Text="删除";
			this.DeleteToolStripMenuItem.Click+=new EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// ModifyToolStripMenuItem
			// 
			this.ModifyToolStripMenuItem.Name="ModifyToolStripMenuItem";
			this.ModifyToolStripMenuItem.Size=new Size(100,22);
			this.ModifyToolStripMenuItem.Text="修改";
			this.ModifyToolStripMenuItem.Click+=new EventHandler(this.ModifyToolStripMenuItemClick);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor=Color.White;
			this.toolStrip1.Dock=DockStyle.Bottom;
			this.toolStrip1.GripStyle=ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolTotalCount,
				this.toolStripSeparator3,
				this.toolTotalPage,
				this.toolStripSeparator2,
				this.toolNew,
				this.toolDelete,
				this.toolModify,
				this.toolRefresh});
			this.toolStrip1.Location=new Point(0,308);
			this.toolStrip1.Name="toolStrip1";
			this.toolStrip1.Padding=new Padding(4,0,1,0);
			this.toolStrip1.RenderMode=ToolStripRenderMode.Professional;
			this.toolStrip1.Size=new Size(473,25);
			this.toolStrip1.TabIndex=2;
			this.toolStrip1.Text="toolStrip1";
			// 
			// toolTotalCount
			// 
			this.toolTotalCount.Name="toolTotalCount";
			this.toolTotalCount.Size=new Size(83,22);
			this.toolTotalCount.Text="record count";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name="toolStripSeparator3";
			this.toolStripSeparator3.Size=new Size(6,25);
			// 
			// toolTotalPage
			// 
			this.toolTotalPage.Name="toolTotalPage";
			this.toolTotalPage.Size=new Size(38,22);
			this.toolTotalPage.Text="page";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name="toolStripSeparator2";
			this.toolStripSeparator2.Size=new Size(6,25);
			// 
			// toolNew
			// 
			this.toolNew.Name="toolNew";
			this.toolNew.Size=new Size(36,22);
			this.toolNew.Text="新建";
			this.toolNew.Click+=new EventHandler(this.ToolNewClick);
			// 
			// toolDelete
			// 
			this.toolDelete.Name="toolDelete";
			this.toolDelete.Size=new Size(36,22);
			this.toolDelete.Text="删除";
			this.toolDelete.Click+=new EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// toolModify
			// 
			this.toolModify.Name="toolModify";
			this.toolModify.Size=new Size(36,22);
			this.toolModify.Text="修改";
			this.toolModify.Click+=new EventHandler(this.ModifyToolStripMenuItemClick);
			// 
			// toolRefresh
			// 
			this.toolRefresh.Name="toolRefresh";
			this.toolRefresh.Size=new Size(36,22);
			this.toolRefresh.Text="刷新";
			this.toolRefresh.Click+=new EventHandler(this.toolRefresh_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor=Color.FromArgb(239,239,242);
			this.panel1.Controls.Add(this.searchBox);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock=DockStyle.Top;
			this.panel1.Location=new Point(0,0);
			this.panel1.Name="panel1";
			this.panel1.Size=new Size(473,59);
			this.panel1.TabIndex=3;
			// 
			// searchBox
			// 
			this.searchBox.BackColor=Color.White;
			this.searchBox.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchBox.Location=new Point(63,20);
			this.searchBox.Name="searchBox";
			this.searchBox.Size=new Size(79,21);
			this.searchBox.TabIndex=1;
			this.searchBox.WordWrap=false;
			// 
			// searchButton
			// 
			this.searchButton.BackColor=Color.FromArgb(42,86,155);
			this.searchButton.FlatStyle=FlatStyle.Popup;
			this.searchButton.ForeColor=Color.White;
			this.searchButton.ImageAlign=ContentAlignment.MiddleLeft;
			this.searchButton.Location=new Point(152,19);
			this.searchButton.Name="searchButton";
			this.searchButton.Size=new Size(75,23);
			this.searchButton.TabIndex=2;
			this.searchButton.Text="搜索";
			this.searchButton.UseVisualStyleBackColor=false;
			this.searchButton.Click+=new EventHandler(this.SearchButtonClick);
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.Location=new Point(24,24);
			this.label1.Name="label1";
			this.label1.Size=new Size(41,12);
			this.label1.TabIndex=0;
			this.label1.Text="等级：";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridView_UserLevel);
			this.panel2.Dock=DockStyle.Fill;
			this.panel2.Location=new Point(0,59);
			this.panel2.Name="panel2";
			this.panel2.Size=new Size(473,249);
			this.panel2.TabIndex=4;
			// 
			// UserLevelListForm
			// 
			this.AutoScaleMode=AutoScaleMode.None;
			this.BackColor=Color.FromArgb(239,239,242);
			this.ClientSize=new Size(473,333);
			this.ControlBox=false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle=FormBorderStyle.None;
			this.Icon=(Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox=false;
			this.Name="UserLevelListForm";
			this.Text="UserLevel List";
			((ISupportInitialize)this.dataGridView_UserLevel).EndInit();
			this.contextMenuStrip_UserLevel.ResumeLayout(false);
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
