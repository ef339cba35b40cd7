/*
 * Keeps a list of calls that arrived while the agent's line was busy and shows one of them at a
 * time in a small topmost window. add puts each new call at the front of the list and fills in the
 * customer's data from the database. When the customer belongs to another agent, add also saves a
 * message row for that agent and sends an SMS event over the shared socket held by RunContext.
 * show draws the call at index p, and the arrow pictures move p and call show again. The buttons
 * act on the call at p: open details, copy an encrypted number on an STA thread, or build a dial
 * string and send a dial event. Closing is turned into minimizing while any form tagged "busy" is
 * open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;
using System.Threading;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// Popup listing calls that arrived while the agent's line was busy, newest first; p is the
    /// index of the call on screen.
    /// </summary>
    public class TelephoneBusyCallForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
       
        /// <summary>
        /// Flashes the window's caption; add calls it inside a try, so a failed call is ignored.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        /// <summary>
        /// Index into list; add resets it to 0, the newest call.
        /// </summary>
        private int p;//当前显示的顺序

        /// <summary>
        /// Newest call is at index 0, because add inserts at the front.
        /// </summary>
        private List<CustomerInfo> list = new List<CustomerInfo>();//电话忙时的未接来电集合

        /// <summary>
        /// show uses this cache only for province names; btnDial_Click goes to
        /// CityCache.getInstance() directly instead.
        /// </summary>
        private CityCache cityCache = CityCache.getInstance();
        /// <summary>
        /// show uses this cache to turn an owner id into a user's real name and group name.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();

        /// <summary>
        /// Each copy click replaces this with a new thread; textCopy refers to it through this
        /// field.
        /// </summary>
        private Thread th;//复制电话线程

        private List<ParameterizedThreadStart> parThread_list = new List<ParameterizedThreadStart>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCustomerName;
        private System.Windows.Forms.Button btnDetailOpen;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Label labelTotalCount;
        private System.Windows.Forms.PictureBox pictureBoxRight;
        private System.Windows.Forms.PictureBox pictureBoxLeft;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelTeleArea;
        private System.Windows.Forms.Label labelDialNumber;
        private System.Windows.Forms.Button btnDial;
        private System.Windows.Forms.Label labelAlert;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelAdSource;
        /// <summary>
        /// Set on the UI thread before the clipboard thread starts, and read by that thread.
        /// </summary>
        private string encTele = "";

        /// <summary>
        /// 电话忙时未接来电窗口
        /// </summary>
        /// <param name="telephone">来电号码</param>
        /// <param name="customer_id">客户编号</param>
        public TelephoneBusyCallForm(string telephone, int customer_id)
        {
            // Must run before add, because add calls show, which writes to the labels created
            // here.
            InitializeComponent();          
            // Only the id and the incoming number are set here; when the id is positive, add fills
            // in the rest from the database.
            CustomerInfo customer = new CustomerInfo();
            customer.customer_id = customer_id;
            customer.telephone = telephone;
            this.add(customer);
        }

        /// <summary>
        /// 增加电话忙时未接来电
        /// </summary>
        /// <param name="customer"></param>
        public void add(CustomerInfo customer) {
            // Inserting at the front, together with resetting p below, puts each new call on
            // screen.
            list.Insert(0, customer);
            // db.get refills the whole object, so the incoming number and fax (shown as the called
            // number) are saved first and put back afterwards.
            string tmp_fax = customer.fax;
            // An id of 0 or less is an unknown caller: no database lookup and no message to an
            // owner, so show later treats the call as a new customer.
            if (customer.customer_id > 0) {
                string telephone = customer.telephone;
                CustomerDB db = new CustomerDB();
                // Reads the customer row into the same object that was just inserted into list, so
                // the list entry gets the loaded fields.
                db.get(customer.customer_id,customer);
                customer.telephone = telephone;
                customer.fax = tmp_fax;
                //如果这个客户不属于当前登陆用户以外的坐席，则主动给客户所属人发送短消息
                if (customer.current_user_id != RunContext.getInstance().user.user_id && customer.current_user_id > 0) { 
                    string telphone = "";
                    // The number in the message is masked unless this agent may view full numbers.
                    if (!RunContext.getInstance().has_view_telephone_priv)
                        telphone = Tools.encodeTel(telephone);
                    else
                        telphone = telephone;
                    // The sender is the logged-in agent who took the call, and the receiver is the
                    // agent who owns the customer.
                    SmsInfo smsToCurrentUser = new SmsInfo();
                    smsToCurrentUser.from_user_id = RunContext.getInstance().user.user_id;
                    smsToCurrentUser.to_user_id = customer.current_user_id;
                    smsToCurrentUser.content = "分配给你的客户" + customer.customer_name + "(ID:" + customer.customer_id + ")来电[" + telphone + "]，由于以下原因（当时未登录系统，或登录IP没有绑定座席，或座席忙），已由我接听，请及时与我联系！";
                    SmsDB smsDB = new SmsDB();
                    // The same bill_sn is stored with the row by smsDB.add and written as the last
                    // string of the event body.
                    smsToCurrentUser.bill_sn = smsDB.getBillSN();
                    // The message row, including content, is saved here. The network event below
                    // carries only ids, file name, attach and bill_sn.
                    smsDB.add(smsToCurrentUser);
                    // The event asks for no response, so this code sends it and moves on without
                    // reading anything back.
                    EventHead smshead = new EventHead();
                    smshead.command_id = CrmEvent.SMS_EVENT;
                    smshead.version_id = 3;
                    smshead.need_response = 0;
                    // Counts the bytes after the leading size field: from and to ids plus three
                    // strings, each with a 4-byte length. With empty file name and attach and a
                    // 10-byte bill_sn: 12+0+4+0+4+10 = 30.
                    int sms_bigbodysize = (4 + 4 + 4) + Encoding.UTF8.GetBytes(smsToCurrentUser.org_file_name).Length + 4 + Encoding.UTF8.GetBytes(smsToCurrentUser.attach).Length + 4 + Encoding.UTF8.GetBytes(smsToCurrentUser.bill_sn).Length;
                    // Adds back the 4-byte size field itself, so 30 becomes 34.
                    smshead.body_size = (uint)(4 + sms_bigbodysize);
                    //body
                    MessageBlock smsBody = new MessageBlock(smshead.body_size);
                    // Write order must match the size computed above: size field, from id, to id,
                    // then the three UTF-8 strings.
                    smsBody.add(sms_bigbodysize);
                    smsBody.add(smsToCurrentUser.from_user_id);
                    smsBody.add(smsToCurrentUser.to_user_id);
                    smsBody.addUtf8(smsToCurrentUser.org_file_name);
                    smsBody.addUtf8(smsToCurrentUser.attach);
                    smsBody.addUtf8(smsToCurrentUser.bill_sn);
                    // The same shared connection is used for the dial event in btnDial_Click.
                    System.Net.Sockets.Socket clientSend = RunContext.getInstance().client;
                    try
                    {
                        // The header is always 20 bytes; the body follows with exactly body_size
                        // bytes.
                        NetTools.send(clientSend, smshead.toBytes(), 20);
                        NetTools.send(clientSend, smsBody.toBytes(), (int)smshead.body_size);
                    }
                    catch (Exception) {
                        // On any send failure the connection is re-established, but the event is
                        // not sent again here; the saved message row stays in place.
                        RunContext.getInstance().reconnect();
                    }
                }
            }
            // Resetting p after the insert makes show draw the call just added, even if the user
            // was viewing an older one.
            this.p = 0;
            // Runs whether or not the message send above failed, because that failure is caught.
            this.show();

            // From the second call on, the window is restored even if minimized, then centred,
            // flashed and activated.
            if (list.Count > 1)
            {
                // Undoes the minimize that CustomerCallForm_FormClosing applies when closing is
                // refused.
                this.WindowState = FormWindowState.Normal;
                this.Refresh();
                this.CenterToScreen();
                try { FlashWindow(this.Handle, true); } catch (Exception) { } // user32.dll is not there under Mono on Linux
                // Brings the window to the front after flashing, so the new call is seen at once.
                this.Activate(); 
            }
        }

        /// <summary>
        /// 显示当前需要显示的来电内容
        /// </summary>
        private void show()
        {
            // Shows nothing on an empty list or an out-of-range p.
            if (this.list.Count > 0 && this.p < this.list.Count)
            {
                CustomerInfo info = this.list[this.p];
                // fax holds the called number, which add restored after the database read.
                this.labelDialNumber.Text = "被叫号码:" + info.fax;
                
                // A positive id shows the customer's name and owner; otherwise only the number is
                // shown.
                if (info.customer_id > 0)
                {
                    string customer_name = info.customer_name;
                    UserInfoInfo userinfo = new UserInfoInfo();
                    // An owner id of 0 means the customer is unassigned.
                    this.cache.getUserInfo(info.current_user_id, userinfo);
                    // For an assigned customer, userinfo was filled by getUserInfo above, and its
                    // group id and real name make up the owner line.
                    if (info.current_user_id == 0)
                    {
                        this.labelCustomerName.Text = customer_name + "\n老客户,未分配,编号:" + info.customer_id;
                    }
                    else {
                        this.labelCustomerName.Text =customer_name + "\n" + this.cache.getGroupName(userinfo.group_id) + " " + userinfo.real_name + "的,编号:" + info.customer_id;
                    }
                    // Both button texts use the same click handler, which passes the call at p to
                    // OpenUserBusyWindow.
                    this.btnDetailOpen.Text = "打开详情";
                }
                else
                {
                    // With view privilege the plain number is shown as it is, with no "新客户" line
                    // and no check for an empty number.
                    if (RunContext.getInstance().has_view_telephone_priv)
                    {
                        this.labelCustomerName.Text = info.telephone;
                    }
                    else
                    {
                        // Reached only without view privilege; telephone must be non-null here.
                        if (info.telephone.Equals(""))
                            this.labelCustomerName.Text = "未取得来电号码";
                        else
                            this.labelCustomerName.Text = Tools.encodeTel(info.telephone) + "\n新客户";
                    }
                    this.btnDetailOpen.Text = "新建客户资料";
                }


                // The kind is computed from the stored number for known and unknown callers alike.
                TelephoneKind kind = Tools.getTelephoneKind(info.telephone);
                // Landline numbers, with or without area code, are located by area code. Every other kind is
                // looked up in the mobile area table.
                if (kind == TelephoneKind.LOCAL_TELEPHONE || kind == TelephoneKind.OUTSIDE_TELEPHONE)
                {
                    // The area code taken from the number is looked up in the city table; a
                    // city_id of 0 or less after the read counts as not found.
                    string area_code = Tools.getTelephoneArea(info.telephone);
                    CityInfoDB db = new CityInfoDB();
                    CityInfoInfo cityInfo = new CityInfoInfo();
                    db.get(area_code, cityInfo);
                    if (cityInfo.city_id > 0)
                    {
                        // For these five city ids the province name is left out.
                        if (cityInfo.city_id == 477 || cityInfo.city_id == 499 || cityInfo.city_id == 479 || cityInfo.city_id == 478 || cityInfo.city_id == 481)
                        {
                            this.labelTeleArea.Text = cityInfo.city_name;
                        }
                        else
                        {
                            this.labelTeleArea.Text = cityCache.getProvinceName(cityInfo.province_id) + cityInfo.city_name;
                        }
                    }
                    else
                    {
                        this.labelTeleArea.Text = "未知地区";
                    }
                }
                else {
                    // Mobiles are looked up by the full stored number; a mobile_id of 0 or less
                    // counts as not found.
                    MobileAreaDB mobileDB = new MobileAreaDB();
                    MobileAreaInfo mobileInfo = new MobileAreaInfo();
                    mobileDB.get(info.telephone,mobileInfo);
                    if (mobileInfo.mobile_id > 0)
                    {
                        this.labelTeleArea.Text = mobileInfo.content ;
                    }
                    else {
                        this.labelTeleArea.Text = "未知地区";
                    }
                }
                // Shown 1-based: p = 0 with 3 calls reads "第1条/共3条".
                this.labelTotalCount.Text = "第" + (this.p + 1) + "条/共" + this.list.Count.ToString() + "条";
            }
        }

        /// <summary>
        /// Leaves list empty and does not call show, so the labels keep their designer text such as
        /// "共10条" until add is called.
        /// </summary>
        public TelephoneBusyCallForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Needs at least one call in list; the parameterless constructor leaves it empty.
        /// </summary>
        private void BTN_ENTER_Click(object sender, EventArgs e)
        {
            // Reads list at p with no guard, so this throws when list is empty.
            CustomerInfo info = this.list[this.p];
            RunContext.getInstance().application.OpenUserBusyWindow(info);
        }

        //复制电话
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // The encrypted number is copied, not the plain one.
            this.encTele = Tools.encryptTelephone(this.list[this.p].telephone);
            // A new thread is started on each click; encTele is set before Start so the thread
            // reads the new value.
            th = new Thread(new ThreadStart(textCopy));
            // Clipboard calls need an STA thread, so a new STA thread does the copy.
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }
        private void textCopy()
        {
            // An empty or null result from encryptTelephone ends the thread without touching the
            // clipboard.
            if (Tools.isNull(this.encTele))
                return;
            try
            {
                // The clipboard is cleared first, then set; any exception inside is swallowed.
                Clipboard.Clear();
                Clipboard.SetText(this.encTele);
                th.Abort();
            }
            catch (Exception) { }
        }

        //获取上一条未接来电
        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            // Left moves towards newer calls, which have lower indexes, and stops at 0, the
            // newest.
            if (this.p > 0)
            {
                this.p--;
                this.show();
            }
        }

        //获取下一条未接来电
        private void pictureBoxRight_Click(object sender, EventArgs e)
        {
            // Right moves towards older calls and stops at the last index; with an empty list
            // Count - 1 is -1, so nothing happens.
            if (this.p < this.list.Count - 1)
            {
                this.p++;
                this.show();
            }
        }

        // 电话是否可以回拨校验
        private int check()
        {
            // Both channel ids negative means no phone line is bound to this login IP. Alerts
            // clear after 2 s through timer1.
            if (RunContext.getInstance().user_cannel_id_one < 0 && RunContext.getInstance().user_cannel_id_two < 0)
            {
                this.labelAlert.Text = "您的登陆IP没有相应的电话绑定,不能拨打电话";
                timer1.Start();
                return -1;
            }
            // When configured, at least one line must be off-hook (status 1) before dialling.
            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL && RunContext.getInstance().telephone_one_status != 1 && RunContext.getInstance().telephone_two_status != 1)
            {
                this.labelAlert.Text = "只有在电话摘机状态下才可以拨打电话";
                timer1.Start();
                return -1;
            }
            // 0 means dialling may go ahead; both failure cases return -1 after showing an alert.
            return 0;
        }

        //回拨电话
        private void btnDial_Click(object sender, EventArgs e)
        {
            // The call is read before check runs, so an empty list throws before any alert
            // appears.
            CustomerInfo customerInfo = this.list[this.p];
            if (check() == -1)
            {
                return;
            }
            string telephone = customerInfo.telephone;
            // The dial string is built as the optional prefix, then an optional area code or "0",
            // then the number.
            string valid_telan = "";
            // Prefix for getting an outside line, added before every number.
            if (!Config.DIAL_PREFIX_NUMBER.Equals(""))
            {
                valid_telan = valid_telan + Config.DIAL_PREFIX_NUMBER; //向外拨外线 加拨前缀
            }
            TelephoneKind kind = Tools.getTelephoneKind(telephone);
            switch (kind)
            {
                // Compares the customer's city_id to Config.CURRENT_CITY_ID. For a customer not
                // yet in the database this is the default value of CustomerInfo.city_id, which
                // this code never sets.
                case TelephoneKind.LOCAL_TELEPHONE:
                    // A landline from another city gets that city's code in front. City id 0 means
                    // unknown, so the number is dialled as stored.
                    if (Config.CURRENT_CITY_ID != customerInfo.city_id)//不是本地区的区号，要加地区区号
                    {
                        if (customerInfo.city_id == 0)
                        {
                            valid_telan = valid_telan + telephone;//地区为空处理
                        }
                        else
                        {
                            CityInfoInfo infocustomer_city = CityCache.getInstance().getCityInfo(customerInfo.city_id);
                            // The city's yahooweathercode is placed between the prefix and the
                            // number: with prefix "9", that code as C and number "12345678", the
                            // result is "9" + C + "12345678".
                            valid_telan = valid_telan + infocustomer_city.yahooweathercode + telephone;
                        }
                    }
                    else
                    {
                        valid_telan = valid_telan + telephone;
                    }
                    break;
                // This kind is appended unchanged, with no area code added.
                case TelephoneKind.OUTSIDE_TELEPHONE:

                    valid_telan = valid_telan + telephone;
                    break;
                case TelephoneKind.LOCAL_MOBILE:

                    // With OUTSIDE_MOBILE_ADD_ZERO off, every mobile is dialled as stored, after
                    // the prefix.
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        valid_telan = valid_telan + telephone;
                    }
                    else
                    {
                        MobileAreaDB mobileDB = new MobileAreaDB();
                        MobileAreaInfo mobileInfo = new MobileAreaInfo();
                        mobileDB.get(telephone, mobileInfo);
                        // The mobile area table decides the city; only a match with the current
                        // city skips the leading "0".
                        if (mobileInfo.city_id == Config.CURRENT_CITY_ID)
                        {
                            valid_telan = valid_telan + telephone;
                        }
                        else
                        {
                            // A mobile from another city gets a leading "0" when
                            // OUTSIDE_MOBILE_ADD_ZERO is set.
                            valid_telan = valid_telan + "0" + telephone;
                        }
                    }
                    break;
                case TelephoneKind.OUTSIDE_MOBILE:
                    // Drops the leading 0, then handles the number like LOCAL_MOBILE.
                    telephone = telephone.Substring(1);
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        valid_telan = valid_telan + telephone;
                    }
                    else
                    {
                        MobileAreaDB mobileDB = new MobileAreaDB();
                        MobileAreaInfo mobileInfo = new MobileAreaInfo();
                        // The lookup here uses the number with its leading 0 removed, the same
                        // form that LOCAL_MOBILE looks up.
                        mobileDB.get(telephone, mobileInfo);
                        if (mobileInfo.city_id == Config.CURRENT_CITY_ID)
                        {
                            valid_telan = valid_telan + telephone;
                        }
                        else
                        {
                            valid_telan = valid_telan + "0" + telephone;
                        }
                    }
                    break;
                default:
                    // Any other kind is appended as stored.
                    valid_telan = valid_telan + telephone;
                    break;
            }
            //body
            EventHead head = new EventHead();
            // The dial event asks for a response, but this method neither waits for it nor reads
            // it.
            head.command_id = CrmEvent.DAIL_EVENT;
            head.version_id = 1;
            head.need_response = 1;
            // Length field, ASCII number, then user, customer, channel and group ids, 4 bytes
            // each. A 12-character number gives 4+12+16 = 32, and body_size is 36.
            int bigbodysize = (4 + Encoding.ASCII.GetBytes(valid_telan).Length) + 4 + 4 + 4 + 4; 
            head.body_size = (uint)(4 + bigbodysize);
            MessageBlock body = new MessageBlock(head.body_size);
            body.add(bigbodysize);
            body.add(valid_telan);
            body.add(RunContext.getInstance().user.user_id);
            body.add(customerInfo.customer_id);
            // Line one wins when both are off-hook. With neither off-hook nothing is sent and no
            // alert shows, even when check() skipped that test.
            if (RunContext.getInstance().telephone_one_status == 1)
            {
                body.add(RunContext.getInstance().user_cannel_id_one);
            }
            else if (RunContext.getInstance().telephone_two_status == 1)
            {
                body.add(RunContext.getInstance().user_cannel_id_two);
            }
            else
            {
                // Leaves without sending; the call-out count and the customer window are skipped
                // too.
                return;
            }
            body.add(RunContext.getInstance().group.group_id);
            System.Net.Sockets.Socket clientSend = RunContext.getInstance().client;
            try
            {
                NetTools.send(clientSend, head.toBytes(), 20);
                // The 20-byte header is followed by exactly body_size bytes, as for the SMS event
                // in add.
                NetTools.send(clientSend, body.toBytes(), (int)head.body_size);
            }
            catch (Exception) {
                // Execution goes on after a failed send, so the count below is still raised and
                // the customer window still opens.
                RunContext.getInstance().reconnect();
            }

            //如果拨打现有客户则增加该客户回拨次数
            if (customerInfo.customer_id > 0)
            {
                CustomerDB db = new CustomerDB();
                // Only existing customers have a count to raise; new callers with id 0 skip this.
                db.addCallOutTimes(customerInfo.customer_id);
            }
            // Opens for every dial that got past check and the off-hook test, new callers
            // included.
            RunContext.getInstance().application.OpenCustomerWindow(customerInfo);
        }

        /// <summary>
        /// Clears an alert from check() 2000 ms after it was shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Clears whichever alert check last wrote into labelAlert.
            this.labelAlert.Text = "";
            // Stopping here makes the timer fire once for each alert.
            this.timer1.Stop();
        }

        //未接来电窗口关闭之前还要检查一下客户联系窗口是否已经全部关闭
        private void CustomerCallForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Counts open forms whose Tag equals "busy"; Tag is checked for null before Equals is
            // called.
            int open_form_count = 0;
            foreach (Form f in Application.OpenForms)
            {
                if (f.Tag != null && f.Tag.Equals("busy"))
                {
                    open_form_count++;
                }
            }
            if (open_form_count > 0)
            {
                // Any such form cancels the close, so the call list and its state stay in memory.
                e.Cancel = true;
                // The window is minimized instead of closed; the next add restores and centres it
                // once the list holds more than one call.
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1 and timer1, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the event handlers. It sets timer1 to 2000 ms, wires
        /// FormClosing to the close check, and makes the form topmost with a fixed border and no
        /// maximize box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelephoneBusyCallForm));
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.labelTotalCount = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.labelTeleArea = new System.Windows.Forms.Label();
            this.labelDialNumber = new System.Windows.Forms.Label();
            this.btnDial = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.btnDetailOpen = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelAlert = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelAdSource = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new System.Drawing.Point(105, 49);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new System.Drawing.Size(101, 12);
            this.labelCustomerName.TabIndex = 0;
            this.labelCustomerName.Text = "电话或客户姓名：";
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.AutoSize = true;
            this.labelTotalCount.Location = new System.Drawing.Point(12, 157);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new System.Drawing.Size(41, 12);
            this.labelTotalCount.TabIndex = 11;
            this.labelTotalCount.Text = "共10条";
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxLeft.Image = com.solvetec.crm.Properties.Resources.arrow_left_16_2;
            this.pictureBoxLeft.Location = new System.Drawing.Point(91, 155);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxLeft.TabIndex = 12;
            this.pictureBoxLeft.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxLeft, "上一个来电");
            this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxRight.Image = com.solvetec.crm.Properties.Resources.arrow_right_16_2;
            this.pictureBoxRight.Location = new System.Drawing.Point(115, 155);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxRight.TabIndex = 12;
            this.pictureBoxRight.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxRight, "下一个来电");
            this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
            // 
            // labelTeleArea
            // 
            this.labelTeleArea.AutoSize = true;
            this.labelTeleArea.Location = new System.Drawing.Point(105, 80);
            this.labelTeleArea.Name = "labelTeleArea";
            this.labelTeleArea.Size = new System.Drawing.Size(53, 12);
            this.labelTeleArea.TabIndex = 0;
            this.labelTeleArea.Text = "来电地区";
            // 
            // labelDialNumber
            // 
            this.labelDialNumber.AutoSize = true;
            this.labelDialNumber.Location = new System.Drawing.Point(154, 27);
            this.labelDialNumber.Name = "labelDialNumber";
            this.labelDialNumber.Size = new System.Drawing.Size(53, 12);
            this.labelDialNumber.TabIndex = 14;
            this.labelDialNumber.Text = "被叫号码";
            // 
            // btnDial
            // 
            this.btnDial.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.btnDial.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDial.ForeColor = System.Drawing.Color.White;
            this.btnDial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDial.Location = new System.Drawing.Point(159, 151);
            this.btnDial.Name = "btnDial";
            this.btnDial.Size = new System.Drawing.Size(99, 24);
            this.btnDial.TabIndex = 3;
            this.btnDial.Text = "回拨";
            this.btnDial.UseVisualStyleBackColor = false;
            this.btnDial.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCopy.ForeColor = System.Drawing.Color.White;
            this.buttonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCopy.Location = new System.Drawing.Point(159, 118);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(99, 24);
            this.buttonCopy.TabIndex = 3;
            this.buttonCopy.Text = "复制电话";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // btnDetailOpen
            // 
            this.btnDetailOpen.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.btnDetailOpen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDetailOpen.ForeColor = System.Drawing.Color.White;
            this.btnDetailOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetailOpen.Location = new System.Drawing.Point(14, 118);
            this.btnDetailOpen.Name = "btnDetailOpen";
            this.btnDetailOpen.Size = new System.Drawing.Size(99, 24);
            this.btnDetailOpen.TabIndex = 1;
            this.btnDetailOpen.Text = "打开详情";
            this.btnDetailOpen.UseVisualStyleBackColor = false;
            this.btnDetailOpen.Click += new System.EventHandler(this.BTN_ENTER_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = com.solvetec.crm.Properties.Resources.telephone_busy_96;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(131, 98);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // labelAlert
            // 
            this.labelAlert.AutoSize = true;
            this.labelAlert.ForeColor = System.Drawing.Color.Red;
            this.labelAlert.Location = new System.Drawing.Point(12, 173);
            this.labelAlert.Name = "labelAlert";
            this.labelAlert.Size = new System.Drawing.Size(0, 12);
            this.labelAlert.TabIndex = 16;
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelAdSource
            // 
            this.labelAdSource.AutoSize = true;
            this.labelAdSource.Location = new System.Drawing.Point(113, 9);
            this.labelAdSource.Name = "labelAdSource";
            this.labelAdSource.Size = new System.Drawing.Size(0, 12);
            this.labelAdSource.TabIndex = 14;
            // 
            // TelephoneBusyCallForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(275, 178);
            this.Controls.Add(this.labelAlert);
            this.Controls.Add(this.labelAdSource);
            this.Controls.Add(this.labelDialNumber);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.labelTotalCount);
            this.Controls.Add(this.btnDial);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.btnDetailOpen);
            this.Controls.Add(this.labelTeleArea);
            this.Controls.Add(this.labelCustomerName);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TelephoneBusyCallForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "电话忙时收到的未接来电";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomerCallForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
