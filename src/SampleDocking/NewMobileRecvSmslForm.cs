using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 收到手机短信提醒：右下角弹出，最新的一条在最上面，选中一条显示全文
    /// </summary>
    public partial class NewMobileRecvSmslForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private List<MobileRecvSmsInfo> list = new List<MobileRecvSmsInfo>();

        public NewMobileRecvSmslForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 由管道线程调用；窗口已经显示时转到窗口线程执行
        /// </summary>
        public void add(MobileRecvSmsInfo info)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new Action<MobileRecvSmsInfo>(add), info);
                return;
            }
            // 没有看电话权限时，号码和短信内容中的号码都隐藏
            if (!RunContext.getInstance().has_list_view_telephone_priv)
            {
                StringBuilder sb = new StringBuilder();
                List<string> teles = Tools.foundTelephoneAndTele(info.content, sb);
                if (teles.Count >= 1)
                {
                    info.content = sb.ToString();
                }
            }
            list.Insert(0, info);

            ListViewItem item = new ListViewItem(info.recv_date);
            if (RunContext.getInstance().has_list_view_telephone_priv)
                item.SubItems.Add(info.org_telephone);
            else
                item.SubItems.Add(Tools.encodeTel(info.org_telephone));
            if (info.customer_id > 0)
                item.SubItems.Add("编号:" + info.customer_id);
            else
                item.SubItems.Add("新号码");
            item.SubItems.Add(info.content);
            listViewSms.Items.Insert(0, item);
            listViewSms.Items[0].Selected = true;
            labelTotalCount.Text = "共" + list.Count + "条";
            show(0);

            if (System.IO.File.Exists(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav"))
            {
                System.Media.SoundPlayer snd = new System.Media.SoundPlayer(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav");
                snd.Play();
            }
        }

        private void show(int index)
        {
            if (index < 0 || index >= list.Count)
                return;
            richTextBoxContent.Text = list[index].content;
            if (list[index].customer_id > 0)
                buttonOpenCustomer.Text = "打开客户";
            else
                buttonOpenCustomer.Text = "新建客户资料";
        }

        private void listViewSms_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewSms.SelectedIndices.Count == 0)
                return;
            show(listViewSms.SelectedIndices[0]);
        }

        private void buttonOpenCustomer_Click(object sender, EventArgs e)
        {
            if (listViewSms.SelectedIndices.Count == 0)
                return;
            MobileRecvSmsInfo info = list[listViewSms.SelectedIndices[0]];
            CustomerInfo customer = new CustomerInfo();
            customer.customer_id = info.customer_id;
            customer.telephone = info.org_telephone;
            RunContext.getInstance().application.OpenCustomerWindow(customer);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
