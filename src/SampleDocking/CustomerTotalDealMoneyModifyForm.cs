/*
 * Reads one customer record through CustomerDB and shows total_deal_money as text. On confirm, it
 * requires non-empty numeric text, converts it to double, saves it with updateTotalDealMoney2,
 * adds a modify-history entry and writes a user log entry. The two-argument constructor sets the
 * DB mode, stores the id and only then calls init. A rejected entry sets DialogResult to None and
 * leaves the dialog open, while a completed save sets OK and closes it.
 */
using Crownwood.DotNetMagic.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
namespace SampleDocking
{
	/// <summary>
	/// Dialog that edits a customer's funds amount. The value is shown as text and parsed to a
	/// double on confirm.
	/// </summary>
	public class CustomerTotalDealMoneyModifyForm : DotNetMagicForm
	{
		/// <summary>
		/// Only the two-argument constructor sets this; with the parameterless one it stays 0 and
		/// no record is read.
		/// </summary>
		private int customer_id;

		private IContainer components;

		private Label label1;

		private Button buttonEnter;

		private Button buttonCanel;

		private TextBox textBoxCustomerName;

		/// <summary>
		/// The same instance the constructor put into share or trash mode, used for both the read
		/// in init and the save.
		/// </summary>
		private CustomerDB customerDB = new CustomerDB();

		private CustomerInfo customer = new CustomerInfo();

		/// <summary>
		/// Builds the controls but reads nothing, so the text box starts empty.
		/// </summary>
		public CustomerTotalDealMoneyModifyForm()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Share or trash mode is chosen by type 1 or 2 and must be set before init() reads the
		/// record.
		/// </summary>
		public CustomerTotalDealMoneyModifyForm(int customer_id, int type)
		{
			this.InitializeComponent();
			this.customer_id = customer_id;
			if (type == 1)
			{
				this.customerDB.set_is_share();
			}
			else if (type == 2)
			{
				this.customerDB.set_is_trash();
			}
			this.init();
		}

		private void init()
		{
			this.customerDB.get(this.customer_id, this.customer);
			this.textBoxCustomerName.Text = this.customer.total_deal_money.ToString();
			this.Refresh();
		}

		private void buttonEnter_Click(object sender, EventArgs e)
		{
			// Only the exact empty string stops here. Text of spaces goes on to the IsNumber
			// check.
			if (this.textBoxCustomerName.Text.Equals(""))
			{
				CrmMessageBox.Show("资金量不能为空！", "提醒窗口", MessageBoxButtons.OK);
				// None keeps a modal dialog open so the amount can be entered.
				this.DialogResult = DialogResult.None;
				return;
			}

            // Non-numeric text shows a message and returns without saving, writing history or
            // logging.
            if (!Tools.IsNumber(this.textBoxCustomerName.Text))
			{
				CrmMessageBox.Show("资金量必须是数值！", "提醒窗口", MessageBoxButtons.OK);
				this.DialogResult = DialogResult.None;
			}
            else
            {
				double totalDealMoney = 0.0;
				try
				{
					totalDealMoney = Convert.ToDouble(this.textBoxCustomerName.Text);
				}
				catch (Exception)
				{
				}
			    // The parsed double is what gets saved, not the text.
			    int num = this.customerDB.updateTotalDealMoney2(this.customer_id, totalDealMoney);
			    CustomerModifyHistoryDB customerModifyHistoryDB = new CustomerModifyHistoryDB();
			    // History keeps the typed text, not the parsed number: "100.50" is passed on as
			    // 100.5 but recorded as "100.50".
			    customerModifyHistoryDB.add(RunContext.getInstance().user.user_id, this.customer_id, "修改资金量为:" + this.textBoxCustomerName.Text);
			    // A result of 0 is logged as success and any other value as failure.
			    if (num == 0)
			    {
				    UserLogDB userLogDB = new UserLogDB();
			    	UserLogInfo userLogInfo = new UserLogInfo();
				    userLogInfo.operators = "更新客户名";
				    userLogInfo.describe = "更新成功 id=" + this.customer_id;
				    userLogInfo.username = RunContext.getInstance().user.user_name;
				    userLogInfo.ip = RunContext.getInstance().localhost;
				    userLogDB.add(userLogInfo);
				    userLogDB = null;
				    userLogInfo = null;
			    }
			    else
			    {
				    UserLogDB userLogDB2 = new UserLogDB();
				    UserLogInfo userLogInfo2 = new UserLogInfo();
				    userLogInfo2.operators = "更新客户名";
				    userLogInfo2.describe = "更新失败 id=" + this.customer_id;
				    userLogInfo2.username = RunContext.getInstance().user.user_name;
				    userLogInfo2.ip = RunContext.getInstance().localhost;
				    userLogDB2.add(userLogInfo2);
				    userLogDB2 = null;
				    userLogInfo2 = null;
				}
			    // Set only on the numeric path, so a modal caller sees OK only after the save,
			    // history and log steps have run.
			    this.DialogResult = DialogResult.OK;
			    base.Close();
            }
		}

		/// <summary>
		/// The button's DialogResult is Cancel, so a modal caller sees Cancel; Escape also gets
		/// here through CancelButton.
		/// </summary>
		private void buttonCanel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Enter fires buttonEnter through AcceptButton, and the text box limits typing to 50
		/// characters.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CustomerTotalDealMoneyModifyForm));
			this.label1 = new Label();
			this.buttonEnter = new Button();
			this.buttonCanel = new Button();
			this.textBoxCustomerName = new TextBox();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(22, 29);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "资金量：";
			this.buttonEnter.BackColor = Color.FromArgb(42, 86, 155);
			this.buttonEnter.DialogResult = DialogResult.None;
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
			this.buttonCanel.BackColor = Color.FromArgb(42, 86, 155);
			this.buttonCanel.DialogResult = DialogResult.Cancel;
			this.buttonCanel.FlatStyle = FlatStyle.Popup;
			this.buttonCanel.ForeColor = Color.White;
			this.buttonCanel.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonCanel.Location = new Point(158, 69);
			this.buttonCanel.Name = "buttonCanel";
			this.buttonCanel.Size = new Size(75, 23);
			this.buttonCanel.TabIndex = 3;
			this.buttonCanel.Text = "取消";
			this.buttonCanel.UseVisualStyleBackColor = false;
			this.buttonCanel.Click += new EventHandler(this.buttonCanel_Click);
			this.textBoxCustomerName.BorderStyle = BorderStyle.FixedSingle;
			this.textBoxCustomerName.Location = new Point(72, 26);
			this.textBoxCustomerName.MaxLength = 50;
			this.textBoxCustomerName.Name = "textBoxCustomerName";
			this.textBoxCustomerName.Size = new Size(161, 21);
			this.textBoxCustomerName.TabIndex = 1;
			base.AcceptButton = this.buttonEnter;
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(239, 239, 242);
			base.CancelButton = this.buttonCanel;
			base.ClientSize = new Size(258, 114);
			base.Controls.Add(this.textBoxCustomerName);
			base.Controls.Add(this.buttonCanel);
			base.Controls.Add(this.buttonEnter);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CustomerTotalDealMoneyModifyForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			base.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
			this.Text = "修改客户资金量";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
