/*
 * Dialog for choosing contacts either to invite into an existing group or to start a new group
 * with a given friend. reset fills the left list with candidates from the account service and
 * keeps them in mAll for search and select-all. The user moves entries to the right list with
 * buttons, double-clicks or select-all, and can filter the left list by keyword. OK starts a
 * background thread that either invites each selected contact or creates a group from the friend
 * plus the selection, then closes the dialog at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Crownwood;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.objs;
using com.solvetec.crm.form;
using com.solvetec.crm.util;
using Wechat.WXForm.Controls;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 添加群成员
    /// </summary>
    internal class AddGroupMemberForm :DotNetMagicForm
    {
        private GroupBox groupBox1;
        private Button button_SELECTED_ONE;
        private Button button_DE_SELECTED_ONE;
        private GroupBox groupBox2;
        private WFriendsList listBox_ALL;
        private WFriendsList listBox_SELECTED;
        private Button buttonSend;
        private Button buttonCancel;
        private TextBox textBox_search_key;
        private Button button_SEARCH;
        private Button button_SELECT_ALL;
        private Button button_DE_SELECT_ALL;
        /// <summary>
        /// Chooses the mode: false invites into mGroup, true creates a group with mFriend.
        /// </summary>
        private bool mIsCreateGroup = false;

        private Thread mThread = null;
        private int mbStop = 1;

        private WXAccountService mService = null;

        private WXUser mFriend = null;
        private WXUser mGroup = null;
        private string mGroupName = "";

        //被选 成员
        private List<WXUser> mAll = new List<WXUser>();

        private IContainer components = null;

        public AddGroupMemberForm()
        {
            InitializeComponent();
        }

        private void AddGroupMemberForm_Load(object sender, EventArgs e)
        {
            // These handlers are attached on Load, while the search, send, cancel and select-all
            // buttons are wired in InitializeComponent.
            listBox_SELECTED.DoubleClick += new EventHandler(listBox_SELECTED_DoubleClick);
            button_SELECTED_ONE.Click += new EventHandler(button_SELECTED_ONE_Click);
            button_DE_SELECTED_ONE.Click += new EventHandler(button_DE_SELECTED_ONE_Click);
            listBox_ALL.DoubleClick += new EventHandler(listBox_ALL_DoubleClick);
            textBox_search_key.KeyDown += new KeyEventHandler(textBox_search_key_KeyDown);

        }

        /// <summary>
        /// Invite mode sets mGroup and mGroupName but not mFriend, so callers pair this overload
        /// with isCreateGroup false, since fillAll then reads mGroup.
        /// </summary>
        public void reset(IWXAccountService s, WXUser group, bool isCreateGroup,int ss)
        {
            mIsCreateGroup = isCreateGroup;
            mService = s as WXAccountService;
            mGroupName = group.UserName;
            mGroup = group;
           
            init();

        }

        /// <summary>
        /// Create mode sets mFriend only, so this overload is paired with isCreateGroup true, where
        /// fillAll reads mFriend.
        /// </summary>
        public void reset(IWXAccountService s, WXUser friend, bool isCreateGroup)
        {
            mIsCreateGroup = isCreateGroup;
            mFriend = friend;
            mService = s as WXAccountService;
            init();
        }

        private void fillAll()
        {
            if (mService == null)
                return;
            // getAll fills l with the account's contacts; an empty result leaves the left list as
            // init cleared it.
            List<Object> l = new List<object>();
            mService.getAll("", l);
            if (l == null || l.Count == 0)
                return;

           
            // Both branches keep only names that start with one '@' and have VerifyFlag at most 0.
            // Invite mode then drops current members of mGroup, and create mode drops mFriend,
            // whom getSendUsers adds back first.
            if (!mIsCreateGroup)
            {
                foreach (Object  o in l)
                {
                    WXUser u = o as WXUser;
                    if (u == null)
                        continue;
                    //过滤群
                    if (u.UserName == null || u.UserName.Length < 1 || u.UserName[0] != '@' || u.UserName[1] == '@'|| u.VerifyFlag > 0)
                        continue;
                    //去除群成员
                    if(mGroup.findMemberByUserName(u.UserName)!= null)
                        continue;
                    mAll.Add(u);
                }
            }
            else
            {
                foreach (Object o in l)
                {
                    WXUser u = o as WXUser;
                    if (u == null)
                        continue;
                    //过滤群
                    if (u.UserName == null || u.UserName.Length < 1 || u.UserName[0] != '@' || u.UserName[1] == '@' || u.VerifyFlag > 0)
                        continue;
                    //去除群成员
                    if (u.UserName == mFriend.UserName)
                        continue;
                    mAll.Add(u);
                }
            }
            // mAll keeps the full candidate list, so later searches and select-all work from it
            // rather than from the filtered view.
            listBox_ALL.Items.AddRange(mAll.ToArray());
        }

        private void init()
        {
            listBox_ALL.Items.Clear();
            listBox_SELECTED.Items.Clear();
            fillAll();
        }

        private void listBox_SELECTED_DoubleClick(object sender, EventArgs e)
        {
            delOne();
        }

        private void listBox_ALL_DoubleClick(object sender, EventArgs e)
        {
            addOne();
        }

        private void button_SELECTED_ONE_Click(object sender, EventArgs e)
        {
            addOne();
        }

        private void button_DE_SELECTED_ONE_Click(object sender, EventArgs e)
        {
            delOne();
        }

        /// <summary>
        /// 检测某个字符串是否符合搜索关键字
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="u"></param>
        /// <returns></returns>
        private bool searchCompare(string strKey, WXUser u)
        {
            if (strKey == null || strKey.Length == 0)
                return true;
            // Only the key and the three display names are lowercased; the pinyin fields are
            // compared as stored. Example: key "Zh" becomes "zh" and matches a NickName "Zhang"
            // through "zhang".
            strKey = strKey.ToLower();

            string strR = u.RemarkName.ToLower();
            string strN = u.NickName.ToLower();
            string strS = u.ShowName.ToLower();
            string allPy = u.PYQuanPin;
            string fPy = u.RemarkPYQuanPin;
            // Missing pinyin fields become empty strings so IndexOf can run on them.
            if (allPy == null)
                allPy = "";
            if (fPy == null)
                fPy = "";
            if (strR.IndexOf(strKey) != -1 || strN.IndexOf(strKey) != -1 || strS.IndexOf(strKey) != -1
                    || allPy.IndexOf(strKey) != -1 || fPy.IndexOf(strKey) != -1)
                return true;
            return false; 

        }


        private void stopSend()
        {
            mbStop = 1;
            if (mThread == null)
                return;
            // Aborting the worker stops pending work, and clearing mThread makes a later stopSend
            // return early.
            mThread.Abort();
            mThread = null;
        }

        private List<WXUser> getSendUsers()
        {
            if (listBox_SELECTED.Items.Count == 0)
                return null;
            List<WXUser> lst = new List<WXUser>();
            // In create mode mFriend is placed first, ahead of the selected contacts; fillAll kept
            // mFriend out of the candidates, so it is not listed twice.
            if (mIsCreateGroup)
            {
                lst.Add(mFriend);
            }
            foreach (Object o in listBox_SELECTED.Items)
            {
                WXUser u = o as WXUser;
                lst.Add(u);
            }

            return lst;
        }

        private void startSend()
        {
            if (!mIsCreateGroup)
            {
                // Invite mode needs a group name; create mode does not.
                if(mGroupName == null || mGroupName.Trim().Equals(""))
                    return ;
            }
            List<WXUser> lst = getSendUsers();
            if (lst == null || lst.Count == 0)
                return;


            mbStop = 0;
            // The list is built on the UI thread and captured by the lambda, so the worker never
            // reads the list boxes; IsBackground keeps the thread from holding the process open at
            // exit.
            mThread = new Thread(() => { run(lst, mIsCreateGroup); });
            mThread.IsBackground = true;
            mThread.Start();
            
        }

        private void run(List<WXUser> lst, bool isCreateGroup)
        {
            int succ = 0;
            int fail = 0;
            int sum = lst.Count;
            if (!isCreateGroup)
            {
                foreach (WXUser f in lst)
                {
                    // A return of 0 counts as success and anything else as failure. Example: five
                    // contacts with four zero returns show 成功邀请4个好友，失败1个.
                    if (mService.addGroupMember(f.UserName, mGroupName) == 0)
                    {
                        succ++;
                    }
                    else
                    {
                        fail++;
                    }
                }

                CrmMessageBox.Show("成功邀请" + succ + "个好友，失败" + fail + "个", "提醒窗口");
            }
            else
            {
                // The whole list, friend first, goes to createGroup in one call, and no summary is
                // shown.
                mService.createGroup(lst);
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (listBox_SELECTED.Items == null || listBox_SELECTED.Items.Count == 0)
                return;
            // The dialog closes right after the worker starts, while the invitations or group
            // creation go on in the background.
            startSend();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // stopSend aborts a worker if one is running, before the dialog closes.
            stopSend();
            Close();
        }

        private void button_SEARCH_Click(object sender, EventArgs e)
        {
            searchImpl();
        }

        private void textBox_search_key_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                searchImpl();
            }
        }

        private void searchImpl()
        {
            string strS = textBox_search_key.Text;
            searchAll(strS);
        }


        private void searchAll(string strKey)
        {
            if (strKey == null || strKey.Length == 0)
            {
                // With an empty key the full list is restored, which is skipped when the left list
                // already holds as many items as mAll.
                if (listBox_ALL.Items.Count == mAll.Count)
                    return;
                listBox_ALL.Items.Clear();
                listBox_ALL.Items.AddRange(mAll.ToArray());
                return;
            }

            if (mAll == null || mAll.Count == 0)
                return;
            // Matches are collected in mAll order and replace the left list; no match leaves it
            // empty.
            List<WXUser> tmpAll = new List<WXUser>();
            foreach (WXUser u in mAll)
            {
                if (searchCompare(strKey,u))
                    tmpAll.Add(u);
            }
            listBox_ALL.Items.Clear();
            listBox_ALL.Items.AddRange(tmpAll.ToArray());
        }

        private void addOne()
        {
            int nIndex = 0;
            
            nIndex = listBox_ALL.SelectedIndex;
            if (nIndex < 0)
                return;

            try
            {
                if (nIndex >= listBox_ALL.Items.Count)
                    return;
                Object o = listBox_ALL.Items[nIndex];
                // Contains stops the same contact from being selected twice; any exception from
                // the list is swallowed and nothing is added.
                if (listBox_SELECTED.Items != null && listBox_SELECTED.Items.Contains(o))
                    return;
                listBox_SELECTED.Items.Add(o);
            }
            catch (Exception ex)
            {
            }
        }

        private void delOne()
        {
            int nIndex = 0;
            nIndex = listBox_SELECTED.SelectedIndex;
            if (nIndex < 0)
                return;

            try
            {
                if (nIndex >= listBox_SELECTED.Items.Count)
                    return;
                Object o = listBox_SELECTED.Items[nIndex];
                if (o == null)
                    return;
                // Removes the chosen entry; the left list is not changed, since it always shows
                // candidates from mAll.
                listBox_SELECTED.Items.Remove(o);
            }
            catch (Exception ex)
            {
            }
        }

        private void button_SELECT_ALL_Click(object sender, EventArgs e)
        {
            // Replaces the selection with every candidate in mAll, even those hidden by the
            // current search.
            listBox_SELECTED.Items.Clear();
            listBox_SELECTED.Items.AddRange(mAll.ToArray());
        }

        private void button_DE_SELECT_ALL_Click(object sender, EventArgs e)
        {
            listBox_SELECTED.Items.Clear();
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
            this.listBox_ALL = new WFriendsList();
            this.listBox_SELECTED = new WFriendsList();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_SELECTED_ONE = new System.Windows.Forms.Button();
            this.button_DE_SELECTED_ONE = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_SEARCH = new System.Windows.Forms.Button();
            this.textBox_search_key = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.button_SELECT_ALL = new System.Windows.Forms.Button();
            this.button_DE_SELECT_ALL = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox_ALL
            // 
            this.listBox_ALL.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox_ALL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listBox_ALL.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBox_ALL.FormattingEnabled = true;
            this.listBox_ALL.ItemHeight = 12;
            this.listBox_ALL.Location = new System.Drawing.Point(6, 48);
            this.listBox_ALL.Name = "listBox_ALL";
            this.listBox_ALL.Size = new System.Drawing.Size(211, 264);
            this.listBox_ALL.TabIndex = 0;
            // 
            // listBox_SELECTED
            // 
            this.listBox_SELECTED.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox_SELECTED.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listBox_SELECTED.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBox_SELECTED.FormattingEnabled = true;
            this.listBox_SELECTED.ItemHeight = 12;
            this.listBox_SELECTED.Location = new System.Drawing.Point(8, 24);
            this.listBox_SELECTED.Name = "listBox_SELECTED";
            this.listBox_SELECTED.Size = new System.Drawing.Size(208, 288);
            this.listBox_SELECTED.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBox_SELECTED);
            this.groupBox1.Location = new System.Drawing.Point(287, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(222, 322);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "已选成员";
            // 
            // button_SELECTED_ONE
            // 
            this.button_SELECTED_ONE.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_SELECTED_ONE.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_SELECTED_ONE.ForeColor = System.Drawing.Color.White;
            this.button_SELECTED_ONE.Location = new System.Drawing.Point(244, 71);
            this.button_SELECTED_ONE.Name = "button_SELECTED_ONE";
            this.button_SELECTED_ONE.Size = new System.Drawing.Size(37, 23);
            this.button_SELECTED_ONE.TabIndex = 3;
            this.button_SELECTED_ONE.Text = ">>";
            this.button_SELECTED_ONE.UseVisualStyleBackColor = false;
            // 
            // button_DE_SELECTED_ONE
            // 
            this.button_DE_SELECTED_ONE.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_DE_SELECTED_ONE.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_DE_SELECTED_ONE.ForeColor = System.Drawing.Color.White;
            this.button_DE_SELECTED_ONE.Location = new System.Drawing.Point(244, 195);
            this.button_DE_SELECTED_ONE.Name = "button_DE_SELECTED_ONE";
            this.button_DE_SELECTED_ONE.Size = new System.Drawing.Size(37, 23);
            this.button_DE_SELECTED_ONE.TabIndex = 4;
            this.button_DE_SELECTED_ONE.Text = "<<";
            this.button_DE_SELECTED_ONE.UseVisualStyleBackColor = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_SEARCH);
            this.groupBox2.Controls.Add(this.listBox_ALL);
            this.groupBox2.Controls.Add(this.textBox_search_key);
            this.groupBox2.Location = new System.Drawing.Point(12, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(226, 322);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "所有成员";
            // 
            // button_SEARCH
            // 
            this.button_SEARCH.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_SEARCH.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_SEARCH.ForeColor = System.Drawing.Color.White;
            this.button_SEARCH.Location = new System.Drawing.Point(182, 19);
            this.button_SEARCH.Name = "button_SEARCH";
            this.button_SEARCH.Size = new System.Drawing.Size(37, 23);
            this.button_SEARCH.TabIndex = 2;
            this.button_SEARCH.Text = "搜索";
            this.button_SEARCH.UseVisualStyleBackColor = false;
            this.button_SEARCH.Click += new System.EventHandler(this.button_SEARCH_Click);
            // 
            // textBox_search_key
            // 
            this.textBox_search_key.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_search_key.Location = new System.Drawing.Point(8, 20);
            this.textBox_search_key.Name = "textBox_search_key";
            this.textBox_search_key.Size = new System.Drawing.Size(173, 21);
            this.textBox_search_key.TabIndex = 1;
            // 
            // buttonSend
            // 
            this.buttonSend.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonSend.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSend.ForeColor = System.Drawing.Color.White;
            this.buttonSend.Location = new System.Drawing.Point(434, 344);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.TabIndex = 6;
            this.buttonSend.Text = "确定";
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(336, 344);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // button_SELECT_ALL
            // 
            this.button_SELECT_ALL.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_SELECT_ALL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_SELECT_ALL.ForeColor = System.Drawing.Color.White;
            this.button_SELECT_ALL.Location = new System.Drawing.Point(244, 133);
            this.button_SELECT_ALL.Name = "button_SELECT_ALL";
            this.button_SELECT_ALL.Size = new System.Drawing.Size(37, 23);
            this.button_SELECT_ALL.TabIndex = 8;
            this.button_SELECT_ALL.Text = ">>>";
            this.button_SELECT_ALL.UseVisualStyleBackColor = false;
            this.button_SELECT_ALL.Click += new System.EventHandler(this.button_SELECT_ALL_Click);
            // 
            // button_DE_SELECT_ALL
            // 
            this.button_DE_SELECT_ALL.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_DE_SELECT_ALL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_DE_SELECT_ALL.ForeColor = System.Drawing.Color.White;
            this.button_DE_SELECT_ALL.Location = new System.Drawing.Point(244, 257);
            this.button_DE_SELECT_ALL.Name = "button_DE_SELECT_ALL";
            this.button_DE_SELECT_ALL.Size = new System.Drawing.Size(37, 23);
            this.button_DE_SELECT_ALL.TabIndex = 9;
            this.button_DE_SELECT_ALL.Text = "<<<";
            this.button_DE_SELECT_ALL.UseVisualStyleBackColor = false;
            this.button_DE_SELECT_ALL.Click += new System.EventHandler(this.button_DE_SELECT_ALL_Click);
            // 
            // AddGroupMemberForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(522, 379);
            this.Controls.Add(this.button_DE_SELECT_ALL);
            this.Controls.Add(this.button_SELECT_ALL);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.button_DE_SELECTED_ONE);
            this.Controls.Add(this.button_SELECTED_ONE);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddGroupMemberForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = VisualStyle.IDE2005;
            this.Text = "AddGroupMemberForm";
            this.Load += new System.EventHandler(this.AddGroupMemberForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
