/*
 * Collects a six-digit share code, a name, a note and an enabled flag for one watched share, and
 * saves them through StockDB. Each constructor fixes the mode: the blank and code-prefilled
 * constructors leave id at 0, while the id constructor loads the stored record through read. The
 * confirm handler checks the inputs before touching the database and returns at the first failure,
 * which leaves the dialog open. Only after add or update does it set OK and close. Cancel closes
 * without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// Dialog for adding or editing one watched share. The id field decides the mode: 0 means a new
    /// record is added on confirm, any other value means that record is updated.
    /// </summary>
    public class StockModifyForm : DotNetMagicForm
    {
        /// <summary>
        /// Record key chosen at construction: 0 selects the add path in the confirm handler, and
        /// only the int constructor sets any other value.
        /// </summary>
        private int id = 0;

        private IContainer components;
        private Label labelstock_id;
        private TextBox StockTextBox_stock_id;
        private Label labelstock_name;
        private TextBox StockTextBox_stock_name;
        private Label labelnote;
        private TextBox StockTextBox_note;
        private Button StockButton_Enter;
        private Button StockButton_Cancel;
        private CheckBox checkBox_enabled;

        /// <summary>
        /// Blank entry in add mode; the enabled box starts ticked from its designer settings.
        /// </summary>
        public StockModifyForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Pre-fills a new entry from a share code; the name comes from StockPrice.getCodeName and
        /// the note is set to a fixed marker text. id stays 0, so confirming adds a record.
        /// </summary>
        public StockModifyForm(string ss)
        {
            InitializeComponent();
            StockTextBox_stock_id.Text = ss;
            StockTextBox_note.Text = "自动添加";
            StockTextBox_stock_name.Text = StockPrice.getCodeName(ss);
        }

        /// <summary>
        /// id is stored before read so that the confirm handler takes the update path.
        /// </summary>
        public StockModifyForm(int id)
        {
            this.id = id;
            InitializeComponent();
            read(id);
        }

        /// <summary>
        /// Fetches the record into a new StockInfo through StockDB.get and copies each stored field
        /// into the matching control.
        /// </summary>
        private void read(int id)
        {
            StockDB dao = new StockDB();
            StockInfo stock = new StockInfo();
            dao.get(id, stock);
            StockTextBox_stock_id.Text = stock.stock_id.ToString();
            StockTextBox_stock_name.Text = stock.stock_name.ToString();
            // Only the value 1 ticks the box; any other stored value shows as unticked.
            checkBox_enabled.Checked = stock.enabled == 1 ? true : false;
            StockTextBox_note.Text = stock.note.ToString();
            Refresh();
        }

        private void StockButton_Enter_Click(object sender, EventArgs e)
        {
            if (StockTextBox_stock_id.Text.Equals(""))
            {
                CrmMessageBox.Show("股票代码不能为空", "提醒窗口");
                return;
            }
            // Only exactly empty text counts as missing, so a name made only of spaces is
            // accepted.
            if (StockTextBox_stock_name.Text.Equals(""))
            {
                CrmMessageBox.Show("股票名称不能为空", "提醒窗口");
                return;
            }
            // Emptiness is checked first so each case gets its own message. The box's MaxLength of
            // 6 limits typing, but the length test still rejects shorter codes.
            if (!Tools.IsNumber(StockTextBox_stock_id.Text) || StockTextBox_stock_id.Text.Length != 6)
            {
                CrmMessageBox.Show("股票代码必须是6位数的数字", "提醒窗口");
                return;
            }
            StockDB dao = new StockDB();
            StockInfo stock = new StockInfo();
            // A new StockInfo is filled only from the controls; the flag is stored as 1 when
            // ticked and 0 otherwise.
            if (id == 0)
            {
                stock.stock_id = StockTextBox_stock_id.Text;
                stock.stock_name = StockTextBox_stock_name.Text;
                stock.enabled = checkBox_enabled.Checked ? 1 : 0;
                stock.note = StockTextBox_note.Text;
                dao.add(stock);
            }
            else
            {
                // Loads the stored record first so fields this dialog does not edit keep their
                // stored values on update.
                dao.get(id, stock);
                stock.stock_id = StockTextBox_stock_id.Text;
                stock.stock_name = StockTextBox_stock_name.Text;
                stock.enabled = checkBox_enabled.Checked ? 1 : 0;
                stock.note = StockTextBox_note.Text;
                dao.update(id, stock);
            }
            // The confirm button sets no DialogResult (Mono ends a modal dialog as soon as one is
            // set), so a failed check keeps the dialog open; OK and Close only follow a save.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// This button also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// ends here too and nothing is written.
        /// </summary>
        private void StockButton_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. AcceptButton makes the Enter key run the confirm
        /// handler, and the check box starts ticked, so a share added without touching it is stored
        /// as enabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StockModifyForm));
            labelstock_id = new Label();
            StockTextBox_stock_id = new TextBox();
            labelstock_name = new Label();
            StockTextBox_stock_name = new TextBox();
            labelnote = new Label();
            StockTextBox_note = new TextBox();
            StockButton_Enter = new Button();
            StockButton_Cancel = new Button();
            checkBox_enabled = new CheckBox();
            SuspendLayout();
            // 
            // labelstock_id
            // 
            labelstock_id.AutoSize = true;
            labelstock_id.Location = new Point(15, 17);
            labelstock_id.Name = "labelstock_id";
            labelstock_id.Size = new Size(65, 12);
            labelstock_id.TabIndex = 0;
            labelstock_id.Text = "股票代码：";
            // 
            // StockTextBox_stock_id
            // 
            StockTextBox_stock_id.BorderStyle = BorderStyle.FixedSingle;
            StockTextBox_stock_id.Location = new Point(80, 13);
            StockTextBox_stock_id.MaxLength = 6;
            StockTextBox_stock_id.Name = "StockTextBox_stock_id";
            StockTextBox_stock_id.Size = new Size(85, 21);
            StockTextBox_stock_id.TabIndex = 1;
            // 
            // labelstock_name
            // 
            labelstock_name.AutoSize = true;
            labelstock_name.Location = new Point(171, 17);
            labelstock_name.Name = "labelstock_name";
            labelstock_name.Size = new Size(65, 12);
            labelstock_name.TabIndex = 0;
            labelstock_name.Text = "股票名称：";
            // 
            // StockTextBox_stock_name
            // 
            StockTextBox_stock_name.BorderStyle = BorderStyle.FixedSingle;
            StockTextBox_stock_name.Location = new Point(233, 13);
            StockTextBox_stock_name.Name = "StockTextBox_stock_name";
            StockTextBox_stock_name.Size = new Size(92, 21);
            StockTextBox_stock_name.TabIndex = 2;
            // 
            // labelnote
            // 
            labelnote.AutoSize = true;
            labelnote.Location = new Point(15, 50);
            labelnote.Name = "labelnote";
            labelnote.Size = new Size(65, 12);
            labelnote.TabIndex = 0;
            labelnote.Text = "备    注：";
            // 
            // StockTextBox_note
            // 
            StockTextBox_note.BorderStyle = BorderStyle.FixedSingle;
            StockTextBox_note.Location = new Point(80, 47);
            StockTextBox_note.Multiline = true;
            StockTextBox_note.Name = "StockTextBox_note";
            StockTextBox_note.Size = new Size(245, 116);
            StockTextBox_note.TabIndex = 3;
            // 
            // StockButton_Enter
            // 
            StockButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
            StockButton_Enter.DialogResult = DialogResult.None;
            StockButton_Enter.FlatStyle = FlatStyle.Popup;
            StockButton_Enter.ForeColor = Color.White;
            StockButton_Enter.ImageAlign = ContentAlignment.MiddleLeft;
            StockButton_Enter.Location = new Point(161, 173);
            StockButton_Enter.Name = "StockButton_Enter";
            StockButton_Enter.Size = new Size(75, 23);
            StockButton_Enter.TabIndex = 5;
            StockButton_Enter.Text = "确定";
            StockButton_Enter.UseVisualStyleBackColor = false;
            StockButton_Enter.Click += new EventHandler(StockButton_Enter_Click);
            // 
            // StockButton_Cancel
            // 
            StockButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
            StockButton_Cancel.DialogResult = DialogResult.Cancel;
            StockButton_Cancel.FlatStyle = FlatStyle.Popup;
            StockButton_Cancel.ForeColor = Color.White;
            StockButton_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            StockButton_Cancel.Location = new Point(250, 173);
            StockButton_Cancel.Name = "StockButton_Cancel";
            StockButton_Cancel.Size = new Size(75, 23);
            StockButton_Cancel.TabIndex = 6;
            StockButton_Cancel.Text = "取消";
            StockButton_Cancel.UseVisualStyleBackColor = false;
            StockButton_Cancel.Click += new EventHandler(StockButton_Cancel_Click);
            // 
            // checkBox_enabled
            // 
            checkBox_enabled.AutoSize = true;
            checkBox_enabled.Checked = true;
            checkBox_enabled.CheckState = CheckState.Checked;
            checkBox_enabled.Location = new Point(80, 176);
            checkBox_enabled.Name = "checkBox_enabled";
            checkBox_enabled.Size = new Size(48, 16);
            checkBox_enabled.TabIndex = 4;
            checkBox_enabled.Text = "有效";
            checkBox_enabled.UseVisualStyleBackColor = true;
            // 
            // StockModifyForm
            // 
            AcceptButton = StockButton_Enter;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(239, 239, 242);
            CancelButton = StockButton_Cancel;
            ClientSize = new Size(343, 205);
            Controls.Add(StockTextBox_note);
            Controls.Add(StockTextBox_stock_name);
            Controls.Add(StockTextBox_stock_id);
            Controls.Add(checkBox_enabled);
            Controls.Add(StockButton_Cancel);
            Controls.Add(StockButton_Enter);
            Controls.Add(labelstock_id);
            Controls.Add(labelstock_name);
            Controls.Add(labelnote);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StockModifyForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Style = (VisualStyle)4;
            Text = "股票添加/修改";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
