/*
 * Records or edits one customer's product contract, holding a product name, an amount and signing
 * and expiry times, and stores it through StockTradeDB. The add constructor writes the customer id
 * into a hidden, disabled box. The edit constructor stores the record id and loads the record
 * through read, so in both modes the confirm handler reads the customer id back from that box.
 * Saving parses the id, looks the customer up through CustomerDB, parses the amount, formats both
 * picker values as text, then adds or updates and stamps the caller's user and group ids. Status
 * and creation time are filled only by read and sit in hidden controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// Dialog for recording or editing a product contract for one customer. id 0 means add,
    /// otherwise the record with that id is updated. The customer, user and group ids come from the
    /// caller.
    /// </summary>
    public class StockTradeModifyForm : DotNetMagicForm
    {
        /// <summary>
        /// 0 keeps the dialog in add mode; only the edit constructor sets a record id.
        /// </summary>
        private int id = 0;
        /// <summary>
        /// Owner ids supplied by the caller and written onto the record on every save, in both add
        /// and update.
        /// </summary>
        private int mUserId;
        private int mGroupId;

        private IContainer components;
        private Label labelcustomer_id;
        private TextBox StockTradeTextBox_customer_id;
        private Label labelproduct_name;
        private TextBox StockTradeTextBox_product_name;
        private Label labelcontracted_time;
        private Label labelmoney;
        private TextBox StockTradeTextBox_money;
        private Label labelexpire_time;
        private Label labelcreate_time;
        private Label labeldsa;
        private Button StockTradeButton_Enter;
        private Button StockTradeButton_Cancel;
        private TextBox StockTradeTextBox_status;
        private DateTimePicker dateTimePicker_contracted_time;
        private DateTimePicker dateTimePicker_expire_time;
        private TextBox textBox_create_time;

        /// <summary>
        /// The bool argument is never read; it only gives this add constructor a different
        /// signature from the edit constructor, which also takes three ints.
        /// </summary>
        public StockTradeModifyForm(int customerId, int userId, int groupId, bool nil)
        {
            InitializeComponent();
            mUserId = userId;
            mGroupId = groupId;
            // The customer box is hidden and disabled, so this value is what the confirm handler
            // parses.
            StockTradeTextBox_customer_id.Text = "" + customerId;
            StockTradeTextBox_customer_id.Enabled = false;
        }               
        
        /// <summary>
        /// Edit mode: id is set before read so the confirm handler takes the update path, and the
        /// customer box is disabled after read has filled it with the stored customer id.
        /// </summary>
        public StockTradeModifyForm(int id, int userId, int groupId)
        {
            this.id = id;
            mUserId = userId;
            mGroupId = groupId;            
            InitializeComponent();
            read(id);
            StockTradeTextBox_customer_id.Enabled = false;
        }

        /// <summary>
        /// Loads the record through StockTradeDB.get into a new StockTradeInfo and copies each
        /// stored field into its control, including the hidden customer, creation-time and status
        /// boxes.
        /// </summary>
        private void read(int id)
        {
            StockTradeDB dao = new StockTradeDB();
            StockTradeInfo stock = new StockTradeInfo();
            dao.get(id, stock);
            StockTradeTextBox_customer_id.Text = stock.customer_id.ToString();
            StockTradeTextBox_product_name.Text = stock.product_name.ToString();
            // Round-trips the stored value through its string form; a value DateTime.Parse cannot
            // read throws here.
            dateTimePicker_contracted_time.Value = DateTime.Parse(stock.contracted_time.ToString());
            StockTradeTextBox_money.Text = stock.money.ToString();
            dateTimePicker_expire_time.Value = DateTime.Parse(stock.expire_time.ToString());
            textBox_create_time.Text = stock.create_time.ToString();
            // Only status 1 shows as reviewed; every other value shows as unreviewed.
            if (stock.status == 1)
            {
                StockTradeTextBox_status.Text = "已审核";
            }
            else
            {
                StockTradeTextBox_status.Text = "未审核";
            }
            Refresh();
        }

        /// <summary>
        /// The confirm button has no DialogResult, so returning early after a message leaves the
        /// dialog open. Steps run in order: parse the customer id, check the customer exists, parse
        /// the amount, then copy the rest. The first failure stops the save.
        /// </summary>
        private void StockTradeButton_Enter_Click(object sender, EventArgs e)
        {
            StockTradeDB dao = new StockTradeDB();
            StockTradeInfo stock = new StockTradeInfo();

            // Add path: the fresh StockTradeInfo gets every field from the controls, the clock and
            // the caller's ids.
            if (id == 0)
            {
                try
                {
                    stock.customer_id = Convert.ToInt32(StockTradeTextBox_customer_id.Text);
                }
                catch (Exception)
                {
                    CrmMessageBox.Show("输入的客户ID有误", "提示");
                    return;
                }

                // The lookup runs only after the id parses, so a non-numeric id never reaches
                // CustomerDB. The fetched customer is not used beyond this check.
                CustomerDB customerDao = new CustomerDB();
                CustomerInfo customer = new CustomerInfo();
                // get returning -1 is treated as the customer not existing.
                if (customerDao.get(stock.customer_id, customer) == -1)
                {
                    CrmMessageBox.Show("输入的客户ID不存在", "提示");
                    return;
                }

                try
                {
                    // Convert.ToDouble uses the current culture, so the accepted decimal separator
                    // depends on the machine's settings. An empty box throws and is reported as a
                    // bad amount.
                    stock.money = Convert.ToDouble(StockTradeTextBox_money.Text);
                }
                catch (Exception)
                {
                    CrmMessageBox.Show("输入的金额有误", "提示");
                    return;
                }
                stock.product_name = StockTradeTextBox_product_name.Text;
                // Dates are stored as strings in this fixed format, e.g. 2020-03-05 14:30:00. The
                // picker shows no seconds, but they are kept in the value.
                stock.contracted_time = dateTimePicker_contracted_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                stock.expire_time = dateTimePicker_expire_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                // The creation time is the moment of saving, not the moment the dialog opened.
                stock.create_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // New contracts always start unreviewed; the update path leaves status and
                // create_time as loaded.
                stock.status = 0;
                stock.user_id = mUserId;
                stock.group_id = mGroupId;
                dao.add(stock);
            }
            else
            {
                // Loading first keeps status and create_time, which this dialog never edits.
                dao.get(id, stock);
                // The customer box cannot be edited here, so this normally re-parses the customer
                // id that read wrote into it. The same three checks as on the add path follow.
                try
                {
                    stock.customer_id = Convert.ToInt32(StockTradeTextBox_customer_id.Text);
                }
                catch (Exception)
                {
                    CrmMessageBox.Show("输入的客户ID有误", "提示");
                    return;
                }

                CustomerDB customerDao = new CustomerDB();
                CustomerInfo customer = new CustomerInfo();
                if (customerDao.get(stock.customer_id, customer) == -1)
                {
                    CrmMessageBox.Show("输入的客户ID不存在", "提示");
                    return;
                }

                try
                {
                    stock.money = Convert.ToDouble(StockTradeTextBox_money.Text);
                }
                catch (Exception)
                {
                    CrmMessageBox.Show("输入的金额有误", "提示");
                    return;
                }
                // The product name is taken as typed; an empty name is not rejected.
                stock.product_name = StockTradeTextBox_product_name.Text;
                stock.contracted_time = dateTimePicker_contracted_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                stock.expire_time = dateTimePicker_expire_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                // Update overwrites the owner with the current user and group, so the record moves
                // to whoever last edited it.
                stock.user_id = mUserId;
                stock.group_id = mGroupId;
                dao.update(id, stock);
            }            
            // Reached only after add or update; every failed check returned before this point.
            Close();
        }

        /// <summary>
        /// Also reached by Escape, since this button is the form's CancelButton; nothing is
        /// written.
        /// </summary>
        private void StockTradeButton_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        } 

        /// <summary>
        /// Disposes the designer container, if there is one, before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the product name, the amount and the two pickers are visible; the customer id,
        /// creation time, status and their labels are hidden. Both pickers display minutes only. In
        /// add mode they start at the time the controls were created, so the seconds of that moment
        /// end up in the saved text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StockTradeModifyForm));
            labelcustomer_id = new Label();
            StockTradeTextBox_customer_id = new TextBox();
            labelproduct_name = new Label();
            StockTradeTextBox_product_name = new TextBox();
            labelcontracted_time = new Label();
            labelmoney = new Label();
            StockTradeTextBox_money = new TextBox();
            labelexpire_time = new Label();
            labelcreate_time = new Label();
            labeldsa = new Label();
            StockTradeButton_Enter = new Button();
            StockTradeButton_Cancel = new Button();
            StockTradeTextBox_status = new TextBox();
            dateTimePicker_contracted_time = new DateTimePicker();
            dateTimePicker_expire_time = new DateTimePicker();
            textBox_create_time = new TextBox();
            SuspendLayout();
            // 
            // labelcustomer_id
            // 
            labelcustomer_id.AutoSize = true;
            labelcustomer_id.Location = new Point(260, 15);
            labelcustomer_id.Name = "labelcustomer_id";
            labelcustomer_id.Size = new Size(65, 12);
            labelcustomer_id.TabIndex = 0;
            labelcustomer_id.Text = "客 户 ID：";
            labelcustomer_id.Visible = false;
            // 
            // StockTradeTextBox_customer_id
            // 
            StockTradeTextBox_customer_id.BorderStyle = BorderStyle.FixedSingle;
            StockTradeTextBox_customer_id.Location = new Point(327, 11);
            StockTradeTextBox_customer_id.Name = "StockTradeTextBox_customer_id";
            StockTradeTextBox_customer_id.Size = new Size(98, 21);
            StockTradeTextBox_customer_id.TabIndex = 3;
            StockTradeTextBox_customer_id.Visible = false;
            // 
            // labelproduct_name
            // 
            labelproduct_name.AutoSize = true;
            labelproduct_name.Location = new Point(23, 17);
            labelproduct_name.Name = "labelproduct_name";
            labelproduct_name.Size = new Size(65, 12);
            labelproduct_name.TabIndex = 0;
            labelproduct_name.Text = "产品名称：";
            // 
            // StockTradeTextBox_product_name
            // 
            StockTradeTextBox_product_name.BorderStyle = BorderStyle.FixedSingle;
            StockTradeTextBox_product_name.Location = new Point(89, 13);
            StockTradeTextBox_product_name.Name = "StockTradeTextBox_product_name";
            StockTradeTextBox_product_name.Size = new Size(124, 21);
            StockTradeTextBox_product_name.TabIndex = 4;
            // 
            // labelcontracted_time
            // 
            labelcontracted_time.AutoSize = true;
            labelcontracted_time.Location = new Point(23, 77);
            labelcontracted_time.Name = "labelcontracted_time";
            labelcontracted_time.Size = new Size(65, 12);
            labelcontracted_time.TabIndex = 0;
            labelcontracted_time.Text = "签约时间：";
            // 
            // labelmoney
            // 
            labelmoney.AutoSize = true;
            labelmoney.Location = new Point(23, 47);
            labelmoney.Name = "labelmoney";
            labelmoney.Size = new Size(65, 12);
            labelmoney.TabIndex = 0;
            labelmoney.Text = "金    额：";
            // 
            // StockTradeTextBox_money
            // 
            StockTradeTextBox_money.BorderStyle = BorderStyle.FixedSingle;
            StockTradeTextBox_money.Location = new Point(89, 43);
            StockTradeTextBox_money.Name = "StockTradeTextBox_money";
            StockTradeTextBox_money.Size = new Size(124, 21);
            StockTradeTextBox_money.TabIndex = 6;
            // 
            // labelexpire_time
            // 
            labelexpire_time.AutoSize = true;
            labelexpire_time.Location = new Point(23, 107);
            labelexpire_time.Name = "labelexpire_time";
            labelexpire_time.Size = new Size(65, 12);
            labelexpire_time.TabIndex = 0;
            labelexpire_time.Text = "到期时间：";
            // 
            // labelcreate_time
            // 
            labelcreate_time.AutoSize = true;
            labelcreate_time.Location = new Point(256, 27);
            labelcreate_time.Name = "labelcreate_time";
            labelcreate_time.Size = new Size(65, 12);
            labelcreate_time.TabIndex = 0;
            labelcreate_time.Text = "创建时间：";
            labelcreate_time.Visible = false;
            // 
            // labeldsa
            // 
            labeldsa.AutoSize = true;
            labeldsa.Location = new Point(255, 34);
            labeldsa.Name = "labeldsa";
            labeldsa.Size = new Size(65, 12);
            labeldsa.TabIndex = 0;
            labeldsa.Text = "状    态：";
            labeldsa.Visible = false;
            // 
            // StockTradeButton_Enter
            // 
            StockTradeButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
            StockTradeButton_Enter.FlatStyle = FlatStyle.Popup;
            StockTradeButton_Enter.ForeColor = Color.White;
            StockTradeButton_Enter.ImageAlign = ContentAlignment.MiddleLeft;
            StockTradeButton_Enter.Location = new Point(35, 145);
            StockTradeButton_Enter.Name = "StockTradeButton_Enter";
            StockTradeButton_Enter.Size = new Size(75, 23);
            StockTradeButton_Enter.TabIndex = 14;
            StockTradeButton_Enter.Text = "确定";
            StockTradeButton_Enter.UseVisualStyleBackColor = false;
            StockTradeButton_Enter.Click += new EventHandler(StockTradeButton_Enter_Click);
            // 
            // StockTradeButton_Cancel
            // 
            StockTradeButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
            StockTradeButton_Cancel.DialogResult = DialogResult.Cancel;
            StockTradeButton_Cancel.FlatStyle = FlatStyle.Popup;
            StockTradeButton_Cancel.ForeColor = Color.White;
            StockTradeButton_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            StockTradeButton_Cancel.Location = new Point(127, 145);
            StockTradeButton_Cancel.Name = "StockTradeButton_Cancel";
            StockTradeButton_Cancel.Size = new Size(75, 23);
            StockTradeButton_Cancel.TabIndex = 15;
            StockTradeButton_Cancel.Text = "取消";
            StockTradeButton_Cancel.UseVisualStyleBackColor = false;
            StockTradeButton_Cancel.Click += new EventHandler(StockTradeButton_Cancel_Click);
            // 
            // StockTradeTextBox_status
            // 
            StockTradeTextBox_status.BorderStyle = BorderStyle.FixedSingle;
            StockTradeTextBox_status.Enabled = false;
            StockTradeTextBox_status.Location = new Point(322, 30);
            StockTradeTextBox_status.Name = "StockTradeTextBox_status";
            StockTradeTextBox_status.Size = new Size(98, 21);
            StockTradeTextBox_status.TabIndex = 9;
            StockTradeTextBox_status.Visible = false;
            // 
            // dateTimePicker_contracted_time
            // 
            dateTimePicker_contracted_time.CustomFormat = "yyyy-MM-dd HH:mm";
            dateTimePicker_contracted_time.Format = DateTimePickerFormat.Custom;
            dateTimePicker_contracted_time.Location = new Point(89, 73);
            dateTimePicker_contracted_time.Name = "dateTimePicker_contracted_time";
            dateTimePicker_contracted_time.Size = new Size(124, 21);
            dateTimePicker_contracted_time.TabIndex = 10;
            // 
            // dateTimePicker_expire_time
            // 
            dateTimePicker_expire_time.CustomFormat = "yyyy-MM-dd HH:mm";
            dateTimePicker_expire_time.Format = DateTimePickerFormat.Custom;
            dateTimePicker_expire_time.Location = new Point(89, 103);
            dateTimePicker_expire_time.Name = "dateTimePicker_expire_time";
            dateTimePicker_expire_time.Size = new Size(124, 21);
            dateTimePicker_expire_time.TabIndex = 11;
            // 
            // textBox_create_time
            // 
            textBox_create_time.BorderStyle = BorderStyle.FixedSingle;
            textBox_create_time.Enabled = false;
            textBox_create_time.Location = new Point(322, 23);
            textBox_create_time.Name = "textBox_create_time";
            textBox_create_time.Size = new Size(123, 21);
            textBox_create_time.TabIndex = 13;
            textBox_create_time.Visible = false;
            // 
            // StockTradeModifyForm
            // 
            AcceptButton = StockTradeButton_Enter;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(239, 239, 242);
            CancelButton = StockTradeButton_Cancel;
            ClientSize = new Size(239, 175);
            Controls.Add(textBox_create_time);
            Controls.Add(dateTimePicker_expire_time);
            Controls.Add(dateTimePicker_contracted_time);
            Controls.Add(StockTradeButton_Cancel);
            Controls.Add(StockTradeButton_Enter);
            Controls.Add(labelcustomer_id);
            Controls.Add(StockTradeTextBox_customer_id);
            Controls.Add(labelproduct_name);
            Controls.Add(StockTradeTextBox_product_name);
            Controls.Add(labelcontracted_time);
            Controls.Add(labelmoney);
            Controls.Add(StockTradeTextBox_money);
            Controls.Add(labelexpire_time);
            Controls.Add(labelcreate_time);
            Controls.Add(labeldsa);
            Controls.Add(StockTradeTextBox_status);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StockTradeModifyForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Style = (VisualStyle)4;
            Text = "StockTradeModifyForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
