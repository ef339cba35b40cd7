/*
 * Edits one customer's account text in a small dialog. The two-argument constructor loads the
 * customer by id through a CustomerDB instance and shows its real_account in the text box.
 * Confirming writes the new text back with updateFirstProduct, records a modify-history entry,
 * then adds a user-log entry marked by the result before closing. Cancel just closes.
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
    public class CustomerProductModifyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless one leaves it 0 and never
        /// loads data.
        /// </summary>
        private int customer_id;

        private IContainer components;
        private Label label1;
        private Button buttonEnter;
        private Button buttonCanel;
        private TextBox textBoxCustomerName;

        /// <summary>
        /// One instance serves the load and the later update, so a flag set by the constructor
        /// applies to both calls.
        /// </summary>
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();
        
        public CustomerProductModifyForm()
        {
            InitializeComponent();
        }

        public CustomerProductModifyForm(int customer_id, int type)
        {
            InitializeComponent();

            this.customer_id = customer_id;

            // Only 1 and 2 set a flag; any other type value leaves customerDB unchanged.
            if (type == 1)
            {
                customerDB.set_is_share();
            }
            else if (type == 2)
            {
                customerDB.set_is_trash();
            }

            // Must run after customer_id is assigned, since get reads it.
            init();
        }

        private void init()
        {
            customerDB.get(customer_id, customer);

            textBoxCustomerName.Text = customer.real_account;

            this.Refresh();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            // A result of 0 is treated as success by the branch below.
            int res = customerDB.updateFirstProduct(customer_id, textBoxCustomerName.Text);

            // Written before the result is checked, so history is recorded even when the update
            // fails.
            CustomerModifyHistoryDB customerModifyHistoryDB = new CustomerModifyHistoryDB();
            customerModifyHistoryDB.add(RunContext.getInstance().user.user_id, customer_id, "修改实户帐号为:" + textBoxCustomerName.Text);

            if (res == 0)
            {
                UserLogDB dao = new UserLogDB();
                UserLogInfo bean = new UserLogInfo();
                bean.operators = "更新客户名";
                bean.describe = "更新成功 id=" + customer_id;
                bean.username = RunContext.getInstance().user.user_name;
                bean.ip = RunContext.getInstance().localhost;
                dao.add(bean);
                dao = null;
                bean = null;
            }
            else
            {
                UserLogDB dao = new UserLogDB();
                UserLogInfo bean = new UserLogInfo();
                bean.operators = "更新客户名";
                bean.describe = "更新失败 id=" + customer_id;
                bean.username = RunContext.getInstance().user.user_name;
                bean.ip = RunContext.getInstance().localhost;
                dao.add(bean);
                dao = null;
                bean = null;
            }

            // buttonEnter has DialogResult.OK, so the caller sees OK whether or not the update
            // succeeded.
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerProductModifyForm));
            this.label1 = new Label();
            this.buttonEnter = new Button();
            this.buttonCanel = new Button();
            this.textBoxCustomerName = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(26, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户帐号：";
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonEnter.DialogResult = DialogResult.OK;
            this.buttonEnter.FlatStyle = FlatStyle.Popup;
            this.buttonEnter.ForeColor = Color.White;
            this.buttonEnter.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonEnter.Location = new Point(26, 69);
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
            this.buttonCanel.Location = new Point(157, 69);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new Size(75, 23);
            this.buttonCanel.TabIndex = 3;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.UseVisualStyleBackColor = false;
            this.buttonCanel.Click += new EventHandler(this.buttonCanel_Click);
            // 
            // textBoxCustomerName
            // 
            this.textBoxCustomerName.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxCustomerName.Location = new Point(87, 26);
            this.textBoxCustomerName.MaxLength = 50;
            this.textBoxCustomerName.Name = "textBoxCustomerName";
            this.textBoxCustomerName.Size = new Size(145, 21);
            this.textBoxCustomerName.TabIndex = 1;
            // 
            // CustomerProductModifyForm
            // 
            this.AcceptButton = this.buttonEnter;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new Size(258, 114);
            this.Controls.Add(this.textBoxCustomerName);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerProductModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "修改客户帐号";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
