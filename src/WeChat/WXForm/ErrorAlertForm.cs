/*
 * Shows a topmost dialog in the bottom-right corner of the primary screen's working area, with a
 * countdown that closes it by itself, and uses it to check which staff user a logged-in WeChat
 * account's UIN belongs to. A caller passes the account service to onWeixinInitComplete, which
 * runs check_uin_set to fill text and mbExit and may reveal extra labels or the number input.
 * showPromt then shows the dialog modally only when text is non-empty and returns mbExit. That
 * shared code is 0 when nothing blocks, -1 when the account is refused, and -2 when OK must first
 * register the account.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using System.Threading;

namespace Wechat.WXForm
{
    public partial class ErrorAlertForm : DotNetMagicForm
    {
        
        Thread th=null;
        
        public ErrorAlertForm()
        {
            InitializeComponent();
        }
        public ErrorAlertForm(string text,string caption)
        {
            InitializeComponent();
            this.text = text;
            this.caption = caption;
            // x = working width minus form width and y = working height minus form height, so the
            // form's bottom-right corner meets the working area's corner.
            Point sp = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width,
                Screen.PrimaryScreen.WorkingArea.Height - this.Height);
            this.Location = sp;
            init();

        }
        /// <summary>
        /// 显示或者隐藏倒数计时和按钮
        /// </summary>
        public void showTimes(bool bShow)
        {
            // Everything is visible by default from the designer, so only hiding needs work.
            if(bShow)
            {

            }
            else
            {
                label_time_count.Visible = false;
                // Shrinking by 32 while moving Top down by 32 keeps the bottom edge where the
                // constructor put it.
                this.Height -= 32;
                this.Top += 32;
                button_CANCEL.Visible = false;
                button_OK.Visible = false;
            }
        }
        private void init()
        {
            this.Text = caption;
            this.labelText.Text = text;
            this.Refresh() ;
            timer1.Start();
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private int mCount = 25;
        private string caption = "提醒窗口";
        private string text = "您确认吗？";
        private MessageBoxButtons buttons = MessageBoxButtons.OK;
        /// <summary>
        /// Runs once a second. The label shows the value before the decrement, so starting at 25 it
        /// counts 25 down to 0 and closes on the 26th tick. mbExit is left unchanged, so a timeout
        /// returns the same code as Cancel.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.label_time_count.Text = ""+mCount;
            mCount--;
            if (mCount < 0)
            {
                this.Close();
            }
            else
                label_time_count.Refresh();
        }


        com.solvetec.crm.WeixinApp.IWXAccountService mService = null;
        /// <summary>
        /// A null text from check_uin_set means the UIN is assigned to the current user, so 0 is
        /// returned and showPromt will skip the dialog.
        /// </summary>
        public int onWeixinInitComplete(com.solvetec.crm.WeixinApp.IWXAccountService was)
        {
            mService = was;
            if (was == null) return -1;
            text = check_uin_set(was.me);
            if(text ==null)
                return 0;
            return mbExit;

        }


        /// <summary>
        /// A nonzero lookup result means no record for the UIN: this sets the refusal text and -1.
        /// Otherwise it copies the record's user and group ids onto both the service and its user
        /// object.
        /// </summary>
        private int intelLogin()
        {
            com.solvetec.crm.dao.UserWeixinDB m_userWeixin = new com.solvetec.crm.dao.UserWeixinDB();
            com.solvetec.crm.bean.UserWeixinInfo m_userWeixinInfo = new com.solvetec.crm.bean.UserWeixinInfo();
            if (m_userWeixin.getInfoByUin(mService.me.Uin, m_userWeixinInfo) != 0)
            {
                text = "微信号不属于任何用户，不能在集中版本登录";
                mbExit = -1;
                return this.mbExit;

            }
            else
            {
                mService.user_id = m_userWeixinInfo.user_id;
                mService.group_id = m_userWeixinInfo.group_id;
                mService.me.User_id = m_userWeixinInfo.user_id;
                mService.me.Group_id = m_userWeixinInfo.group_id;
                mbExit = 0;
                return 0;
            }
        }

        /// <summary>
        /// Returns 0 without showing anything when there is no message. Otherwise it blocks until
        /// the dialog closes and returns whatever mbExit the buttons or timer left.
        /// </summary>
        public int showPromt()
        {
            if(text == null)
                return 0;
            if(text.Length==0)
                return 0;
            init();
            Point sp = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width,
                Screen.PrimaryScreen.WorkingArea.Height - this.Height);
            this.PointToScreen(sp);
            this.Location = sp;
            this.ShowDialog();
            
            return mbExit;

        }
        private int mbExit = 0;
        /// <summary>
        /// 检查是否正确配置了uin
        /// </summary>
        private string check_uin_set(com.solvetec.crm.objs.WXUser me)
        {
            com.solvetec.crm.dao.UserWeixinDB m_userWeixin = new com.solvetec.crm.dao.UserWeixinDB();
            com.solvetec.crm.bean.UserWeixinInfo m_userWeixinInfo = new com.solvetec.crm.bean.UserWeixinInfo();
            int i;
            // A result of 0 is treated as a found record; only then is a changed nickname passed
            // on.
            i = m_userWeixin.getInfoByUin(me.Uin, m_userWeixinInfo);
            if (i == 0 && m_userWeixinInfo.nick_name != me.NickName)
                m_userWeixin.checkNickName(m_userWeixinInfo.nick_name, me.NickName,me.Uin);
            // This result is used as a user id: 0 means no assigned user, and any other value is
            // compared with me.User_id and looked up as a login name.
            i = m_userWeixin.getUserIdAndNumberByUin(me.Uin, m_userWeixinInfo);

            me.Alias = m_userWeixinInfo.weixin_number;

            // Unassigned with group 0 gets a fill-in request with mbExit left at 0. Unassigned
            // with a group gets the -2 registration prompt.
            if (i == 0)
                if (me.Group_id == 0)
                {
                    copyUin(me.Uin);
                return "请在员工微信号中根据昵称完成微信UIN:" + me.Uin + "(已复制到剪切板)编号的填写";
                }
                else
                {
                    mbExit = -2;
                    label_weixin_number.Visible = true;
                    textBox_weixin_number.Visible = true;
                    // 100000 seconds is about 27 hours, so the countdown won't close the form
                    // while the user types a number.
                    mCount = 100000;
                    label_time_count.Visible = false;
                    string s = "本微信号目前还没有员工使用，是否自动分配给当前登录帐号?";
                    return s;
                }
            else if (i != me.User_id)
            {
                label_user.Visible = true;
                label_user.Text += com.solvetec.crm.cache.CommonDataCache.getInstance().getUserLoginName(i);
                label_uin.Visible = true;
                label_uin.Text += me.Uin;
                mbExit = -1;
                return "请联系管理员确认，该微信号不是分配给你使用的，你无法登录";
            }
            else
                return null;
            
        }
        string _uin = "";
        /// <summary>
        /// Clipboard calls need an STA thread, so the copy runs on a new thread set to STA before
        /// it starts.
        /// </summary>
        private void copyUin(string uin)
        {
            this._uin = uin;
            this.th = new Thread(new ThreadStart(TextCopy));
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }


        private void TextCopy()
        {
            // Any clipboard failure is swallowed.
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(_uin);
                th.Abort();
                th = null;
            }
            catch (Exception error)
            {

            }
        }

        /// <summary>
        /// Only in the -2 case does OK register the account; the other cases just close with OK.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (this.mbExit != -2)
            {
                this.Close();
                this.DialogResult = DialogResult.OK;

            }
            else
            {
                if (this.textBox_weixin_number.Text == "")
                {
                    CrmMessageBox.Show("请输入微信号！", "提示");
                }
                else
                {
                    int ret;
                    // Resetting to 0 makes showPromt report success once the record is added.
                    mbExit = 0;
                    com.solvetec.crm.dao.UserWeixinDB userWeixin = new com.solvetec.crm.dao.UserWeixinDB();
                    com.solvetec.crm.bean.UserWeixinInfo userWeixinInfo=new com.solvetec.crm.bean.UserWeixinInfo();
                    DateTime now=DateTime.Now;
                    userWeixinInfo.user_id = mService.me.User_id;
                    userWeixinInfo.group_id = mService.me.Group_id;
                    userWeixinInfo.nick_name = mService.me.NickName;
                    userWeixinInfo.uin = mService.me.Uin;
                    // The apply date is stored as text in 24-hour "yyyy-MM-dd HH:mm:ss" form.
                    userWeixinInfo.apply_date=now.ToString( "yyyy-MM-dd HH:mm:ss");
                    userWeixinInfo.weixin_number = this.textBox_weixin_number.Text;

                    com.solvetec.crm.dao.UserInfoDB userInfoDB = new com.solvetec.crm.dao.UserInfoDB();
                    com.solvetec.crm.bean.UserInfoInfo userInfoInfo = new com.solvetec.crm.bean.UserInfoInfo();
                    // apply_user takes the user name looked up from the current user id.
                    userInfoDB.get(userWeixinInfo.user_id, userInfoInfo);
                    userWeixinInfo.apply_user = userInfoInfo.user_name;

                    userWeixin.add(userWeixinInfo);

                    this.Close();
                    this.DialogResult = DialogResult.OK;
                    
                }
            }
            

            
        }

        /// <summary>
        /// Cancel leaves mbExit as it is, so the -1 or -2 code reaches the caller.
        /// </summary>
        private void button_CANCEL_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ErrorAlertForm_Load(object sender, EventArgs e)
        {
            // The first tick comes a second after Start, so this shows the starting count at once.
            this.label_time_count.Text = "" + mCount;

        }

    }
}
