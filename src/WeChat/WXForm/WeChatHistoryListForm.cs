/*
 * Shows a paged message history in a WebKit browser. A WebKitUIMessageHistory helper wraps the
 * browser and does the paging and rendering. The form keeps the friend ID and owner uin that pick
 * the history, plus a flag saying whether this history is the active page, and it syncs the
 * toolbar and the "more" picture with the helper's page state. reset and loadHistory reload the
 * helper only while that flag is true. Background threads wait for the page-loaded flag and then
 * hand rendering back to the UI thread with BeginInvoke, while new-window requests from the page
 * become JSON commands for the main UI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using Wechat.WXForm.Controls;
using Crownwood.DotNetMagic.Forms;

namespace Wechat.WXForm
{
    class WeChatHistoryListForm : DotNetMagicForm, IWeChatHistoryListForm
    {
         /// <summary>
         /// Receiver of history commands from the page. It stays null until setMainUI gets an
         /// object of the right type; while null, commands go to the static
         /// NullChatBoxScriptObject.
         /// </summary>
         private SampleDocking.IWXMainUI mMainUI = null;
         /// <summary>
         /// Built in initWebKit. The polling threads check it for null before each read.
         /// </summary>
         private WebKitUIMessageHistory mWebKitBrowser = null;
         /// <summary>
         /// Bridge built with this form, so its path lookups read owner_uin from here.
         /// </summary>
         private WechatHistoryScriptBridge mScriptObj = null;
         /// <summary>
         /// Friend ID and owner uin of the shown history. reset and isSameUser compare against
         /// them.
         /// </summary>
         private int mFriendUserID = 0;
         private string mOwnerUin = "";
         /// <summary>
         /// Gate for reloading. reset only stores the new IDs when this is false, and the actual
         /// load waits for loadHistory(true) or showOnlyOneMessage.
         /// </summary>
         private bool mbCurrentPageIsMe = false;
         /// <summary>
         /// InitializeComponent must run before initWebKit, because initWebKit uses the designer
         /// controls.
         /// </summary>
         public WeChatHistoryListForm(int friendUserID, string strOwnerUin) {
             try {
                 InitializeComponent();
             }
             catch (System.Exception e) {
             }
            // Hidden here, but the Load handler makes it visible again once the form loads.
            this.pictureBoxMoreMsg.Visible = false;

            this.mFriendUserID = friendUserID;
            this.mOwnerUin = strOwnerUin;

            this.Load += new System.EventHandler(this.WeChatHistoryListForm_Load);

            this.initWebKit();
        }
         public string owner_uin
         {
             get { return this.mOwnerUin; }
         }

         /// <summary>
         /// Used by WechatHistoryMessageApp.create. It leaves the friend ID at 0 and the uin at "",
         /// so a later reset with friend ID 0 returns at once and changes nothing.
         /// </summary>
         public WeChatHistoryListForm()
         {
             InitializeComponent();

             this.initWebKit();

             this.Load += new System.EventHandler(this.WeChatHistoryListForm_Load);

         }

         /// <summary>
         /// The friend ID is checked first. The uin must be non-null on both sides and match by
         /// ordinal Equals, so two null uins count as different users.
         /// </summary>
         public bool isSameUser(int friendUserID, string strOwnerUin)
         {
             if (mFriendUserID != friendUserID) return false;
             if (this.mOwnerUin == null || strOwnerUin == null || !this.mOwnerUin.Equals(strOwnerUin)) return false;
             return true;
         }

         /// <summary>
         /// The early return looks only at the friend ID. A call with the same ID but another uin
         /// keeps the old uin and does not reload.
         /// </summary>
         public void reset(int friendUserID, string strOwnerUin)
         {
             if (this.mFriendUserID == friendUserID) return;

             this.pictureBoxMoreMsg.Visible = true;

             this.mFriendUserID = friendUserID;
             this.mOwnerUin = strOwnerUin;

             // The labels are cleared before the checks below, so old counts are gone even when
             // the reload is skipped.
             this.toolStripLabel_total_pages.Text = "共0页";
             this.toolStripTextBox_cur_page.Text = "0";

             if (this.mWebKitBrowser == null) return;

             // When this history is not the active page, only the IDs are stored;
             // loadHistory(true) later does the reload.
             if (!this.mbCurrentPageIsMe)
             {
                 return;
             }

             this.resetImpl();
         }

         /// <summary>
         /// Reloads the helper for the stored IDs, then syncs the toolbar. For example, totalPage 5
         /// makes the label show 5 pages and the box show 0. Pages are zero-based, so the Enter
         /// handler accepts 0 to 4. With 0 pages the "more" picture is hidden.
         /// </summary>
         private void resetImpl()
         {
             try {
                 {
                     this.mWebKitBrowser.reset(this.mFriendUserID, this.mOwnerUin);
                     if (this.mWebKitBrowser.totalPage > 0) {
                         if (!this.pictureBoxMoreMsg.Visible) this.pictureBoxMoreMsg.Visible = true;

                         this.toolStripLabel_total_pages.Text = "共" + this.mWebKitBrowser.totalPage + "页";
                         this.toolStripTextBox_cur_page.Text = "0";
                     }
                     else {
                         if (this.pictureBoxMoreMsg.Visible) this.pictureBoxMoreMsg.Visible = false;
                     }
                 }
             }
             catch (System.Exception e)
             {
             }
         }

         /// <summary>
         /// A negative result from the helper means there is nothing more to load, so the "more"
         /// picture is hidden; any other result keeps it shown.
         /// </summary>
         private void showPage()
         {
             int retCode = this.mWebKitBrowser.showPage();

             if (retCode < 0) {
                 this.pictureBoxMoreMsg.Visible = false;
             }
             else
             {
                 this.pictureBoxMoreMsg.Visible = true;
             }
         }

        private void pictureBoxMoreMsg_Click(object sender, EventArgs e)
        {
            showPage();
        }

        /// <summary>
        /// Centres the "more" picture in the top panel with integer division. A 616-wide panel and
        /// a 95-wide picture give x = 521 / 2 = 260.
        /// </summary>
        private void WeChatHistoryListForm_Resize(object sender, EventArgs e)
        {
            Point locationToSet = new Point((this.panel_more_msg_pic.Width  - this.pictureBoxMoreMsg.Width) / 2, 0);
            this.pictureBoxMoreMsg.Location = locationToSet;
        }

 
        #region load
        /// <summary>
        /// The Enter handler for the page box is hooked here, so typed page numbers only act after
        /// the form has loaded.
        /// </summary>
        private void WeChatHistoryListForm_Load(object sender, EventArgs e)
        {
            this.pictureBoxMoreMsg.Visible = true;

            this.toolStripLabel_total_pages.Text = "共0页";

            this.toolStripTextBox_cur_page.KeyPress += new KeyPressEventHandler(toolStripTextBox_cur_page_KeyPress);
        }
        #endregion
        public void exit()
        {
            System.Console.WriteLine("form exit");            
        }



        #region showBigImage
        /// <summary>
        /// The viewer form is built on the calling thread, and Show is queued on this form's UI
        /// thread. That needs this form's window handle to exist.
        /// </summary>
        internal void showBigImage(string strFileName)
        {
            MediaImageShowForm msf = new MediaImageShowForm(strFileName);

            this.BeginInvoke(new Action(() =>
            {
                msf.Show();
            }));
        }
        #endregion

        #region webkit
         /// <summary>
         /// Sets the loaded flag that showMoveMessageThread and showOneMessage poll, then lets the
         /// helper finish its page setup.
         /// </summary>
         private void webKitBrowser_Msg_viwer_Load(object sender, EventArgs e)
        {
            this.mWebKitBrowser.bWebPageLoadComplete = true;
            this.mWebKitBrowser.onDocumentComplete();
        }

         internal void stop(string mCurMsgId)
         {

         }

        /// <summary>
        /// The loaded flag starts false and only becomes true on the browser's DocumentCompleted.
        /// AllowDrop is set to false here, over the designer's true.
        /// </summary>
        private void initWebKit()
        {
            this.mWebKitBrowser = new WebKitUIMessageHistory(this.webBrowser_history_list);
            this.mWebKitBrowser.bWebPageLoadComplete = false;
            this.webBrowser_history_list.DocumentCompleted +=
                            new WebBrowserDocumentCompletedEventHandler(webKitBrowser_Msg_viwer_Load);

            this.webBrowser_history_list.AllowDownloads = false;
            this.webBrowser_history_list.AllowDrop = false;

            this.Text = "历史消息";

            this.mWebKitBrowser.resetView();

            pictureBoxMoreMsg.BringToFront();

            this.mScriptObj = new WechatHistoryScriptBridge(this);
            this.webBrowser_history_list.NewWindowRequest += new WebKit.NewWindowRequestEventHandler(webKitBrowser_NewWindowRequest);
            webBrowser_history_list.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Cancelling stops the page from opening a window. The command it carried is read back
        /// from the helper as a JObject and sent to the main UI, or to the static fallback when
        /// none is set.
        /// </summary>
        private void webKitBrowser_NewWindowRequest(object sender, WebKit.NewWindowRequestEventArgs args)
        {
            args.Cancel = true;


            Newtonsoft.Json.Linq.JObject j = this.mWebKitBrowser.getRequestCommand();

            if (this.mMainUI == null)
            {
                Wechat.WXForm.WXForm.NullChatBoxScriptObject.onHistoryCommand(j);
            }
            else {
                this.mMainUI.onHistoryCommand(j);
                j = null;
            }
        }


        #endregion

        /// <summary>
        /// The as cast gives null for any other type, which sends commands to the fallback.
        /// </summary>
        public void setMainUI(object ui)
        {
            this.mMainUI = ui as SampleDocking.IWXMainUI;
        }

        /// <summary>
        /// Records the active-page flag. Only when it is true are the helper's previous contents
        /// cleared and the stored friend and owner reloaded.
        /// </summary>
        public void loadHistory(bool bCurrentPageIsMe)
        {
            this.mbCurrentPageIsMe = bCurrentPageIsMe;
            if (!this.mbCurrentPageIsMe) return;

            this.mWebKitBrowser.cleanPre();

            this.resetImpl();
        }
        #region toolStrip
        /// <summary>
        /// Acts only on Enter. Empty or non-numeric text, negative numbers, the current page and
        /// numbers at or above totalPage are ignored. With 3 pages, entering 3 does nothing.
        /// </summary>
        private void toolStripTextBox_cur_page_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;

            string pageStr = this.toolStripTextBox_cur_page.Text;

            if (pageStr == null || pageStr.Length == 0) return;

            int page  = -1;
            try
            {
                page = int.Parse(pageStr);
            }
            catch (System.Exception ee)
            {
                return;
            }

            if (page < 0 || page == this.mWebKitBrowser.pageIndex) return;

            if (page >= this.mWebKitBrowser.totalPage) return;

            this.mWebKitBrowser.gotoPage(page);
        }

        /// <summary>
        /// The page box is updated only when the helper returns 0.
        /// </summary>
        private void toolStripButton_next_page_Click(object sender, EventArgs e)
        {
            int retCode = this.mWebKitBrowser.showNextPage();

            if (retCode != 0) return;

            this.toolStripTextBox_cur_page.Text = "" + this.mWebKitBrowser.pageIndex;
        }

        private void toolStripButton_pre_page_Click(object sender, EventArgs e)
        {
            int retCode = this.mWebKitBrowser.showPrePage();

            if (retCode != 0) return;

            this.toolStripTextBox_cur_page.Text = "" + this.mWebKitBrowser.pageIndex;
        }
        #endregion

        #region show target message
        /// <summary>
        /// Waits on a separate thread, so the UI thread is not blocked while the page loads.
        /// </summary>
        public void showMoveMessage()
        {
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(()=>{this.showMoveMessageThread();}));

            th.Start();
        }

        /// <summary>
        /// Polls up to 1000 times every 10 ms, about 10 seconds, until the page has loaded and the
        /// window handle exists, since BeginInvoke needs the handle. If that never happens it exits
        /// without showing anything.
        /// </summary>
        private void showMoveMessageThread(){
            
            int i = 0;
            Action a = null;
            for (i = 0; i < 1000; i++)
            {
                if (this.mWebKitBrowser == null) return;

                if (this.mWebKitBrowser.bWebPageLoadComplete && this.IsHandleCreated)
                {
                    if (a == null) a = new Action(()=>{ showPage();});
                    
                    this.BeginInvoke(a);

                    return;
                }

                System.Threading.Thread.Sleep(10);
            }
            
        }
        #endregion

        #region 转发时展示消息
        /// <summary>
        /// Turns the form into a borderless single-message view. The flag is set before reset so
        /// that reset reaches resetImpl when the friend ID differs. The paging controls are hidden.
        /// </summary>
        internal void showOnlyOneMessage(com.solvetec.crm.bean.WeixinMessageInfo msgInfo)
        {
            if (msgInfo == null) return;

            this.FormBorderStyle = FormBorderStyle.None;
            this.mbCurrentPageIsMe = true;
            this.reset(msgInfo.rcontact_id, msgInfo.uin);
            this.pictureBoxMoreMsg.Visible = false;
            this.toolStrip_PAGES.Visible = false;

            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                this.showOneMessage(msgInfo);
            }));

            th.Start();
        }

        /// <summary>
        /// Polls up to 100 times every 100 ms, about 10 seconds, for the page-loaded flag. The
        /// layout changes and the message rendering then run on the UI thread.
        /// </summary>
        private void showOneMessage(com.solvetec.crm.bean.WeixinMessageInfo msg)
        {
            if (msg == null) return;
            for (int i = 0; i < 100; i++)
            {
                if (this.mWebKitBrowser == null) return;

                if (this.mWebKitBrowser.bWebPageLoadComplete)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        this.pictureBoxMoreMsg.Visible = false;
                        this.panel_more_msg_pic.Visible = false;
                        this.panel_PAGE_BOTTOM.Visible = false;
                        this.panel_webkit_history.Dock = DockStyle.Fill;
                        this.mWebKitBrowser.showSpecialOneMessage(msg);
                    }));
                    return;
                }
                System.Threading.Thread.Sleep(100);
            }
        }
        #endregion


        private bool mDisposedWebKit = false;
        /// <summary>
        /// The flag makes repeat calls return at once. The finally block sets it even when base
        /// Dispose throws, so a failed dispose is not retried.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (mDisposedWebKit) return;

                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);

                this.mDisposedWebKit = true;
            }
            catch (System.Exception ee)
            { }
            finally
            {
                this.mDisposedWebKit = true;
            }
        }

        #region 设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeChatHistoryListForm));
            this.webBrowser_history_list = new WebKit.WebKitBrowser();
            this.pictureBoxMoreMsg = new System.Windows.Forms.PictureBox();
            this.panel_webkit_history = new System.Windows.Forms.Panel();
            this.panel_more_msg_pic = new System.Windows.Forms.Panel();
            this.panel_PAGE_BOTTOM = new System.Windows.Forms.Panel();
            this.toolStrip_PAGES = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel_total_pages = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_pre_page = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_next_page = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel_di = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_cur_page = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreMsg)).BeginInit();
            this.panel_webkit_history.SuspendLayout();
            this.panel_more_msg_pic.SuspendLayout();
            this.panel_PAGE_BOTTOM.SuspendLayout();
            this.toolStrip_PAGES.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser_history_list
            // 
            this.webBrowser_history_list.AllowDrop = true;
            this.webBrowser_history_list.BackColor = System.Drawing.Color.White;
            this.webBrowser_history_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser_history_list.Location = new System.Drawing.Point(0, 0);
            this.webBrowser_history_list.Margin = new System.Windows.Forms.Padding(3, 3, 3, 16);
            this.webBrowser_history_list.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_history_list.Name = "webBrowser_history_list";
            this.webBrowser_history_list.Padding = new System.Windows.Forms.Padding(4);
            this.webBrowser_history_list.Size = new System.Drawing.Size(616, 537);
            this.webBrowser_history_list.TabIndex = 0;
            this.webBrowser_history_list.Url = null;
            // 
            // pictureBoxMoreMsg
            // 
            this.pictureBoxMoreMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxMoreMsg.BackColor = System.Drawing.Color.White;
            this.pictureBoxMoreMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMoreMsg.Image = global::Wechat.WXForm.Properties.Resources.more_msg_normal;
            this.pictureBoxMoreMsg.Location = new System.Drawing.Point(224, 0);
            this.pictureBoxMoreMsg.Name = "pictureBoxMoreMsg";
            this.pictureBoxMoreMsg.Size = new System.Drawing.Size(95, 14);
            this.pictureBoxMoreMsg.TabIndex = 2;
            this.pictureBoxMoreMsg.TabStop = false;
            this.pictureBoxMoreMsg.Click += new System.EventHandler(this.pictureBoxMoreMsg_Click);
            // 
            // panel_webkit_history
            // 
            this.panel_webkit_history.Controls.Add(this.webBrowser_history_list);
            this.panel_webkit_history.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_webkit_history.Location = new System.Drawing.Point(0, 16);
            this.panel_webkit_history.Name = "panel_webkit_history";
            this.panel_webkit_history.Size = new System.Drawing.Size(616, 537);
            this.panel_webkit_history.TabIndex = 3;
            // 
            // panel_more_msg_pic
            // 
            this.panel_more_msg_pic.Controls.Add(this.pictureBoxMoreMsg);
            this.panel_more_msg_pic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_more_msg_pic.Location = new System.Drawing.Point(0, 0);
            this.panel_more_msg_pic.Name = "panel_more_msg_pic";
            this.panel_more_msg_pic.Size = new System.Drawing.Size(616, 16);
            this.panel_more_msg_pic.TabIndex = 4;
            // 
            // panel_PAGE_BOTTOM
            // 
            this.panel_PAGE_BOTTOM.Controls.Add(this.toolStrip_PAGES);
            this.panel_PAGE_BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_PAGE_BOTTOM.Location = new System.Drawing.Point(0, 553);
            this.panel_PAGE_BOTTOM.Name = "panel_PAGE_BOTTOM";
            this.panel_PAGE_BOTTOM.Size = new System.Drawing.Size(616, 22);
            this.panel_PAGE_BOTTOM.TabIndex = 5;
            // 
            // toolStrip_PAGES
            // 
            this.toolStrip_PAGES.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel_total_pages,
            this.toolStripButton_pre_page,
            this.toolStripButton_next_page,
            this.toolStripLabel_di,
            this.toolStripTextBox_cur_page,
            this.toolStripLabel1});
            this.toolStrip_PAGES.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_PAGES.Name = "toolStrip_PAGES";
            this.toolStrip_PAGES.Size = new System.Drawing.Size(616, 25);
            this.toolStrip_PAGES.TabIndex = 0;
            this.toolStrip_PAGES.Text = "toolStrip";
            // 
            // toolStripLabel_total_pages
            // 
            this.toolStripLabel_total_pages.Name = "toolStripLabel_total_pages";
            this.toolStripLabel_total_pages.Size = new System.Drawing.Size(40, 22);
            this.toolStripLabel_total_pages.Text = "共X页";
            // 
            // toolStripButton_pre_page
            // 
            this.toolStripButton_pre_page.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_pre_page.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_pre_page.Image")));
            this.toolStripButton_pre_page.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_pre_page.Name = "toolStripButton_pre_page";
            this.toolStripButton_pre_page.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton_pre_page.Text = "上页";
            this.toolStripButton_pre_page.Click += new System.EventHandler(this.toolStripButton_pre_page_Click);
            // 
            // toolStripButton_next_page
            // 
            this.toolStripButton_next_page.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_next_page.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_next_page.Name = "toolStripButton_next_page";
            this.toolStripButton_next_page.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton_next_page.Text = "下页";
            this.toolStripButton_next_page.Click += new System.EventHandler(this.toolStripButton_next_page_Click);
            // 
            // toolStripLabel_di
            // 
            this.toolStripLabel_di.Name = "toolStripLabel_di";
            this.toolStripLabel_di.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel_di.Text = "第";
            // 
            // toolStripTextBox_cur_page
            // 
            this.toolStripTextBox_cur_page.Name = "toolStripTextBox_cur_page";
            this.toolStripTextBox_cur_page.Size = new System.Drawing.Size(32, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel1.Text = "页";
            // 
            // WeChatHistoryListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(616, 575);
            this.Controls.Add(this.panel_webkit_history);
            this.Controls.Add(this.panel_PAGE_BOTTOM);
            this.Controls.Add(this.panel_more_msg_pic);
            this.Name = "WeChatHistoryListForm";
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.Resize += new System.EventHandler(this.WeChatHistoryListForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreMsg)).EndInit();
            this.panel_webkit_history.ResumeLayout(false);
            this.panel_more_msg_pic.ResumeLayout(false);
            this.panel_PAGE_BOTTOM.ResumeLayout(false);
            this.panel_PAGE_BOTTOM.PerformLayout();
            this.toolStrip_PAGES.ResumeLayout(false);
            this.toolStrip_PAGES.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WebKit.WebKitBrowser webBrowser_history_list;
        private System.Windows.Forms.PictureBox pictureBoxMoreMsg;
        private System.Windows.Forms.Panel panel_webkit_history;
        private System.Windows.Forms.Panel panel_more_msg_pic;
        private System.Windows.Forms.Panel panel_PAGE_BOTTOM;
        private System.Windows.Forms.ToolStrip toolStrip_PAGES;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_total_pages;
        private System.Windows.Forms.ToolStripButton toolStripButton_pre_page;
        private System.Windows.Forms.ToolStripButton toolStripButton_next_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_di;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_cur_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.ComponentModel.IContainer components = null;

        private void webBrowser_history_list_Disposed(object sender, EventArgs e)
        {
            this.mDisposedWebKit = true;
        }
    }
}
