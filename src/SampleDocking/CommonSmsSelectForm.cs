/*
 * Shows a picker dialog that lists saved common SMS texts from CommonSmsDB in a grid and hands the
 * chosen text to the caller through select_sms. The constructor builds the controls and then runs
 * a first search with the box empty. Each search, from the button or the Return key, clears the
 * shared list, has db.search refill it for page size ps and page p, and rebinds the grid. Confirm
 * or a grid double-click copies the current row's content and closes the form, while Cancel leaves
 * the result empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.bean;
using System.Drawing;
namespace SampleDocking
{
    public class CommonSmsSelectForm : DotNetMagicForm
    {
        /// <summary>
        /// Both values go to db.search, so with ps 100 and p 0 a search asks for the first page of
        /// up to 100 rows.
        /// </summary>
        private int ps = 100;//Page size
        private int p = 0;
        /// <summary>
        /// Created once and then only cleared, so the grid binding and the row lookup in
        /// ContactButton_Enter_Click always refer to the same list object.
        /// </summary>
        private List<CommonSmsInfo> list;
        private CommonSmsDB db;
        private IContainer components = null;
        private Label label1;
        private TextBox searchBox;
        private Button searchButton;
        private Button ContactButton_Cancel;
        private Button ContactButton_Enter;
        private Label labelNotes;
        private DataGridView dataGridView_CommonSms;
        CommonDataCache cache = CommonDataCache.getInstance();
        private string _select_sms = "";
        public string select_sms
        {
            get { return _select_sms; }
        }
        public CommonSmsSelectForm()
            : base()
        {
            // db has to exist and InitializeComponent has to run before search, because search
            // uses db, searchBox and the grid.
            db = new CommonSmsDB();
            this.InitializeComponent();
            search();
        }
        /// <summary>
        /// Unbinds the grid before db.search refills the shared list, so the grid never shows a
        /// list that is being changed. With no results it returns with the grid left empty.
        /// </summary>
        public void search()
        {
            dataGridView_CommonSms.DataSource = null;
            if (list == null) list = new List<CommonSmsInfo>();
            else                list.Clear();
            String content = searchBox.Text;
            // Blank or whitespace-only text is passed on as null, not as a search term.
            if (content == null || content.Trim().Equals("")) content = null;
            dataGridView_CommonSms.DataSource = null;
            db.search(content, list, ps, p);
            if (list.Count == 0) return;

            // Rebinding regenerates the columns, so hiding and header setup must follow every
            // bind.
            dataGridView_CommonSms.DataSource = list;
            // These column names come from the bound CommonSmsInfo properties, so renaming a
            // property breaks these lookups.
            dataGridView_CommonSms.Columns["sms_id"].Visible = false;
            int i = 0;
            dataGridView_CommonSms.Columns["content"].HeaderText = "短信内容";
            dataGridView_CommonSms.Columns["content"].FillWeight = 100;
            dataGridView_CommonSms.Columns["content"].DisplayIndex = i++;
            this.Refresh();
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_CommonSms.DataSource = null;
            // A button search always restarts at page 0; pressing Return keeps the current p.
            p = 0;
            search();
        }
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                search();
            }
        }

        private void ContactButton_Enter_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = dataGridView_CommonSms.CurrentRow;
            // When there is no current row, as after an empty search, nothing is picked and the
            // form stays open.
            if (dr == null)    return;
            int index = dr.Index;
            // Grid row index equals list index only because the grid is bound straight to list.
            // Double-clicking the grid also comes here.
            CommonSmsInfo contact = list[index];
            _select_sms = contact.content;
            this.Close();
        }

        private void ContactButton_Cancel_Click(object sender, EventArgs e)
        {
            // Cancelling leaves select_sms as "" for the caller.
            _select_sms = "";
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the Cancel button sets DialogResult, and the grid's DoubleClick uses the same
        /// handler as the confirm button.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommonSmsSelectForm));
            this.label1 = new Label();
            this.searchBox = new TextBox();
            this.searchButton = new Button();
            this.ContactButton_Cancel = new Button();
            this.ContactButton_Enter = new Button();
            this.labelNotes = new Label();
            this.dataGridView_CommonSms = new DataGridView();
            ((ISupportInitialize)(this.dataGridView_CommonSms)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(19, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "短信内容：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = BorderStyle.FixedSingle;
            this.searchBox.Location = new Point(91, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(135, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.Location = new Point(232, 15);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "搜 索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // ContactButton_Cancel
            // 
            this.ContactButton_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ContactButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
            this.ContactButton_Cancel.DialogResult = DialogResult.Cancel;
            this.ContactButton_Cancel.FlatStyle = FlatStyle.Popup;
            this.ContactButton_Cancel.ForeColor = Color.White;
            this.ContactButton_Cancel.Location = new Point(122, 271);
            this.ContactButton_Cancel.Name = "ContactButton_Cancel";
            this.ContactButton_Cancel.Size = new Size(75, 23);
            this.ContactButton_Cancel.TabIndex = 5;
            this.ContactButton_Cancel.Text = "取消";
            this.ContactButton_Cancel.UseVisualStyleBackColor = false;
            this.ContactButton_Cancel.Click += new EventHandler(this.ContactButton_Cancel_Click);
            // 
            // ContactButton_Enter
            // 
            this.ContactButton_Enter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ContactButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
            this.ContactButton_Enter.FlatStyle = FlatStyle.Popup;
            this.ContactButton_Enter.ForeColor = Color.White;
            this.ContactButton_Enter.Location = new Point(19, 271);
            this.ContactButton_Enter.Name = "ContactButton_Enter";
            this.ContactButton_Enter.Size = new Size(75, 23);
            this.ContactButton_Enter.TabIndex = 4;
            this.ContactButton_Enter.Text = "确定";
            this.ContactButton_Enter.UseVisualStyleBackColor = false;
            this.ContactButton_Enter.Click += new EventHandler(this.ContactButton_Enter_Click);
            // 
            // labelNotes
            // 
            this.labelNotes.AutoSize = true;
            this.labelNotes.Location = new Point(323, 20);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new Size(0, 12);
            this.labelNotes.TabIndex = 0;
            // 
            // dataGridView_CommonSms
            // 
            this.dataGridView_CommonSms.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_CommonSms.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_CommonSms.ColumnHeadersHeight = 27;
            this.dataGridView_CommonSms.Location = new Point(19, 47);
            this.dataGridView_CommonSms.Name = "dataGridView_CommonSms";
            this.dataGridView_CommonSms.ReadOnly = true;
            this.dataGridView_CommonSms.RowHeadersWidth = 25;
            this.dataGridView_CommonSms.RowTemplate.Height = 23;
            this.dataGridView_CommonSms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CommonSms.Size = new Size(451, 214);
            this.dataGridView_CommonSms.TabIndex = 6;
            this.dataGridView_CommonSms.DoubleClick += new EventHandler(this.ContactButton_Enter_Click);
            // 
            // CommonSmsSelectForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(490, 301);
            this.Controls.Add(this.dataGridView_CommonSms);
            this.Controls.Add(this.ContactButton_Cancel);
            this.Controls.Add(this.ContactButton_Enter);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.label1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "CommonSmsSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Tag = "9";
            this.Text = "常用短信语选择";
            ((ISupportInitialize)(this.dataGridView_CommonSms)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
