/*
 * Shows a modal dialog for one customer's account-opening date. The id-and-type constructor picks
 * the data source setting, then init() loads the customer and puts its parsed open date into the
 * picker. Confirm writes the picker date as a yyyy-MM-dd string through updateOpenDate, adds a
 * history row with the picker's text, and closes, while Cancel only closes. Both buttons carry a
 * DialogResult, so a ShowDialog caller can tell which one was pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// Dialog that edits one customer's account-opening date and records the change in the
    /// customer's modification history.
    /// </summary>
    public class CustomerModifyOpenDateForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Set only by the two-argument constructor; with the parameterless one it stays 0 and
        /// init() never runs.
        /// </summary>
        private int customer_id;

        private IContainer components;
        private Label label1;
        private Button buttonEnter;
        private Button buttonCanel;
        private DateTimePicker dateTimePickerOpenDate;

        /// <summary>
        /// Shared by init() and buttonEnter_Click, so a setting chosen in the constructor applies
        /// to both the read and the update.
        /// </summary>
        private CustomerDB customerDB = new CustomerDB();
        /// <summary>
        /// Filled in place by customerDB.get in init().
        /// </summary>
        private CustomerInfo customer = new CustomerInfo();
        
        public CustomerModifyOpenDateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Types 1 and 2 switch customerDB before init() reads through it, so the switch must come
        /// first. Any other type leaves customerDB as created.
        /// </summary>
        public CustomerModifyOpenDateForm(int customer_id, int type)
        {
            InitializeComponent();

            this.customer_id = customer_id;

            if (type == 1)
            {
                customerDB.set_is_share();
            }
            else if (type == 2)
            {
                customerDB.set_is_trash();
            }

            init();
        }

        private void init()
        {
            customerDB.get(customer_id, customer);

            // 开户时间读出来带时分秒，Mono的Text只认控件的yyyy-MM-dd格式，所以按日期赋值；没有开户时间时保持今天
            DateTime open_date;
            if (DateTime.TryParse(customer.finance_open_date, out open_date))
                dateTimePickerOpenDate.Value = open_date;

            this.Refresh();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            // Saved as yyyy-MM-dd, which is ten characters: four for the year, two each for month
            // and day.
            customerDB.updateOpenDate(customer_id,dateTimePickerOpenDate.Value.ToString("yyyy-MM-dd"));

            CustomerModifyHistoryDB customerModifyHistoryDB = new CustomerModifyHistoryDB();
            // The picker's custom format matches the saved string, so the history shows the same
            // date. This row is added without checking the update.
            customerModifyHistoryDB.add(RunContext.getInstance().user.user_id, customer_id, "修改开户时间为:" + dateTimePickerOpenDate.Text);

            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The null check covers components, which InitializeComponent does not assign.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label, picker and two buttons. The picker's custom yyyy-MM-dd format is what
        /// makes its Text match the saved string. AcceptButton and CancelButton tie Enter and Esc
        /// to confirm and cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerModifyOpenDateForm));
            this.label1 = new Label();
            this.buttonEnter = new Button();
            this.buttonCanel = new Button();
            this.dateTimePickerOpenDate = new DateTimePicker();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(26, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "开户日期：";
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonEnter.DialogResult = DialogResult.OK;
            this.buttonEnter.FlatStyle = FlatStyle.Popup;
            this.buttonEnter.ForeColor = Color.White;
            this.buttonEnter.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonEnter.Location = new Point(22, 69);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new Size(75, 23);
            this.buttonEnter.TabIndex = 2;
            this.buttonEnter.Text = "确认";
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Click += new EventHandler(this.buttonEnter_Click);
            // 
            // buttonCanel
            // 
            this.buttonCanel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCanel.DialogResult = DialogResult.Cancel;
            this.buttonCanel.FlatStyle = FlatStyle.Popup;
            this.buttonCanel.ForeColor = Color.White;
            this.buttonCanel.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonCanel.Location = new Point(116, 69);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new Size(75, 23);
            this.buttonCanel.TabIndex = 3;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.UseVisualStyleBackColor = false;
            this.buttonCanel.Click += new EventHandler(this.buttonCanel_Click);
            // 
            // dateTimePickerOpenDate
            // 
            this.dateTimePickerOpenDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerOpenDate.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerOpenDate.Location = new Point(86, 26);
            this.dateTimePickerOpenDate.Name = "dateTimePickerOpenDate";
            this.dateTimePickerOpenDate.Size = new Size(105, 21);
            this.dateTimePickerOpenDate.TabIndex = 1;
            // 
            // CustomerModifyOpenDateForm
            // 
            this.AcceptButton = this.buttonEnter;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new Size(225, 107);
            this.Controls.Add(this.dateTimePickerOpenDate);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerModifyOpenDateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "修改开户日期";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
