/*
 * Pops up a small always-on-top window for customer shares received from other users and lets the
 * user page through them. Each call to add puts a share at the front of the list, fills in its
 * customer and sharer names from the database and cache, and shows it. The detail button opens the
 * shared customer in a new form tagged "share". Closing is refused while any form tagged that way
 * is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace SampleDocking
{
	public class CustomerShareDetailForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm

	{
		/// <summary>
		/// Used by show to flash the taskbar button when several shares are waiting.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "FlashWindow")]
		public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

		private System.ComponentModel.IContainer components;
		private Label labelCustomerName;
		private Button btnDetailOpen;
		private PictureBox pictureBox1;
		private Label labelShareUserName;
		private PictureBox pictureBoxLeft;
		private ToolTip toolTip1;
		private PictureBox pictureBoxRight;
		private Label labelTotalCount;
		private RichTextBox richTextBoxContent;
		
		/// <summary>
		/// Inserting at index 0 and then setting p to 0 makes the newest share the one displayed.
		/// The names are filled in before show so the labels have them.
		/// </summary>
		public void add(CustomerShareInfo info) {
            list.Insert(0,info);
            CustomerDB db = new CustomerDB();
             info.customer_name = db.getCustomerName (info.customer_id);
            info.user_name = cache.getUserRealName(info.user_id);
            p = 0;
            show();
		}
		
		/// <summary>
		/// Index into list of the share currently displayed; 0 is the newest, and the arrow
		/// handlers keep it between 0 and Count-1.
		/// </summary>
		int p;
		
		public CustomerShareDetailForm(CustomerShareInfo info)
		{
            // Controls must exist before add, because add calls show, which writes to the labels.
            InitializeComponent();

            this.add(info);
		}

        public CustomerShareDetailForm() {

            InitializeComponent();
        }

        List<CustomerShareInfo> list = new List<CustomerShareInfo>();
               
        CommonDataCache cache = CommonDataCache.getInstance();
        CustomerShareDB shareDB = new CustomerShareDB();

        private void show()
        {
            // If the list is empty, the range check means nothing is updated.
            if (list.Count > 0 && p < list.Count)
            {
                CustomerShareInfo info = list[p];

                // When customer_id is 0 or less, the name and content fields keep whatever the
                // previously shown share put there. Only the counter changes.
                if (info.customer_id > 0)
                {
                    labelCustomerName.Text = info.customer_name;
                    labelShareUserName.Text = info.user_name;                    
                    richTextBoxContent.Text = shareDB.getContent(info.bill_sn);                    
                }

                // For example, p = 0 with three shares gives "第1条/共3条".
                labelTotalCount.Text = "第" + (p + 1) + "条/共" + list.Count.ToString() + "条";

                // A single share leaves the window where it is. With more than one, it is
                // restored, centred, flashed and activated so a new arrival gets noticed.
                if (list.Count > 1)
                {
                    this.WindowState = FormWindowState.Normal;
                    
                    this.Refresh();
                    this.CenterToScreen();

                 
                    FlashWindow(this.Handle, true);

                    this.Activate();
                }

             
            }

        }

		/// <summary>
		/// 打开详情按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BTN_ENTER_Click(object sender, EventArgs e)
		{
            if (list.Count > 0 && p < list.Count)
            {
               CustomerShareInfo info = list[p];                            
               // The detail form takes a list of ids, so the single customer is wrapped in one.
               // Its "share" tag is what FormClosing counts.
               List<int> shareCustomer = new List<int>();
               shareCustomer.Add(info.customer_id);
               CustomerDetailForm2 detail = new CustomerDetailForm2(shareCustomer,0);
               detail.Tag = "share";
               detail.Text = "共享客户详情";
               detail.Show();

            }

            // Minimizes even when there was nothing to open.
            this.WindowState = FormWindowState.Minimized;
			
		}

        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                show();
            }
        }

        private void pictureBoxRight_Click(object sender, EventArgs e)
        {
            // For example, with three shares and p = 2, clicking does nothing.
            if (p < (list.Count-1))
            {
                p++;
                show();
            }
        }

        /// <summary>
        /// 修正程序不正常退出的BUG，如果程序存在共享框，取消关闭事件，最小化到任务栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomerShareDetailForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            int index = 0;
            // Counts every open form tagged "share", including the detail forms opened by the
            // button.
            foreach(Form form in Application.OpenForms){
                       if(form.Tag !=null && form.Tag.Equals("share")){
                           index ++;
                       }
            }
            if (index > 0)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;                                 
            }
        }                

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerShareDetailForm));
            this.labelCustomerName = new Label();
            this.btnDetailOpen = new Button();
            this.pictureBox1 = new PictureBox();
            this.labelShareUserName = new Label();
            this.pictureBoxLeft = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            this.pictureBoxRight = new PictureBox();
            this.labelTotalCount = new Label();
            this.richTextBoxContent = new RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new Point(108, 58);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new Size(41, 12);
            this.labelCustomerName.TabIndex = 0;
            this.labelCustomerName.Text = "客户名";
            // 
            // btnDetailOpen
            // 
            this.btnDetailOpen.BackColor = Color.FromArgb(42, 86, 155);
            this.btnDetailOpen.FlatStyle = FlatStyle.Popup;
            this.btnDetailOpen.ForeColor = Color.White;
            this.btnDetailOpen.Location = new Point(108, 82);
            this.btnDetailOpen.Name = "btnDetailOpen";
            this.btnDetailOpen.Size = new Size(99, 23);
            this.btnDetailOpen.TabIndex = 1;
            this.btnDetailOpen.Text = "打开详情";
            this.btnDetailOpen.UseVisualStyleBackColor = false;
            this.btnDetailOpen.Click += new EventHandler(this.BTN_ENTER_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = com.solvetec.crm.Properties.Resources._96_share;
            this.pictureBox1.Location = new Point(13, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(96, 96);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // labelShareUserName
            // 
            this.labelShareUserName.AutoSize = true;
            this.labelShareUserName.Location = new Point(108, 30);
            this.labelShareUserName.Name = "labelShareUserName";
            this.labelShareUserName.Size = new Size(41, 12);
            this.labelShareUserName.TabIndex = 0;
            this.labelShareUserName.Text = "共享人";
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Cursor = Cursors.Hand;
            this.pictureBoxLeft.Image = com.solvetec.crm.Properties.Resources.arrow_left_16_2;
            this.pictureBoxLeft.Location = new Point(94, 198);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new Size(16, 16);
            this.pictureBoxLeft.TabIndex = 14;
            this.pictureBoxLeft.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxLeft, "上一个共享客户");
            this.pictureBoxLeft.Click += new EventHandler(this.pictureBoxLeft_Click);
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Cursor = Cursors.Hand;
            this.pictureBoxRight.Image = com.solvetec.crm.Properties.Resources.arrow_right_16_2;
            this.pictureBoxRight.Location = new Point(118, 198);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new Size(16, 16);
            this.pictureBoxRight.TabIndex = 15;
            this.pictureBoxRight.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxRight, "下一个共享客户");
            this.pictureBoxRight.Click += new EventHandler(this.pictureBoxRight_Click);
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.AutoSize = true;
            this.labelTotalCount.Location = new Point(12, 200);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new Size(41, 12);
            this.labelTotalCount.TabIndex = 13;
            this.labelTotalCount.Text = "共10条";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new Point(14, 112);
            this.richTextBoxContent.MaxLength = 400;
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.ReadOnly = true;
            this.richTextBoxContent.Size = new Size(249, 80);
            this.richTextBoxContent.TabIndex = 16;
            this.richTextBoxContent.Text = "";
            // 
            // CustomerShareDetailForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(275, 221);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.labelTotalCount);
            this.Controls.Add(this.btnDetailOpen);
            this.Controls.Add(this.labelCustomerName);
            this.Controls.Add(this.labelShareUserName);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CustomerShareDetailForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "收到共享客户";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.CustomerShareDetailForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

	}
}
