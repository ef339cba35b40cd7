using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace Wechat.WXForm
{
    /// <summary>
    /// 从聊天里添加的号码已是另一个客户的号码时（号码必须唯一），把微信好友归到那个客户：
    /// 合并（isMerge）时好友原来的客户移入无效池，关联时只把好友对应到那个客户。确定返回OK。
    /// </summary>
    public class CustomerRepeatSelectMethodForm : DotNetMagicForm
    {
        private int mCustomerId = 0;
        private int mRcontactId = 0;
        private bool mIsMerge = false;

        private Label label_info;
        private Button buttonSURE;
        private Button buttonCANCEL;

        public CustomerRepeatSelectMethodForm(int customerId, int rcontactId, bool isMerge, string tel)
        {
            InitializeComponent();
            mCustomerId = customerId;
            mRcontactId = rcontactId;
            mIsMerge = isMerge;

            string showTel = RunContext.getInstance().has_view_telephone_priv ? tel : Tools.encodeTel(tel);
            string name = new CustomerDB().getCustomerName(customerId);
            label_info.Text = "号码" + showTel + "已是客户“" + name + "”（编号" + customerId + "）的号码。\n"
                + (isMerge ? "合并后该微信好友归到这个客户，好友原来的客户资料移入无效池。"
                           : "关联后该微信好友对应到这个客户。");
        }

        private void buttonSURE_Click(object sender, EventArgs e)
        {
            WeixinRcontactDB rdb = new WeixinRcontactDB();
            WeixinRcontactInfo info = new WeixinRcontactInfo();
            if (!rdb.get(mRcontactId, info) || rdb.updateCustomerId(mRcontactId, mCustomerId) != 0)
            {
                CrmMessageBox.Show("保存失败，请稍后再试", "提醒窗口");
                return;
            }
            if (mIsMerge && info.customer_id > 0 && info.customer_id != mCustomerId)
            {
                new CustomerDB().toTrash(new List<int>() { info.customer_id });
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCANCEL_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.label_info = new Label();
            this.buttonSURE = new Button();
            this.buttonCANCEL = new Button();
            this.SuspendLayout();
            // 
            // label_info
            // 
            this.label_info.Location = new Point(12, 12);
            this.label_info.Name = "label_info";
            this.label_info.Size = new Size(276, 60);
            // 
            // buttonSURE
            // 
            this.buttonSURE.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSURE.FlatStyle = FlatStyle.Popup;
            this.buttonSURE.ForeColor = Color.White;
            this.buttonSURE.Location = new Point(132, 80);
            this.buttonSURE.Name = "buttonSURE";
            this.buttonSURE.Size = new Size(75, 23);
            this.buttonSURE.Text = "确定";
            this.buttonSURE.UseVisualStyleBackColor = false;
            this.buttonSURE.Click += new EventHandler(this.buttonSURE_Click);
            // 
            // buttonCANCEL
            // 
            this.buttonCANCEL.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCANCEL.FlatStyle = FlatStyle.Popup;
            this.buttonCANCEL.ForeColor = Color.White;
            this.buttonCANCEL.Location = new Point(213, 80);
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.Size = new Size(75, 23);
            this.buttonCANCEL.Text = "取消";
            this.buttonCANCEL.UseVisualStyleBackColor = false;
            this.buttonCANCEL.Click += new EventHandler(this.buttonCANCEL_Click);
            // 
            // CustomerRepeatSelectMethodForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(300, 114);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.buttonSURE);
            this.Controls.Add(this.buttonCANCEL);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerRepeatSelectMethodForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.IDE2005;
            this.ResumeLayout(false);
        }
    }
}
