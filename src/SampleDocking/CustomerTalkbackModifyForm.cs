/*
 * Collects one conversation note for a customer, saves it through CustomerTalkbackDB, writes a log
 * entry and then updates the customer's first- and last-contact dates. The constructors build the
 * designer layout, hide links the user may not use, collapse the script panel with contract() and
 * fill the kind combo; the customer-id constructor also puts the name in the title. The script
 * link switches between expand() and contract(), tracked by is_display_know. Opening the panel
 * starts a search that refills the shared list and binds the grid to it. The double-click handler
 * relies on that binding to map a grid row to a list entry, and the note box's context menu sets
 * which items are enabled each time it opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using com.solvetec.crm.cache;


namespace SampleDocking
{
    /// <summary>
    /// Dialog for writing one conversation note for a customer. It starts with the reply-script
    /// search panel collapsed, and the script link toggles the panel open and shut.
    /// </summary>
    public class CustomerTalkbackModifyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {

        /// <summary>
        /// A single record per form. The save handler fills its fields just before passing it to
        /// add2.
        /// </summary>
        CustomerTalkbackInfo info = new CustomerTalkbackInfo();
        /// <summary>
        /// Captured when the form is created, so the saved talkback_date and contact dates are the
        /// time the dialog opened, not the time Save was clicked.
        /// </summary>
        DateTime now = System.DateTime.Now;
        CustomerInfo customer = new CustomerInfo();
        /// <summary>
        /// Passed to the save, the new-phone dialog and the dial dialog.
        /// </summary>
        private int customer_id;

        public CustomerTalkbackModifyForm()
        {
            // Must run before the calls below, because each of them reads, moves or fills controls
            // that it creates.
            InitializeComponent();

            check_privi();
            contract();
            InitCombox();
        }

        /// <summary>
        /// With this constructor the note is saved against customer_id. With the parameterless one
        /// customer_id stays 0.
        /// </summary>
        public CustomerTalkbackModifyForm(int customer_id)
        {
            // Stored before the controls exist so every later handler can read it. read() below
            // takes the parameter directly.
            this.customer_id = customer_id;
            InitializeComponent();

            // The constructor runs contract() once, so the dialog opens collapsed. Every later
            // layout change must come in expand()/contract() pairs, tracked by is_display_know, or
            // the controls drift by 117 pixels each time.
            check_privi();
            contract();
            InitCombox();
            // Runs after InitializeComponent has set the default title, so the customer name
            // replaces that title.
            this.read(customer_id);
        }

        /// <summary>
        /// Each link is hidden when the user lacks its privilege. The dial link is also hidden when
        /// the telephone module is not configured, so either check alone is enough to hide it.
        /// </summary>
        private void check_privi()
        {
            CommonDataCache cache = CommonDataCache.getInstance();
            // Each check can only set Visible to false, so a link the user is entitled to keeps
            // the visibility the designer gave it.
            if (!cache.hasPrivi(476))
            {
                this.linkLabelAddNewTel.Visible = false;
            }
            if (!cache.hasPrivi(477))
            {
                this.linkLabelDail.Visible = false;
            }
            if (!cache.hasPrivi(478))
            {
                this.linkLabelKnowledge.Visible = false;
            }
            if (!Config.HAS_MODEL_TELEPHONE)
            {
                this.linkLabelDail.Visible = false;
            }
        }

        /// <summary>
        /// Puts the customer's name in the title bar. This only runs when a customer id is given.
        /// </summary>
        private void read(int customer_id)
        {
            CustomerDB dao = new CustomerDB();
            this.Text = "沟通记录:"+dao.getCustomerName(customer_id);
            this.Refresh();
        }

        /// <summary>
        /// The phone-number rule is checked before the empty-text rule. Neither check trims the
        /// text, so a note of only spaces passes and is saved.
        /// </summary>
        private void CustomerTalkbackButton_Enter_Click(object sender, System.EventArgs e)
        {
            // The phone rule applies only when the config flag forbids numbers. Focus goes back to
            // the note box so the user can edit the offending text.
            if (!Config.TALKBACK_ALLOW_TELEPONE && Tools.hasTelephone(CustomerTalkbackTextBox_talk_content.Text))
            {
                CrmMessageBox.Show("沟通记录中不允许输入电话号码！", "提醒窗口", MessageBoxButtons.OK);
                CustomerTalkbackTextBox_talk_content.Focus();
                return;
            }
            if (CustomerTalkbackTextBox_talk_content.Text.Equals(""))
            {
                CrmMessageBox.Show("谈话内容不能为空！", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            CustomerTalkbackDB dao = new CustomerTalkbackDB();
            info.talk_content = CustomerTalkbackTextBox_talk_content.Text;
            info.customer_id = this.customer_id;
            // The group and user come from the current session, not from the form.
            info.group_id = RunContext.getInstance().group.group_id;
            info.user_id = RunContext.getInstance().user.user_id;
            // HH gives a 24-hour clock, so a morning and an evening time at the same hour do not
            // collide. Seconds are kept in the stored text.
            info.talkback_date = now.ToString("yyyy-MM-dd HH:mm:ss");
            // The id returned for the new row is what ties the log entry below to it.
            int record_id = dao.add2(info);
            //记录日志
            LogUtils.addLog(record_id, "添加回访记录");
            // The first-contact date is updated before the last-contact date, and both use the
            // date already held in info.
            CustomerDB custDB = new CustomerDB();
            custDB.updateFirstContactDate(customer_id, info.talkback_date);
            custDB.updateLastContactDate(customer_id, info.talkback_date, info.talk_content);

            this.Close();
        }

        private void CustomerTalkbackButton_Cancel_Click(object sender, System.EventArgs e)
        {
            // Escape also ends up here, because the form's CancelButton is this button.
            this.Close();
        }


        /// <summary>
        /// Page size for the script search. With count 45 this gives pages = 45 / 20 = 2, plus 1
        /// for the remainder 5, so 3 pages, indexed 0 to 2.
        /// </summary>
        private int ps = 20;    //	话术页大小


        private void linkLabelAddNewTel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Modal, so the note dialog waits until the phone dialog is closed.
            CustomerTeleAddForm teleAddForm = new CustomerTeleAddForm(customer_id);
            teleAddForm.ShowDialog();
        }

        private void linkLabelDail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DailForm f = new DailForm(customer_id);
            f.ShowDialog();
        }

        /// <summary>
        /// A new search always starts from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_TelephoneKnowledge.DataSource = null;
            page = 0;
            this.search();
        }

        /// <summary>
        /// Zero-based. It is reset to 0 by each new search and lowered by search() when it points
        /// past the last page.
        /// </summary>
        int page = 0;//当前页索引
        /// <summary>
        /// Created on the first search and then reused. The grid binds to this instance, and the
        /// double-click handler indexes into it.
        /// </summary>
        private List<TelephoneKnowledgeInfo> list;

        /// <summary>
        /// Builds a two-level kind list: the placeholder with kind_id 0, then each top-level kind
        /// (the children of parent 0) followed by its own children, indented with "∟". Deeper
        /// levels are not loaded.
        /// </summary>
        private void InitCombox()
        {
            TelephoneKnowledgeKindDB dao = new TelephoneKnowledgeKindDB();
            TelephoneKnowledgeKindInfo record = new TelephoneKnowledgeKindInfo();
            record.kind_id = 0;
            record.kind_name = "-选择分类-";
            List<TelephoneKnowledgeKindInfo> p_list = new List<TelephoneKnowledgeKindInfo>();
            List<TelephoneKnowledgeKindInfo> combox_list = new List<TelephoneKnowledgeKindInfo>();
            // The placeholder's kind_id 0 is also the value search() falls back to when no kind
            // can be read.
            combox_list.Add(record);
            dao.getAllRecord(0, p_list);
            foreach (TelephoneKnowledgeKindInfo kind in p_list)
            {
                // This local list hides the field of the same name, but only inside the loop body.
                List<TelephoneKnowledgeKindInfo> list = new List<TelephoneKnowledgeKindInfo>();
                dao.getAllRecord(kind.kind_id, list);
                combox_list.Add(kind);
                if (list.Count > 0)
                {
                    foreach (TelephoneKnowledgeKindInfo k in list)
                    {
                        // Renames the kind objects in place, so a child named X is shown as "
                        // ∟X". The same text is what the combo displays.
                        k.kind_name = "    ∟" + k.kind_name;
                        combox_list.Add(k);
                    }
                }
            }
            // Once ValueMember is kind_id, SelectedValue yields the id that search() converts to
            // an int.
            this.comboBoxDocKind.DataSource = combox_list;
            this.comboBoxDocKind.ValueMember = "kind_id";
            this.comboBoxDocKind.DisplayMember = "kind_name";
            //限定分类
            if (RunContext.getInstance().group.document_kind_id_limit > 0)
            {
                // The combo is also disabled, so every search for this group uses the fixed kind
                // and the user cannot change it.
                this.comboBoxDocKind.SelectedValue = RunContext.getInstance().group.document_kind_id_limit;
                this.comboBoxDocKind.Enabled = false;
            }
        }
        /// <summary>
        /// Runs a paged script search. The same list object is cleared and refilled rather than
        /// replaced, and the grid rows line up one-to-one with it.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<TelephoneKnowledgeInfo>();
            }
            else
            {
                list.Clear();
            }
            String text = this.searchBox.Text;
            // Blank or whitespace-only text becomes null, which is passed to the data layer in
            // place of a text filter.
            if (text == null || text.Trim().Equals(""))
            {
                text = null;
            }
            TelephoneKnowledgeDB dao = new TelephoneKnowledgeDB();
            int kind_id = 0;
            try
            {
                // If the selection cannot be converted, kind_id stays 0, the same as the
                // placeholder.
                kind_id = Convert.ToInt32(this.comboBoxDocKind.SelectedValue);
            }
            catch (Exception)
            {
            }
            // The total number of matches drives the page count. The rows themselves are fetched
            // below only when this is not zero.
            int count = dao.searchCount(kind_id, text);
            // With count 40 there is no remainder, so this gives 2 pages with last index 1. A page
            // index of 5 is then clamped to 1.
            int pages = count / ps;
            if (count % ps > 0)
            {
                pages++;
            }
            // Clamps the page index to the last page. When count is 0, pages is 0 and page becomes
            // -1, but the return below then skips the query.
            if (page > pages - 1)
            {
                page = pages - 1;
            }
            // Unbinding before rebinding makes the grid re-read the refilled list. Binding the
            // same instance again would not refresh it.
            this.dataGridView_TelephoneKnowledge.DataSource = null;
            if (count == 0)
            {
                return;
            }
            // Passes the shared list together with the page size and the clamped page index, so
            // the rows fill the instance the grid is about to bind.
            dao.search(kind_id, text, list, ps, page);
            this.dataGridView_TelephoneKnowledge.DataSource = list;
            //指定显示哪些列
            this.dataGridView_TelephoneKnowledge.Columns["know_id"].Visible = false;
            this.dataGridView_TelephoneKnowledge.Columns["title"].HeaderText = "适合场合";
            this.dataGridView_TelephoneKnowledge.Columns["title"].Width = 90;
            this.dataGridView_TelephoneKnowledge.Columns["answer"].HeaderText = "回复内容";
            this.dataGridView_TelephoneKnowledge.Columns["answer"].Width = 400;
            this.dataGridView_TelephoneKnowledge.Columns["pdate"].Visible = false;
            this.dataGridView_TelephoneKnowledge.Columns["kind_id"].Visible = false;
            this.dataGridView_TelephoneKnowledge.Columns["user_name"].Visible = false;
            this.dataGridView_TelephoneKnowledge.Columns["user_id"].Visible = false;
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // searchButton_Click never reads its arguments, so null is passed for both.
                searchButton_Click(null, null);
            }
        }

        /// <summary>
        /// Depends on the grid being bound directly to list, so a row index is also a list index.
        /// </summary>
        private void dataGridView_TelephoneKnowledge_DoubleClick(object sender, EventArgs e2)
        {
            DataGridViewRow row = this.dataGridView_TelephoneKnowledge.CurrentRow;
            if (row == null)
            {
                // CurrentRow is null when the grid is empty or unbound, for example after a search
                // with no matches.
                return;
            }
            int index = row.Index;
            TelephoneKnowledgeInfo record = list[index];
            TelephoneKnowledgeDetailForm detial = new TelephoneKnowledgeDetailForm(record.know_id);
            detial.Text = "话术详情";
            // Show rather than ShowDialog, so the detail window stays open while the note is
            // edited. Each double-click opens another window.
            detial.Show();
        }


        /// <summary>
        /// Opens the script panel. With delta = 167 - 50 = 117, the buttons and links rise 117
        /// pixels, the note box shrinks from 284 to 167 high, and the form grows 50 pixels.
        /// contract() applies exactly the inverse.
        /// </summary>
        private void expand()
        {
            // fre is the change in form height. delta is how far the buttons and links move and
            // how much the note box height changes.
            int fre = 50;
            int delta = 167 - fre;

            this.CustomerTalkbackButton_Enter.Location = new Point(this.CustomerTalkbackButton_Enter.Location.X, this.CustomerTalkbackButton_Enter.Location.Y - delta);

            this.CustomerTalkbackButton_Cancel.Location = new Point(this.CustomerTalkbackButton_Cancel.Location.X, this.CustomerTalkbackButton_Cancel.Location.Y - delta);

            this.linkLabelAddNewTel.Location = new Point(this.linkLabelAddNewTel.Location.X, this.linkLabelAddNewTel.Location.Y - delta);

            this.linkLabelDail.Location = new Point(this.linkLabelDail.Location.X, this.linkLabelDail.Location.Y - delta);

            this.linkLabelKnowledge.Location = new Point(this.linkLabelKnowledge.Location.X, this.linkLabelKnowledge.Location.Y - delta);

            this.labelKnowledge.Visible = true;
            this.searchBox.Visible = true;
            this.searchButton.Visible = true;
            this.dataGridView_TelephoneKnowledge.Visible = true;
            this.comboBoxDocKind.Visible = true;
            this.CustomerTalkbackTextBox_talk_content.Size = new Size(this.CustomerTalkbackTextBox_talk_content.Width, this.CustomerTalkbackTextBox_talk_content.Size.Height - delta);
            // Width and Height are the form's outer size. Changing Height by 50 changes the client
            // area by the same 50.
            this.Size = new Size(Width, Height + fre);
            this.Refresh();
        }

        /// <summary>
        /// The inverse of expand(). From the designer layout the buttons move from Y 193 to 310,
        /// the note box grows from 167 to 284, and the form shrinks 50 pixels.
        /// </summary>
        private void contract()
        {
            int fre = 50;
            int delta = 167 - fre;

            this.CustomerTalkbackButton_Enter.Location = new Point(this.CustomerTalkbackButton_Enter.Location.X, this.CustomerTalkbackButton_Enter.Location.Y + delta);

            this.CustomerTalkbackButton_Cancel.Location = new Point(this.CustomerTalkbackButton_Cancel.Location.X, this.CustomerTalkbackButton_Cancel.Location.Y + delta);

            this.linkLabelAddNewTel.Location = new Point(this.linkLabelAddNewTel.Location.X, this.linkLabelAddNewTel.Location.Y + delta);

            this.linkLabelDail.Location = new Point(this.linkLabelDail.Location.X, this.linkLabelDail.Location.Y + delta);

            this.linkLabelKnowledge.Location = new Point(this.linkLabelKnowledge.Location.X, this.linkLabelKnowledge.Location.Y + delta);

            this.labelKnowledge.Visible = false;
            this.searchBox.Visible = false;
            this.searchButton.Visible = false;
            this.dataGridView_TelephoneKnowledge.Visible = false;
            this.comboBoxDocKind.Visible = false;
            this.CustomerTalkbackTextBox_talk_content.Size = new Size(this.CustomerTalkbackTextBox_talk_content.Width, this.CustomerTalkbackTextBox_talk_content.Size.Height + delta);
            // From the designer's client height of 390, this leaves 340, which still fits the
            // moved buttons ending at 310 + 23 = 333.
            this.Size = new Size(Width, Height - fre);
        }

        /// <summary>
        /// Starts false to match the contract() each constructor has already run.
        /// </summary>
        private bool is_display_know = false;
        /// <summary>
        /// Opening the panel runs a search at once, so results appear without pressing the search
        /// button.
        /// </summary>
        private void linkLabelKnowledge_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (is_display_know)
            {
                is_display_know = false;
                contract();
            }
            else
            {
                is_display_know = true;
                expand();
                searchButton_Click(null, null);
            }
        }

        /// <summary>
        /// Enables each menu item only when its action would do something on the current selection,
        /// undo state, clipboard or text.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            // Copy, cut and delete all act on the selection, so they share one condition.
            if (CustomerTalkbackTextBox_talk_content.SelectedText.Length > 0)
            {
                CMcopy.Enabled = true;
                CMcut.Enabled = true;
                CMdel.Enabled = true;
            }
            else
            {
                CMcopy.Enabled = false;
                CMcut.Enabled = false;
                CMdel.Enabled = false;
            }

            if (CustomerTalkbackTextBox_talk_content.CanUndo)
            {
                CMcancle.Enabled = true;
            }
            else
            {
                CMcancle.Enabled = false;
            }

            // Only plain text enables paste. An image alone on the clipboard leaves the item
            // disabled.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                CMpaste.Enabled = true;
            }
            else
            {
                CMpaste.Enabled = false;
            }

            // Select all is offered only when there is text to select.
            if (CustomerTalkbackTextBox_talk_content.Text != "")
            {
                CMselectall.Enabled = true;
            }
            else
            {
                CMselectall.Enabled = false;
            }
        }

        /// <summary>
        /// Undo is followed by ClearUndo, so this gives only one level of undo. A second undo
        /// cannot redo the first change.
        /// </summary>
        private void CMcancle_Click(object sender, EventArgs e)
        {
            if (CMcancle.Enabled)
            {
                CustomerTalkbackTextBox_talk_content.Undo();
                CustomerTalkbackTextBox_talk_content.ClearUndo();
            }
        }

        private void CMcut_Click(object sender, EventArgs e)
        {
            if (CMcut.Enabled)
            {
                // Copies the selection to the clipboard and removes it from the note.
                CustomerTalkbackTextBox_talk_content.Cut();
            }
        }

        private void CMcopy_Click(object sender, EventArgs e)
        {
            if (CMcopy.Enabled)
            {
                CustomerTalkbackTextBox_talk_content.Copy();
            }
        }

        private void CMpaste_Click(object sender, EventArgs e)
        {
            if (CMpaste.Enabled)
            {
                CustomerTalkbackTextBox_talk_content.Paste();
            }
        }

        private void CMdel_Click(object sender, EventArgs e)
        {
            if (CMdel.Enabled)
            {
                // Assigning an empty string removes the selection without touching the clipboard,
                // unlike Cut.
                CustomerTalkbackTextBox_talk_content.SelectedText = "";
            }
        }

        private void CMselectall_Click(object sender, EventArgs e)
        {
            // Unlike the other items, this handler does not check Enabled before acting.
            CustomerTalkbackTextBox_talk_content.SelectAll();
        }


        #region Vars

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The container owns contextMenuStrip1, which was constructed with it, so
                    // disposing it frees the menu as well.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Init components
        private IContainer components;
        private Label labeltalk_content;
        private Button CustomerTalkbackButton_Enter;
        private Button CustomerTalkbackButton_Cancel;
        private RichTextBox CustomerTalkbackTextBox_talk_content;
        private LinkLabel linkLabelAddNewTel;
        private LinkLabel linkLabelDail;
        private LinkLabel linkLabelKnowledge;
        private Label labelKnowledge;
        private Button searchButton;
        private TextBox searchBox;
        private DataGridView dataGridView_TelephoneKnowledge;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem CMcancle;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem CMcut;
        private ToolStripMenuItem CMcopy;
        private ToolStripMenuItem CMpaste;
        private ToolStripMenuItem CMdel;
        private ToolStripMenuItem CMselectall;
        private ComboBox comboBoxDocKind;

        /// <summary>
        /// Lays out the expanded state, with the search panel visible, the note box 167 high and
        /// the buttons at Y 193. The constructors then collapse it. The note box accepts at most
        /// 5000 characters, which bounds what the save handler stores.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerTalkbackModifyForm));
            this.labeltalk_content = new Label();
            this.CustomerTalkbackButton_Enter = new Button();
            this.CustomerTalkbackButton_Cancel = new Button();
            this.CustomerTalkbackTextBox_talk_content = new RichTextBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.CMcancle = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.CMcut = new ToolStripMenuItem();
            this.CMcopy = new ToolStripMenuItem();
            this.CMpaste = new ToolStripMenuItem();
            this.CMdel = new ToolStripMenuItem();
            this.CMselectall = new ToolStripMenuItem();
            this.linkLabelAddNewTel = new LinkLabel();
            this.linkLabelDail = new LinkLabel();
            this.linkLabelKnowledge = new LinkLabel();
            this.labelKnowledge = new Label();
            this.searchButton = new Button();
            this.searchBox = new TextBox();
            this.dataGridView_TelephoneKnowledge = new DataGridView();
            this.comboBoxDocKind = new ComboBox();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_TelephoneKnowledge)).BeginInit();
            this.SuspendLayout();

            //labeltalk_content
            this.labeltalk_content.AutoSize = true;
            this.labeltalk_content.Location = new System.Drawing.Point(19, 18);
            this.labeltalk_content.Name = "labeltalk_content";
            this.labeltalk_content.Size = new System.Drawing.Size(65, 12);
            this.labeltalk_content.TabIndex = 0;
            this.labeltalk_content.Text = "谈话内容：";

            //CustomerTalkbackButton_Enter
            this.CustomerTalkbackButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.CustomerTalkbackButton_Enter.FlatStyle = FlatStyle.Popup;
            this.CustomerTalkbackButton_Enter.ForeColor = System.Drawing.Color.White;
            this.CustomerTalkbackButton_Enter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CustomerTalkbackButton_Enter.Location = new System.Drawing.Point(85, 193);
            this.CustomerTalkbackButton_Enter.Name = "CustomerTalkbackButton_Enter";
            this.CustomerTalkbackButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.CustomerTalkbackButton_Enter.TabIndex = 5;
            this.CustomerTalkbackButton_Enter.Text = "保存";
            this.CustomerTalkbackButton_Enter.UseVisualStyleBackColor = false;
            this.CustomerTalkbackButton_Enter.Click += new System.EventHandler(this.CustomerTalkbackButton_Enter_Click);

            //CustomerTalkbackButton_Cancel
            this.CustomerTalkbackButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155); ;
            this.CustomerTalkbackButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CustomerTalkbackButton_Cancel.FlatStyle = FlatStyle.Popup;
            this.CustomerTalkbackButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.CustomerTalkbackButton_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CustomerTalkbackButton_Cancel.Location = new System.Drawing.Point(180, 193);
            this.CustomerTalkbackButton_Cancel.Name = "CustomerTalkbackButton_Cancel";
            this.CustomerTalkbackButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.CustomerTalkbackButton_Cancel.TabIndex = 6;
            this.CustomerTalkbackButton_Cancel.Text = "取消";
            this.CustomerTalkbackButton_Cancel.UseVisualStyleBackColor = false;
            this.CustomerTalkbackButton_Cancel.Click += new System.EventHandler(this.CustomerTalkbackButton_Cancel_Click);

            //CustomerTalkbackTextBox_talk_content
            this.CustomerTalkbackTextBox_talk_content.ContextMenuStrip = this.contextMenuStrip1;
            this.CustomerTalkbackTextBox_talk_content.Location = new System.Drawing.Point(85, 18);
            this.CustomerTalkbackTextBox_talk_content.MaxLength = 5000;
            this.CustomerTalkbackTextBox_talk_content.Name = "CustomerTalkbackTextBox_talk_content";
            this.CustomerTalkbackTextBox_talk_content.Size = new System.Drawing.Size(494, 167);
            this.CustomerTalkbackTextBox_talk_content.TabIndex = 1;
            this.CustomerTalkbackTextBox_talk_content.Text = "";

            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
             this.CMcancle,
             this.toolStripMenuItem1,
             this.CMcut,
             this.CMcopy,
             this.CMpaste,
             this.CMdel,
             this.CMselectall});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(118, 142);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            // CMcancle
            this.CMcancle.Name = "CMcancle";
            this.CMcancle.Size = new System.Drawing.Size(117, 22);
            this.CMcancle.Text = "撤消(&U)";
            this.CMcancle.Click += new System.EventHandler(this.CMcancle_Click);
            // toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(114, 6);
            // CMcut
            this.CMcut.Name = "CMcut";
            this.CMcut.Size = new System.Drawing.Size(117, 22);
            this.CMcut.Text = "剪切(&T)";
            this.CMcut.Click += new System.EventHandler(this.CMcut_Click);
            // CMcopy
            this.CMcopy.Name = "CMcopy";
            this.CMcopy.Size = new System.Drawing.Size(117, 22);
            this.CMcopy.Text = "复制(&C)";
            this.CMcopy.Click += new System.EventHandler(this.CMcopy_Click);
            // CMpaste
            this.CMpaste.Name = "CMpaste";
            this.CMpaste.Size = new System.Drawing.Size(117, 22);
            this.CMpaste.Text = "粘贴(&V)";
            this.CMpaste.Click += new System.EventHandler(this.CMpaste_Click);
            // CMdel
            this.CMdel.Name = "CMdel";
            this.CMdel.Size = new System.Drawing.Size(117, 22);
            this.CMdel.Text = "删除(&D)";
            this.CMdel.Click += new System.EventHandler(this.CMdel_Click);
            // CMselectall
            this.CMselectall.Name = "CMselectall";
            this.CMselectall.Size = new System.Drawing.Size(117, 22);
            this.CMselectall.Text = "全选(&A)";
            this.CMselectall.Click += new System.EventHandler(this.CMselectall_Click);

            //linkLabelAddNewTel
            this.linkLabelAddNewTel.AutoSize = true;
            this.linkLabelAddNewTel.Location = new System.Drawing.Point(280, 198);
            this.linkLabelAddNewTel.Name = "linkLabelAddNewTel";
            this.linkLabelAddNewTel.Size = new System.Drawing.Size(65, 12);
            this.linkLabelAddNewTel.TabIndex = 2;
            this.linkLabelAddNewTel.TabStop = true;
            this.linkLabelAddNewTel.Text = "添加新电话";
            this.linkLabelAddNewTel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddNewTel_LinkClicked);

            //linkLabelDail
            this.linkLabelDail.AutoSize = true;
            this.linkLabelDail.Location = new System.Drawing.Point(360, 198);
            this.linkLabelDail.Name = "linkLabelDail";
            this.linkLabelDail.Size = new System.Drawing.Size(53, 12);
            this.linkLabelDail.TabIndex = 3;
            this.linkLabelDail.TabStop = true;
            this.linkLabelDail.Text = "拨打电话";
            this.linkLabelDail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDail_LinkClicked);

            //linkLabelKnowledge
            this.linkLabelKnowledge.AutoSize = true;
            this.linkLabelKnowledge.Location = new System.Drawing.Point(429, 198);
            this.linkLabelKnowledge.Name = "linkLabelKnowledge";
            this.linkLabelKnowledge.Size = new System.Drawing.Size(53, 12);
            this.linkLabelKnowledge.TabIndex = 4;
            this.linkLabelKnowledge.TabStop = true;
            this.linkLabelKnowledge.Text = "话术参照";
            this.linkLabelKnowledge.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKnowledge_LinkClicked);

            //labelKnowledge
            this.labelKnowledge.AutoSize = true;
            this.labelKnowledge.Location = new System.Drawing.Point(19, 228);
            this.labelKnowledge.Name = "labelKnowledge";
            this.labelKnowledge.Size = new System.Drawing.Size(65, 12);
            this.labelKnowledge.TabIndex = 0;
            this.labelKnowledge.Text = "话术搜索：";

            //searchButton
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.Location = new System.Drawing.Point(380, 223);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 9;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);

            //searchBox
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(85, 224);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(175, 21);
            this.searchBox.TabIndex = 7;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);

            //dataGridView_TelephoneKnowledge
            this.dataGridView_TelephoneKnowledge.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_TelephoneKnowledge.ColumnHeadersHeight = 27;
            this.dataGridView_TelephoneKnowledge.Location = new System.Drawing.Point(21, 255);
            this.dataGridView_TelephoneKnowledge.Name = "dataGridView_TelephoneKnowledge";
            this.dataGridView_TelephoneKnowledge.ReadOnly = true;
            this.dataGridView_TelephoneKnowledge.RowHeadersWidth = 25;
            this.dataGridView_TelephoneKnowledge.RowTemplate.Height = 23;
            this.dataGridView_TelephoneKnowledge.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_TelephoneKnowledge.Size = new System.Drawing.Size(558, 123);
            this.dataGridView_TelephoneKnowledge.TabIndex = 10;
            this.dataGridView_TelephoneKnowledge.DoubleClick += new System.EventHandler(this.dataGridView_TelephoneKnowledge_DoubleClick);

            //comboBoxDocKind
            this.comboBoxDocKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDocKind.FormattingEnabled = true;
            this.comboBoxDocKind.Location = new System.Drawing.Point(268, 224);
            this.comboBoxDocKind.Name = "comboBoxDocKind";
            this.comboBoxDocKind.Size = new System.Drawing.Size(104, 20);
            this.comboBoxDocKind.TabIndex = 8;

            //Form
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.CustomerTalkbackButton_Cancel;
            this.ClientSize = new System.Drawing.Size(597, 390);
            this.Controls.Add(this.comboBoxDocKind);
            this.Controls.Add(this.dataGridView_TelephoneKnowledge);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.linkLabelKnowledge);
            this.Controls.Add(this.linkLabelDail);
            this.Controls.Add(this.linkLabelAddNewTel);
            this.Controls.Add(this.CustomerTalkbackTextBox_talk_content);
            this.Controls.Add(this.CustomerTalkbackButton_Cancel);
            this.Controls.Add(this.CustomerTalkbackButton_Enter);
            this.Controls.Add(this.labelKnowledge);
            this.Controls.Add(this.labeltalk_content);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerTalkbackModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
            this.Text = "沟通记录";
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_TelephoneKnowledge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
