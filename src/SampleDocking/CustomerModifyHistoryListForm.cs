/*
 * Loads a customer's modification history and shows it in a read-only grid inside a fixed dialog.
 * Each constructor creates the data access object, builds the controls, then calls search. search
 * refills a reused list through getAllRecord, replaces user ids with names from the shared cache,
 * binds the list, and sets column headers, visibility, widths and order. Binding raises
 * DataBindingComplete, whose handler shades rows alternately by index.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public class CustomerModifyHistoryListForm : DotNetMagicForm
    {

        /// <summary>
        /// Shared instance from getInstance; search only uses it to look up user names.
        /// </summary>
        private CommonDataCache cache =CommonDataCache.getInstance();
        private List<CustomerModifyHistoryInfo> list;
        private CustomerModifyHistoryDB db;
        /// <summary>
        /// Filter passed to getAllRecord on every search.
        /// </summary>
        private int customer_id;

        private IContainer components;
        private DataGridView dataGridView_CustomerModifyHistory;
        private Panel panel2;

        /// <summary>
        /// Without an id, customer_id keeps its default of 0 and that value is what gets queried.
        /// </summary>
        public CustomerModifyHistoryListForm()
        {
            db = new CustomerModifyHistoryDB();
            InitializeComponent();
            search();

        }
        public CustomerModifyHistoryListForm(int customer_id)
        {
            db = new CustomerModifyHistoryDB();
            InitializeComponent();
            // Must be set before search, because search reads this field; otherwise the query
            // would run with the default 0.
            this.customer_id = customer_id;
            search();

        }
        public void search()
        {
            // Reuses one list across calls so repeated searches refill it instead of allocating.
            if (list == null)
            {
                list = new List<CustomerModifyHistoryInfo>();
            }
            else
            {
                list.Clear();
            }
            // Unbinding before the reload matters because the same list instance is refilled;
            // rebinding an unchanged reference afterwards would not make the grid pick up the new
            // contents.
            this.dataGridView_CustomerModifyHistory.DataSource = null;
            db.getAllRecord(customer_id, list);
            if (list.Count == 0)
            {
                return;
            }
            foreach (CustomerModifyHistoryInfo item in list)
            {
                // Names are resolved per row from the shared cache before binding, so the grid
                // shows user_name instead of the raw user_id.
                item.user_name = cache.getUserRealName(item.user_id);
            }
            this.dataGridView_CustomerModifyHistory.DataSource = list;
            // Columns are looked up by name, so a missing name returns null and the property
            // access throws.
            this.dataGridView_CustomerModifyHistory.Columns["history_id"].Visible = false;
            this.dataGridView_CustomerModifyHistory.Columns["user_id"].Visible = false;
            // Display order follows the order of the blocks below: editor, time, notes. Fill
            // weights 20/20/60 give notes 60% of the width.
            int displayindex = 0;

            this.dataGridView_CustomerModifyHistory.Columns["customer_id"].Visible = false;

            this.dataGridView_CustomerModifyHistory.Columns["user_name"].HeaderText = "修改人";
            this.dataGridView_CustomerModifyHistory.Columns["user_name"].FillWeight = 20;
             this.dataGridView_CustomerModifyHistory.Columns["user_name"].DisplayIndex = displayindex++;

            this.dataGridView_CustomerModifyHistory.Columns["pdate"].HeaderText = "修改时间";
            this.dataGridView_CustomerModifyHistory.Columns["pdate"].FillWeight = 20;
            this.dataGridView_CustomerModifyHistory.Columns["pdate"].DisplayIndex = displayindex++;

            this.dataGridView_CustomerModifyHistory.Columns["notes"].HeaderText = "备注";
            this.dataGridView_CustomerModifyHistory.Columns["notes"].FillWeight = 60;
            this.dataGridView_CustomerModifyHistory.Columns["notes"].DisplayIndex = displayindex++;


        }

        private void dataGridView_CustomerModifyHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Loops over list rather than the grid's rows, so it assumes one grid row per item;
            // when search returns early on an empty result the grid is unbound and the loop does
            // nothing.
            for (int i = 0; i < this.list.Count; i++)
            {
                // With three items, rows 0 and 2 get grey and row 1 gets AliceBlue.
                if (i % 2 == 0)
                {
                    this.dataGridView_CustomerModifyHistory.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0xdd, 0xdd, 0xdd);
                }
                else
                {
                    this.dataGridView_CustomerModifyHistory.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }

            }


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the grid inside a panel, with both docked to fill the fixed-size dialog. The cell
        /// style wraps text and rows size to their cells, so long notes make rows taller instead of
        /// being cut off.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerModifyHistoryListForm));
            this.dataGridView_CustomerModifyHistory = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerModifyHistory)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.dataGridView_CustomerModifyHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_CustomerModifyHistory.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView_CustomerModifyHistory.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_CustomerModifyHistory.ColumnHeadersHeight = 27;
            this.dataGridView_CustomerModifyHistory.Dock = DockStyle.Fill;
            this.dataGridView_CustomerModifyHistory.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_CustomerModifyHistory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridView_CustomerModifyHistory.Name = "dataGridView_CustomerModifyHistory";
            this.dataGridView_CustomerModifyHistory.ReadOnly = true;
            this.dataGridView_CustomerModifyHistory.RowHeadersWidth = 25;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 2, 2, 0);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_CustomerModifyHistory.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_CustomerModifyHistory.RowTemplate.Height = 23;
            this.dataGridView_CustomerModifyHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CustomerModifyHistory.Size = new System.Drawing.Size(655, 357);
            this.dataGridView_CustomerModifyHistory.TabIndex = 0;
            this.dataGridView_CustomerModifyHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CustomerModifyHistory_DataBindingComplete);
            this.panel2.Controls.Add(this.dataGridView_CustomerModifyHistory);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(655, 357);
            this.panel2.TabIndex = 4;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(655, 357);
            this.Controls.Add(this.panel2);
            this.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerModifyHistoryListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "客户修改历史记录";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerModifyHistory)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            // Mono 重建自动生成的列在表格句柄创建时，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_CustomerModifyHistory.Handle;
        }




    }
}
