/*
 * Shows filter-word rules in a read-only grid, one page at a time, with keyword search, create,
 * modify, single delete and batch delete. The constructor first hides the actions the user has no
 * privilege for, then runs search. Search counts the matches, works out the page count, keeps the
 * current page in range and loads that page into the shared list. It then fills in display text
 * through supply, binds the grid and orders its columns. New, delete and batch delete finish
 * through toolRefresh_Click, which returns to page 0, while modify reloads its one record in
 * place. All handlers share p, total_page and list, and they rely on grid row indexes matching
 * list indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

//智能规则列表
namespace SampleDocking
{
    public class StopWordListForm : Form
    {
       
        /// <summary>
        /// Used both to round the page count in search and as the page length passed to db.search,
        /// so changing it changes both together.
        /// </summary>
        private int ps = 20; //page size每页记录数
        /// <summary>
        /// Zero-based and shown to the user as p + 1. Refresh and the search button reset it to 0,
        /// prev and next move it, and search pulls it back into range.
        /// </summary>
        private int p = 0;// current page

        /// <summary>
        /// Recomputed by every search from the record count. toolNext reads it to stop at the last
        /// page.
        /// </summary>
        private int total_page = 0;

        /// <summary>
        /// Created on the first search, then cleared and refilled in place. It is the grid's
        /// DataSource, so a grid row index is also an index into this list.
        /// </summary>
        private List<StopWordInfo> list = null;

        /// <summary>
        /// One instance serves counting, paging, reloading a single record and deleting.
        /// </summary>
        private StopWordDB db = new StopWordDB();

        private IContainer components = null;
        private DataGridView dataGridView_StopWord;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private Panel panel1;
        private Button searchButton;
        private TextBox searchBox;
        private Label label1;
        private ToolStripButton toolNew;
        private ToolStripButton toolDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip_StopWord;
        private ToolStripMenuItem AddToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripMenuItem ModifyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ToolBatDelete;
        private ToolStripButton toolDeleteMore;
        private ToolStripButton toolModify;
        private ToolStripButton toolRefresh;

        public StopWordListForm()
        {
            InitializeComponent();
            // Each toolbar button and its context-menu item call the same handler, so check_privi
            // hides both together. Hiding is the only restriction applied here.
            check_privi();
            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_StopWord.Handle;
            // p starts at 0 and the search box starts empty, so the form opens on the first page
            // with no keyword filter.
            this.search();
        }

        //检查权限
        private void check_privi()
        {

            //1137 StopWordNew
            //1140 StopWordEdit
            //1138 StopWordDelete
            //1139 StopWordDeleteMore

            com.solvetec.crm.cache.CommonDataCache c =
                com.solvetec.crm.cache.CommonDataCache.getInstance();

            if (!c.hasPrivi(1137))
            {
                this.toolNew.Visible = false;

                this.AddToolStripMenuItem.Visible = false;


            }

            if (!c.hasPrivi(1140))
            {
                this.toolModify.Visible = false;

                this.ModifyToolStripMenuItem.Visible = false;



            }

            if (!c.hasPrivi(1138))
            {
                this.toolDelete.Visible = false;

                this.DeleteToolStripMenuItem.Visible = false;


            }

            if (!c.hasPrivi(1139))
            {
                this.toolDeleteMore.Visible = false;

                this.ToolBatDelete.Visible = false;

            }


        }
        //将一些必要数据填充进info
        public void supply(StopWordInfo info)
        {
            // A code outside 0 to 2 leaves filt_process_method_str as it was. The same holds for
            // split_group outside 0 to 4 below.
            if (info.filt_process_method == 0)
            {
                info.filt_process_method_str = "不处理,仅标记";
            }
            else if (info.filt_process_method == 1)
            {
                info.filt_process_method_str = "发站内信息给指定人";
            }
            else if (info.filt_process_method == 2)
            {
                info.filt_process_method_str = "发站内信息给本人";
            }

            if (info.split_group == 0)
            {
                info.split_group_descirbe = "不使用";
            }
            else if (info.split_group == 1)
            {
                info.split_group_descirbe = "手机短信";
            }
            else if (info.split_group == 2)
            {
                info.split_group_descirbe = "录音";
            }
            else if (info.split_group == 3)
            {
                info.split_group_descirbe = "站内短信";
            }
            else if (info.split_group == 4)
            {
                info.split_group_descirbe = "微信消息";
            }


        }

        public void search()
        {
            if (this.list == null)
            {
                list = new List<StopWordInfo>();
            }
            else
            {
                this.list.Clear();
            }

            string keyword = this.searchBox.Text;

            // A blank or whitespace-only keyword becomes null, which searchCount and search both
            // receive as no filter.
            if (keyword == null || keyword.Trim().Equals(""))
            {
                keyword = null;
            }

            //首先搜索总数
            int count = this.db.searchCount(keyword);

            // Round up to whole pages. For example, 45 records at 20 per page gives 45/20 = 2 plus
            // a remainder of 5, so 3 pages.
            total_page = count / ps;
            if ((count % ps) > 0)
            {
                total_page++;
            }

            // Keeps the current page inside the new page range after deletes or a narrower search.
            // For example, if p was 4 and only 3 pages remain, p becomes 2.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            // The grid is unbound before rebinding so it re-reads the reused list instead of
            // keeping the old binding.
            this.dataGridView_StopWord.DataSource = null;
            // The labels are updated before the empty-result return, so they show the new totals
            // even when nothing is listed.
            this.toolTotalCount.Text = "total:" + count + "record";
            // With 45 records and p = 1, this reads current2page/total3page.
            this.toolTotalPage.Text = "current" + (p + 1) + "page/total" + total_page + "page";

            // With no records, list stays empty from the Clear above and the grid stays unbound,
            // because DataSource was set to null just before.
            if (count == 0)
            {
                return;
            }

            // Fills list with at most ps records for page p. The grid row index later maps
            // directly to the list index.
            this.db.search(keyword, list, ps, p);
            //将一些必要数据填充进info

            foreach (StopWordInfo info in list)
            {
                this.supply(info);
            }
            // Binding happens after supply has run, so the text columns already hold their values
            // when the rows are first shown.
            this.dataGridView_StopWord.DataSource = list;
            // Columns are looked up by the string names used here. If a property is renamed and
            // these strings are not, the lookup finds no column and the member access on it fails.
            this.dataGridView_StopWord.Columns["word_id"].Visible = false;

            this.dataGridView_StopWord.Columns["split_group"].Visible = false;

            // DisplayIndex is assigned in call order, so the order of the blocks below is the
            // left-to-right column order.
            int current_index = 0;

            this.dataGridView_StopWord.Columns["title"].HeaderText = "规则描述";
            this.dataGridView_StopWord.Columns["title"].Width = 120;
            this.dataGridView_StopWord.Columns["title"].DisplayIndex = current_index++;


            this.dataGridView_StopWord.Columns["back_word"].HeaderText = "过滤词";
            this.dataGridView_StopWord.Columns["back_word"].Width = 120;
            this.dataGridView_StopWord.Columns["back_word"].DisplayIndex = current_index++;

            this.dataGridView_StopWord.Columns["white_word_list"].HeaderText = "白名单词";
            this.dataGridView_StopWord.Columns["white_word_list"].Width = 140;
            this.dataGridView_StopWord.Columns["white_word_list"].DisplayIndex = current_index++;


            this.dataGridView_StopWord.Columns["filt_process_method_str"].HeaderText = "处理方法";
            this.dataGridView_StopWord.Columns["filt_process_method_str"].Width = 90;
            this.dataGridView_StopWord.Columns["filt_process_method_str"].DisplayIndex = current_index++;

            // The numeric code is hidden and its text form from supply is shown in its place.
            // split_group above is handled the same way.
            this.dataGridView_StopWord.Columns["filt_process_method"].Visible = false;

            this.dataGridView_StopWord.Columns["alert_text"].HeaderText = "提醒文字";
            this.dataGridView_StopWord.Columns["alert_text"].Width = 220;
            this.dataGridView_StopWord.Columns["alert_text"].DisplayIndex = current_index++;


            this.dataGridView_StopWord.Columns["sort_index"].HeaderText = "顺序";
            this.dataGridView_StopWord.Columns["sort_index"].Width = 50;
            this.dataGridView_StopWord.Columns["sort_index"].DisplayIndex = current_index++;


            this.dataGridView_StopWord.Columns["split_group_descirbe"].HeaderText = "用途";
            this.dataGridView_StopWord.Columns["split_group_descirbe"].Width = 65;
            this.dataGridView_StopWord.Columns["split_group_descirbe"].DisplayIndex = current_index++;

        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_StopWord.DataSource = null;
            // Resetting p before searching makes a new keyword start at its first page of results.
            this.p = 0;
            this.search();
        }

        /// <summary>
        /// Shared by the toolbar button and the context menu. The refresh afterwards returns to the
        /// first page so the new record is picked up.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            StopWordModifyForm f = new StopWordModifyForm();
            f.Text = "新建过滤词";
            f.ShowDialog();
            // ShowDialog blocks until the dialog closes, so the refresh runs after any save it
            // made.
            this.toolRefresh_Click(null, null);
        }

        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow r;
            r = this.dataGridView_StopWord.CurrentRow;

            if (r == null)
            {
                return;
            }

            int index = r.Index;

            // The row index is valid for list only because list is the grid's DataSource and
            // sorting is not applied here.
            StopWordInfo info = list[index];

            StopWordModifyForm f = new StopWordModifyForm(info.word_id);
            f.Text = "修改过滤词";
            // The record is reloaded after the dialog closes, whatever the dialog's result. db.get
            // refills the same info object that sits in list, so the row changes without rerunning
            // search and the current page is kept.
            f.ShowDialog();

            //需要同步行数据
            this.db.get(info.word_id, info);
            this.supply(info);

            // This only repaints. The bound row already holds the reloaded values because info is
            // the same object the grid shows.
            this.dataGridView_StopWord.Refresh();
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow r;
            r = this.dataGridView_StopWord.CurrentRow;

            if (r == null)
            {
                return;
            }

            DialogResult dr = CrmMessageBox.Show("你确认要删除所选择的过滤词设置吗？", "删除确认",
                        MessageBoxButtons.YesNo);

            // Any answer other than Yes, including closing the box, cancels the delete.
            if (dr != DialogResult.Yes)
            {
                return;
            }

            int index = r.Index;

            StopWordInfo info = list[index];

            // Deletion is by word_id. The refresh afterwards resets to page 0 and recounts the
            // pages.
            db.delete(info.word_id);

            this.toolRefresh_Click(null, null);
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Page bounds are checked here, so search is only re-run for a page that exists.
            if (p > 0)
            {
                // Going from p = 1 to p = 0 re-queries the first page. On page 0 the click does
                // nothing.
                p--;
                this.dataGridView_StopWord.DataSource = null;
                this.search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // total_page - 1 is the last zero-based page index.
            if (p < total_page - 1)
            {
                // With total_page = 3, the click works only while p is 0 or 1, so p never goes
                // past 2.
                p++;
                this.dataGridView_StopWord.DataSource = null;
                this.search();
            }
        }


        /// <summary>
        /// Every selected row's id is read from list before any refresh. Rebinding happens only
        /// once, after all deletes, so the row indexes stay aligned with list throughout the loop.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rc;
            rc = this.dataGridView_StopWord.SelectedRows;


            if (rc == null || rc.Count == 0)
            {
                return;
            }

            DialogResult dr = CrmMessageBox.Show("你确认要删除所选择的过滤词设置吗？", "删除确认",
                    MessageBoxButtons.YesNo);

            if (dr != DialogResult.Yes)
            {
                return;
            }

            for (int j = 0; j < rc.Count; j++)
            {
                DataGridViewRow r = rc[j];
                if (r == null)
                {
                    return;
                }

                int index = r.Index;

                StopWordInfo info = list[index];

                // Rows are deleted one at a time by id, and the grid is not touched inside the
                // loop.
                db.delete(info.word_id);
            }

            this.toolRefresh_Click(null, null);
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            this.dataGridView_StopWord.DataSource = null;
            // New, delete and batch delete all finish through this path, so they always land on
            // page 0, even when the user was on a later page.
            this.p = 0;
            this.search();
        }
        //修正右键菜单时选中行失效的问题 
        private void dataGridView_StopWord_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right-clicks on a data cell count. Clicks on header cells report an index of -1
            // and are ignored.
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {

                DataGridViewSelectedRowCollection rc;
                rc = this.dataGridView_StopWord.SelectedRows;
                // When several rows are selected, the selection is left as it is, so batch delete
                // from the menu still covers all of them.
                if (rc.Count > 1)
                {
                    return;
                }

                // Making the clicked cell current moves CurrentRow to the row under the cursor.
                // CurrentRow is the row that the modify and delete handlers read.
                dataGridView_StopWord.CurrentCell = dataGridView_StopWord[e.ColumnIndex, e.RowIndex];

            }
        }

        /// <summary>
        /// Alternating row colours. This loops over list.Count, which equals the bound row count
        /// because the grid is read-only and rows come only from list.
        /// </summary>
        private void dataGridView_StopWord_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < this.list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    // Even rows (0, 2, ...) get the grey tone and odd rows get AliceBlue, so the
                    // colours follow list position and not the record.
                    this.dataGridView_StopWord.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    this.dataGridView_StopWord.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it here releases the menu along with
            // the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a search panel docked at the top, the grid panel filling the middle
        /// and the toolbar docked at the bottom. The fill panel is added first, so it docks last
        /// and takes the space left by the other two. The toolbar buttons and the context-menu
        /// items are wired to the same handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StopWordListForm));
            this.dataGridView_StopWord = new DataGridView();
            this.contextMenuStrip_StopWord = new ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new ToolStripMenuItem();
            this.ToolBatDelete = new ToolStripMenuItem();
            this.ModifyToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolTotalCount = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolTotalPage = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolNew = new ToolStripButton();
            this.toolDelete = new ToolStripButton();
            this.toolModify = new ToolStripButton();
            this.toolDeleteMore = new ToolStripButton();
            this.toolRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolPrev = new ToolStripButton();
            this.toolNext = new ToolStripButton();
            this.panel1 = new Panel();
            this.searchButton = new Button();
            this.searchBox = new TextBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            ((ISupportInitialize)(this.dataGridView_StopWord)).BeginInit();
            this.contextMenuStrip_StopWord.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_StopWord
            // 
            this.dataGridView_StopWord.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView_StopWord.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_StopWord.ColumnHeadersHeight = 27;
            this.dataGridView_StopWord.ContextMenuStrip = this.contextMenuStrip_StopWord;
            this.dataGridView_StopWord.Dock = DockStyle.Fill;
            this.dataGridView_StopWord.Location = new Point(0, 0);
            this.dataGridView_StopWord.Name = "dataGridView_StopWord";
            this.dataGridView_StopWord.ReadOnly = true;
            this.dataGridView_StopWord.RowHeadersWidth = 25;
            rowsCellStyle.Padding = new Padding(0, 2, 0, 2);
            rowsCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView_StopWord.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridView_StopWord.RowTemplate.Height = 23;
            this.dataGridView_StopWord.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_StopWord.Size = new Size(473, 249);
            this.dataGridView_StopWord.TabIndex = 0;
            this.dataGridView_StopWord.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_StopWord_CellMouseDown);
            this.dataGridView_StopWord.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_StopWord_DataBindingComplete);
            // 
            // contextMenuStrip_StopWord
            // 
            this.contextMenuStrip_StopWord.Items.AddRange(new ToolStripItem[] {
                this.AddToolStripMenuItem,
                this.DeleteToolStripMenuItem,
                this.ToolBatDelete,
                this.ModifyToolStripMenuItem});
            this.contextMenuStrip_StopWord.Name = "contextMenuStrip_StopWord";
            this.contextMenuStrip_StopWord.Size = new Size(125, 92);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new Size(124, 22);
            this.AddToolStripMenuItem.Text = "新建";
            this.AddToolStripMenuItem.Click += new EventHandler(this.toolNew_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new Size(124, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new Size(124, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Click += new EventHandler(this.ToolBatDelete_Click);
            // 
            // ModifyToolStripMenuItem
            // 
            this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
            this.ModifyToolStripMenuItem.Size = new Size(124, 22);
            this.ModifyToolStripMenuItem.Text = "修改";
            this.ModifyToolStripMenuItem.Click += new EventHandler(this.ModifyToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolTotalCount,
                this.toolStripSeparator3,
                this.toolTotalPage,
                this.toolStripSeparator2,
                this.toolNew,
                this.toolDelete,
                this.toolModify,
                this.toolDeleteMore,
                this.toolRefresh,
                this.toolStripSeparator1,
                this.toolPrev,
                this.toolNext});
            this.toolStrip1.Location = new Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(473, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolTotalCount
            // 
            this.toolTotalCount.Name = "toolTotalCount";
            this.toolTotalCount.Size = new Size(83, 22);
            this.toolTotalCount.Text = "record count";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // toolTotalPage
            // 
            this.toolTotalPage.Name = "toolTotalPage";
            this.toolTotalPage.Size = new Size(38, 22);
            this.toolTotalPage.Text = "page";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolNew
            // 
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new Size(36, 22);
            this.toolNew.Text = "新建";
            this.toolNew.Click += new EventHandler(this.toolNew_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolModify
            // 
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new Size(36, 22);
            this.toolModify.Text = "修改";
            this.toolModify.Click += new EventHandler(this.ModifyToolStripMenuItem_Click);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new Size(60, 22);
            this.toolDeleteMore.Text = "批量删除";
            this.toolDeleteMore.Click += new EventHandler(this.ToolBatDelete_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new Size(36, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolPrev
            // 
            this.toolPrev.Name = "toolPrev";
            this.toolPrev.Size = new Size(36, 22);
            this.toolPrev.Text = "上页";
            this.toolPrev.Click += new EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new Size(36, 22);
            this.toolNext.Text = "下页";
            this.toolNext.Click += new EventHandler(this.toolNext_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(239, 239, 242);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(473, 59);
            this.panel1.TabIndex = 3;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(235, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = BorderStyle.FixedSingle;
            this.searchBox.Location = new Point(79, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(147, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键词：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_StopWord);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(473, 249);
            this.panel2.TabIndex = 4;
            // 
            // StopWordListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(473, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "StopWordListForm";
            this.Text = "StopWord List";
            ((ISupportInitialize)(this.dataGridView_StopWord)).EndInit();
            this.contextMenuStrip_StopWord.ResumeLayout(false);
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
