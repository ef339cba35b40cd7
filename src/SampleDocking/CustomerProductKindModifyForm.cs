/*
 * Shows a modal dialog for picking a customer's service person from a placeholder entry and the
 * list of valid users. The one-argument constructor stores the id and runs init(), which loads the
 * customer into the customer field and binds the combo box to the placeholder plus the cached user
 * list. Confirm passes that loaded customer object to customerDB.update, adds a history row with
 * the combo box's displayed text, writes the update result to the operation log, and closes.
 * Cancel only closes, and both buttons set a DialogResult for a ShowDialog caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    /// <summary>
    /// Dialog that reassigns a customer's service person. There is no type argument, so customerDB
    /// keeps its default setting.
    /// </summary>
    public class CustomerProductKindModifyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Stays 0 with the parameterless constructor, which skips init().
        /// </summary>
        private int customer_id;

        private IContainer components;
        private Label label1;
        private Button buttonEnter;
        private Button buttonCanel;
        private ComboBox comboBoxProductKind;

        /// <summary>
        /// Process-wide instance from getInstance(); its all_valid_user_list supplies the choices.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();

        private CustomerDB customerDB = new CustomerDB();
        /// <summary>
        /// Loaded by init() and reused by buttonEnter_Click for update() and the log text.
        /// </summary>
        private CustomerInfo customer = new CustomerInfo();
        
        public CustomerProductKindModifyForm()
        {
            InitializeComponent();
        }

        public CustomerProductKindModifyForm(int customer_id)
        {
            InitializeComponent();

            this.customer_id = customer_id;

            init();
        }

        private void init()
        {
            customerDB.get(customer_id, customer);

            // A fresh list on each call, so adding the placeholder here leaves the cached user
            // list itself unchanged.
            List<UserInfoInfo> productKindList = new List<UserInfoInfo>();

            // Placeholder with user_id 0 sits at index 0, so the list shows it until a person is
            // picked.
            UserInfoInfo productKind = new UserInfoInfo();
            productKind.real_name = "-客服-";
            productKind.user_id = 0;
            
            productKindList.Add(productKind);

            // Valid users from the shared cache follow the placeholder in cache order.
            productKindList.AddRange(cache.all_valid_user_list);

            // With DropDownList style the user can only choose one of these bound items and cannot
            // type a name.
            comboBoxProductKind.DataSource = productKindList;
            // Items display real_name, and SelectedValue yields user_id.
            comboBoxProductKind.DisplayMember = "real_name";
            comboBoxProductKind.ValueMember = "user_id";

            this.Refresh();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            // res is kept so LogUtils.updateLog can record it after the history row is added.
            int res = customerDB.update(customer_id,customer);

            CustomerModifyHistoryDB customerModifyHistoryDB = new CustomerModifyHistoryDB();
            // Records the displayed name, not the id. Leaving the placeholder selected records
            // "-客服-".
            customerModifyHistoryDB.add(RunContext.getInstance().user.user_id, customer_id, "修改客服人员为:" + comboBoxProductKind.Text);

            // The result of update() goes to the operation log along with the customer name loaded
            // in init().
            LogUtils.updateLog(res, "更改客户:"+customer.customer_name+"的客服人员", customer_id);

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
        /// Lays out the label, the drop-down list and the two buttons. AcceptButton and
        /// CancelButton tie Enter and Esc to confirm and cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerProductKindModifyForm));
            this.label1 = new Label();
            this.buttonEnter = new Button();
            this.buttonCanel = new Button();
            this.comboBoxProductKind = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(29, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客服人员：";
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonEnter.DialogResult = DialogResult.OK;
            this.buttonEnter.FlatStyle = FlatStyle.Popup;
            this.buttonEnter.ForeColor = Color.White;
            this.buttonEnter.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonEnter.Location = new Point(29, 73);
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
            this.buttonCanel.Location = new Point(129, 73);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new Size(75, 23);
            this.buttonCanel.TabIndex = 3;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.UseVisualStyleBackColor = false;
            this.buttonCanel.Click += new EventHandler(this.buttonCanel_Click);
            // 
            // comboBoxProductKind
            // 
            this.comboBoxProductKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProductKind.FormattingEnabled = true;
            this.comboBoxProductKind.Location = new Point(89, 25);
            this.comboBoxProductKind.Name = "comboBoxProductKind";
            this.comboBoxProductKind.Size = new Size(115, 20);
            this.comboBoxProductKind.TabIndex = 1;
            // 
            // CustomerProductKindModifyForm
            // 
            this.AcceptButton = this.buttonEnter;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new Size(239, 114);
            this.Controls.Add(this.comboBoxProductKind);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerProductKindModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "修改客服人员";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
