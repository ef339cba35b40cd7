/*
 * Lets the user pick one mobile card from a grid and hands its number and id back to the caller.
 * The constructor runs search() once. search() fills the shared list through the card DB and binds
 * it to the grid. The Enter key and the search button run search() again with the current box
 * text. Accepting a row copies it into the mobile and mobile_card_id properties unless its
 * weixin_id is above zero, while cancel resets them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

using Crownwood.DotNetMagic.Docking;

namespace SampleDocking
{
    /// <summary>
    /// 选择手机
    /// </summary>
    public partial class MobileCardSelectForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        // 每次选择/搜索的数量
        private int ps;
        // 开始数
        private int p;

        // 手机list
        List<MobileCardInfo> list;
        MobileCardDB db;

        // 手机信息缓存初始
        CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// These result fields keep "" and -1 until a row is accepted, so after the dialog closes
        /// callers can test mobile_card_id against -1 to see whether a card was chosen.
        /// </summary>
        private string _mobile = "";
        private int _mobile_card_id = -1;

        public MobileCardSelectForm()
        {
            ps = 100; p = 0;
            db = new MobileCardDB();
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_MobileCard.Handle;
            // This is the first load, made with an empty box. Blank text becomes a null keyword,
            // so the first grid shows whatever searchSelect returns for no keyword.
            search();
        }


        public string mobile
        {
            get
            {
                return _mobile;
            }
        }

        public int mobile_card_id
        {
            get { return _mobile_card_id; }

        }
        /// <summary>
        /// 搜索
        /// </summary>
        public void search()
        {
            // The same list object is reused across searches, and it is also what the grid and the
            // row-colouring handler read. That is why it is cleared in place rather than replaced.
            if (list == null)
            {
                list = new List<MobileCardInfo>();
            }
            else
            {
                list.Clear();
            }

            string keyWord = searchBox.Text;
            // Blank or whitespace-only input is passed as null, so "  " gives null, while " 138"
            // is passed untrimmed.
            if (keyWord == null || keyWord.Trim().Equals(""))
            {
                keyWord = null;
            }
            // Unbinding first lets the grid drop the previous rows before searchSelect refills the
            // list it was bound to.
            dataGridView_MobileCard.DataSource = null;
            bool searchAll = false;

            // searchSelect adds its matches into list, and searchAll is fixed to false here.
            db.searchSelect(keyWord, searchAll  ,list);


            // With no matches the grid stays unbound and empty, and the column setup below is
            // skipped, because those columns only exist once data is bound.
            if (list.Count == 0) { return; }
            dataGridView_MobileCard.DataSource = list;


            // Column names are the MobileCardInfo property names the grid generates columns from,
            // so a renamed property must be renamed here as well.
            dataGridView_MobileCard.Columns["card_id"].Visible = false;

           // j hands out display positions in order: mobile gets 0, binding status gets 1 and
           // registration time gets 2.
           int j = 0;
            
           dataGridView_MobileCard.Columns["mobile"].HeaderText = "手机号码";
           dataGridView_MobileCard.Columns["mobile"].Width = 80;
           dataGridView_MobileCard.Columns["mobile"].DisplayIndex = j++;
           dataGridView_MobileCard.Columns["is_bind_weixin_name"].HeaderText = "绑定情况";
           dataGridView_MobileCard.Columns["is_bind_weixin_name"].Width = 60;
           dataGridView_MobileCard.Columns["is_bind_weixin_name"].DisplayIndex = j++;
	        dataGridView_MobileCard.Columns["create_date"].HeaderText = "登记时间";
           dataGridView_MobileCard.Columns["create_date"].FillWeight = 200; 
           dataGridView_MobileCard.Columns["create_date"].DisplayIndex = j++;

           // These columns are only hidden from view. weixin_id is still read from the list when a
           // row is accepted.
           dataGridView_MobileCard.Columns["weixin_id_name"].Visible = false;
           dataGridView_MobileCard.Columns["bridge_id_card"].Visible = false;
           dataGridView_MobileCard.Columns["bridge_name"].Visible = false;
           dataGridView_MobileCard.Columns["company_name"].Visible = false;
           dataGridView_MobileCard.Columns["buy_cost"].Visible = false;
           dataGridView_MobileCard.Columns["buy_package"].Visible = false;
           dataGridView_MobileCard.Columns["mobile_operator"].Visible = false;
           dataGridView_MobileCard.Columns["buy_date"].Visible = false;
           dataGridView_MobileCard.Columns["notes"].Visible = false;
           dataGridView_MobileCard.Columns["is_bind_weixin"].Visible = false;
           dataGridView_MobileCard.Columns["weixin_id"].Visible = false;

          this.Refresh();
        }
        /// <summary>
        /// 搜索框按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_MobileCard.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// 搜索框按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                search();
            }
        }

        /// <summary>
        /// 确定点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContactButton_Enter_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when no row is current, for example after an empty search, and
            // then the click does nothing.
            DataGridViewRow curRow = dataGridView_MobileCard.CurrentRow;
            if (curRow == null) { return; }
            int i = curRow.Index;
            // The row index is used directly as a list index, which relies on rows staying in list
            // order.
            MobileCardInfo d = list[i];
            // A card whose weixin_id is above zero is refused with a message, and the dialog stays
            // open for another choice.
            if (d.weixin_id > 0)
            {
                CrmMessageBox.Show("所选择的手机卡已经绑定微信，请重新选择", "提醒窗口",
                    System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            // 传入值
            this._mobile = d.mobile;
            this._mobile_card_id = d.card_id;
            // Close() is called without setting DialogResult, so the result properties are what
            // tell the caller a card was chosen.
            this.Close();
        }

        /// <summary>
        /// 取消点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContactButton_Cancel_Click(object sender, EventArgs e)
        {
            // Restoring the defaults makes a cancel look the same to the caller as closing without
            // a choice.
            this._mobile = "";
            this._mobile_card_id = -1;
            this.Close();
        }


        /// <summary>
        /// 修改行颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_UserMobile_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The loop runs to list.Count, which matches the grid row count because the grid is
            // bound to this list and AllowUserToAddRows is false. Even rows (0, 2, …) get grey and
            // odd rows get AliceBlue.
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                   this.dataGridView_MobileCard.Rows[i].DefaultCellStyle.BackColor =
                       Color.FromArgb(221, 221, 221);//第一种颜色 
                }
                else
                {
                  this.dataGridView_MobileCard.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }

            }
        }
    }
}
