/*
 * Shows a small dialog for changing one customer's platform. The constructor that takes arguments
 * sets a mode on the customer data object from `type`, then loads the customer. It fills the
 * drop-down with a placeholder entry followed by the platform records and preselects the
 * customer's current platform. Confirming writes the chosen id back, adds a modify-history entry
 * and a log entry, then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.cache;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public class CustomerPlatformIdModifyForm : DotNetMagicForm
    {
        private int customer_id;
        private IContainer components = null;
        private Label label1;
        private Button buttonEnter;
        private Button buttonCanel;
        private ComboBox comboBoxPlatformId;
        private CommonDataCache cache = CommonDataCache.getInstance();
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();
        /// <summary>
        /// This constructor skips init(), so customer_id stays 0 and the drop-down is never filled.
        /// </summary>
        public CustomerPlatformIdModifyForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The mode is set before init() so that the customer load in init runs with it; a `type`
        /// other than 1 or 2 leaves the mode untouched.
        /// </summary>
        public CustomerPlatformIdModifyForm(int customer_id, int type)
        {
            this.InitializeComponent();
            this.customer_id = customer_id;
            if (type == 1)          //公有
            {
                customerDB.set_is_share();
            }
            else if(type == 2)
            {
                customerDB.set_is_trash();
            }
            init();
        }

        private void init()
        {
            customerDB.get(customer_id, customer);
            //初始化平台
            FinancePlatformDB fpDB = new FinancePlatformDB();
            List<FinancePlatformInfo> platforms = new List<FinancePlatformInfo>();
            // The placeholder has id 0 and is added before the platform records, so it is always
            // the first item.
            FinancePlatformInfo f = new FinancePlatformInfo();
            f.platform_name = "-平台-";
            f.platform_id = 0;
            platforms.Add(f);
            fpDB.getAllRecord(platforms);
            comboBoxPlatformId.DataSource = platforms;
            comboBoxPlatformId.DisplayMember = "platform_name";
            comboBoxPlatformId.ValueMember = "platform_id";
            // This is set after DataSource and ValueMember so the match is made against
            // platform_id.
            comboBoxPlatformId.SelectedValue = customer.platform_id;
            this.Refresh();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            try
            {
                // A null selection converts to 0, which is the placeholder's id. Any conversion
                // exception is swallowed, so the loaded platform_id is kept and the update still
                // runs.
                customer.platform_id = Convert.ToInt32(comboBoxPlatformId.SelectedValue);
            }
            catch (Exception)
            {
            }
            int result = customerDB.update(customer_id, customer);
            CustomerModifyHistoryDB cmhDB = new CustomerModifyHistoryDB();
            // The history text uses the displayed platform name, not its id.
            cmhDB.add(RunContext.getInstance().user.user_id, customer_id, "修改平台为:" + comboBoxPlatformId.Text);

            LogUtils.updateLog(result, "更改客户:" + customer.customer_name + "的平台", customer_id);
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

        /// <summary>
        /// Both buttons carry a DialogResult and are also the Accept and Cancel buttons, so Enter
        /// and Esc close the dialog too.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerPlatformIdModifyForm));
            this.label1 = new Label();
            this.buttonEnter = new Button();
            this.buttonCanel = new Button();
            this.comboBoxPlatformId = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(29, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "平台：";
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
            // comboBoxPlatformId
            // 
            this.comboBoxPlatformId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPlatformId.FormattingEnabled = true;
            this.comboBoxPlatformId.Location = new Point(67, 25);
            this.comboBoxPlatformId.Name = "comboBoxPlatformId";
            this.comboBoxPlatformId.Size = new Size(137, 20);
            this.comboBoxPlatformId.TabIndex = 1;
            // 
            // CustomerPlatformIdModifyForm
            // 
            this.AcceptButton = this.buttonEnter;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new Size(239, 114);
            this.Controls.Add(this.comboBoxPlatformId);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerPlatformIdModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "修改平台";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
