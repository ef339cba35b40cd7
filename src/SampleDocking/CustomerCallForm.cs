/*
 * An incoming-call popup that keeps every call it is given in a newest-first list and shows one at
 * a time, chosen by the index p. add() loads the stored customer record for each call and, when
 * another user owns that customer, saves an internal message and pushes it to them over the shared
 * socket. It then resets the view to the newest call and alerts the user. show() fills the labels
 * for list[p], and the arrow buttons move p. The copy, dial and detail buttons act on the call
 * currently shown, and closing is turned into minimizing while forms tagged "call" stay open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.net;
using com.solvetec.crm.cache;
using SampleDocking;
using com.solvetec.crm.dao;

namespace SampleDocking
{
    /// <summary>
    /// 来电弹窗提示窗口
    /// </summary>
    public class CustomerCallForm : DotNetMagicForm
    {
        /// <summary>
        /// Index into list of the call being displayed; 0 is the newest call because add() inserts
        /// at the front.
        /// </summary>
        int p;
        List<CustomerInfo> list = new List<CustomerInfo>();
        /// <summary>
        /// Shared singleton caches: cityCache supplies province names and city records, and cache
        /// supplies user and group names for the owner line.
        /// </summary>
        CityCache cityCache = CityCache.getInstance();
        CommonDataCache cache = CommonDataCache.getInstance();
        List<ParameterizedThreadStart> parThread_list = new List<ParameterizedThreadStart>();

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
        /// <summary>
        /// Started by check() when a dial is refused; its tick clears labelAlert after the 2000 ms
        /// interval set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelAdSource;

        /// <summary>
        /// 加载窗口时使用电话号码和客户ID
        /// </summary>
        /// <param name="telephone"></param>
        /// <param name="customer_id"></param>
        public CustomerCallForm(String telephone, int customer_id)
        {
            // A bare record with only the ID and the caller's number is enough, because add()
            // loads the rest from the database when the ID is positive.
            InitializeComponent();

            CustomerInfo customer = new CustomerInfo();
            customer.customer_id = customer_id;
            customer.telephone = telephone;
            add(customer);
        }

        /// <summary>
        /// 加载窗口时使用客户信息
        /// </summary>
        /// <param name="customer"></param>
        public void add(CustomerInfo customer)
        {
            // Inserting at position 0 keeps the list newest first, so after p is reset to 0 the
            // latest call is the one shown.
            list.Insert(0, customer);

            // Saved before db.get, which refills the record; fax carries the called number that
            // show() displays.
            string fax = customer.fax;

            if (customer.customer_id > 0)
            {
                string telephone = customer.telephone;

                CustomerDB db = new CustomerDB();
                db.get(customer.customer_id, customer);

                // Restores the number of this call over whatever number the stored record held,
                // and restores fax the same way.
                customer.telephone = telephone;
                customer.fax = fax;

                // The assigned user is messaged whenever the record's current_user_id differs from
                // the logged-in user. An unassigned record (current_user_id 0) has no one to tell.
                if (customer.current_user_id != RunContext.getInstance().user.user_id && customer.current_user_id > 0)
                {
                    string telTemp = "";
                    // Without the view-telephone privilege, the number in the message is masked
                    // with Tools.encodeTel, just as it is on screen.
                    if (!RunContext.getInstance().has_view_telephone_priv)
                    {
                        telTemp = Tools.encodeTel(telephone);
                    }
                    else
                    {
                        telTemp = telephone;
                    }

                    SmsInfo smsInfo = new SmsInfo();

                    smsInfo.from_user_id = RunContext.getInstance().user.user_id;
                    smsInfo.to_user_id = customer.current_user_id;
                    smsInfo.content = "分配给你的客户" + customer.customer_name + "(ID:" + customer.customer_id + ")来电[" + telTemp + "]，由于以下原因（当时未登录系统，或登录IP没有绑定座席，或座席忙），已由我接听，请及时与我联系！";

                    SmsDB sb = new SmsDB();
                    // The bill serial number is taken before the record is saved and is also sent
                    // in the socket message below.
                    smsInfo.bill_sn = sb.getBillSN();
                    sb.add(smsInfo);

                    EventHead head = new EventHead();
                    head.command_id = CrmEvent.SMS_EVENT;
                    head.version_id = 3;
                    head.need_response = 0;
                    // The length counts the fixed fields plus the UTF-8 byte lengths of the three
                    // strings, and body_size adds 4 for the length field itself. For example,
                    // strings of 5, 0 and 10 bytes give 12+5+4+0+4+10 = 35, so body_size is 39.
                    int SMS_LENGTH = 12 + Encoding.UTF8.GetBytes(smsInfo.org_file_name).Length + 4 + Encoding.UTF8.GetBytes(smsInfo.attach).Length + 4 + Encoding.UTF8.GetBytes(smsInfo.bill_sn).Length;
                    head.body_size = (UInt32)(4 + SMS_LENGTH);

                    MessageBlock mb = new MessageBlock(head.body_size);
                    mb.add(SMS_LENGTH);
                    mb.add(smsInfo.from_user_id);
                    mb.add(smsInfo.to_user_id);
                    mb.addUtf8(smsInfo.org_file_name);
                    mb.addUtf8(smsInfo.attach);
                    mb.addUtf8(smsInfo.bill_sn);
                    // The socket is the shared connection held by RunContext. If either send
                    // throws, the connection is re-established and this message is not sent again.
                    System.Net.Sockets.Socket client = RunContext.getInstance().client;
                    try
                    {
                        NetTools.send(client, head.toBytes(), 20);
                        NetTools.send(client, mb.toBytes(), (int)head.body_size);
                    }
                    catch (System.Exception)
                    {
                        RunContext.getInstance().reconnect();
                    }
                }
            }

            // Every new call jumps the view back to the newest entry, even if the user had paged
            // to an older one.
            p = 0;
            show();
            // With more than one call, the window already exists from an earlier call, so it is
            // restored, centred, flashed and brought forward to draw attention.
            if (list.Count > 1)
            {
                WindowState = FormWindowState.Normal;
                this.Refresh();
                this.CenterToScreen();
                try { FlashWindow(this.Handle, true); } catch (Exception) { } // user32.dll is not there under Mono on Linux
                this.Activate();
            }
            // The sound plays only when the wave file exists under the application's misc folder,
            // and SoundPlayer.Play does not block the UI thread.
            if (System.IO.File.Exists(RunContext.getInstance().CurrentDirectory + "\\misc\\" + "Audio.wav"))
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(RunContext.getInstance().CurrentDirectory + "\\misc\\" + "Audio.wav");
                player.Play();
            }
        }

        /// <summary>
        /// Renders list[p] into the labels. It does nothing when the list is empty or p is out of
        /// range, so a form built with the parameterless constructor keeps its designer text.
        /// </summary>
        private void show()
        {
            if (list.Count > 0 && p < list.Count)
            {
                CustomerInfo customer = list[p];

                labelDialNumber.Text = "被叫号码:" + customer.fax;//被叫号码

                if (customer.customer_id > 0)
                {
                    String customerName = customer.customer_name;

                    UserInfoInfo ui = new UserInfoInfo();
                    // The owner lookup runs even for unassigned customers, but its result is only
                    // used in the else branch.
                    cache.getUserInfo(customer.current_user_id, ui);
                    if (customer.current_user_id == 0)
                    {
                        labelCustomerName.Text = customerName + "\n老客户,未分配,编号:" + customer.customer_id;
                    }
                    else
                    {
                        labelCustomerName.Text = customerName + "\n" + cache.getGroupName(ui.group_id) + " " + ui.real_name + "的,编号:" + customer.customer_id;
                    }
                    btnDetailOpen.Text = "打开详情";
                }
                else
                {
                    if (RunContext.getInstance().has_view_telephone_priv)//有看电话权限
                    {
                        labelCustomerName.Text = customer.telephone;
                    }
                    else
                    {
                        // An empty number means the switch delivered no caller ID. Users without
                        // the privilege see this notice, while privileged users see the raw,
                        // possibly empty, value.
                        if (customer.telephone.Equals(""))
                        {
                            labelCustomerName.Text = "未取得来电号码";
                        }
                        else
                        {
                            labelCustomerName.Text = Tools.encodeTel(customer.telephone) + "\n新客户";
                        }
                    }

                    btnDetailOpen.Text = "新建客户资料";
                }

                // The area line is filled only when this configuration switch is on. Otherwise
                // labelTeleArea keeps its previous text.
                if (Config.COMING_IN_WINDOW_SHOW_MOBILE_AREA)
                {
                    TelephoneKind kind = Tools.getTelephoneKind(customer.telephone);

                    if (kind == TelephoneKind.LOCAL_TELEPHONE || kind == TelephoneKind.OUTSIDE_TELEPHONE)
                    {
                        String area_code = Tools.getTelephoneArea(customer.telephone);
                        CityInfoDB db = new CityInfoDB();
                        CityInfoInfo cii = new CityInfoInfo();

                        db.get(area_code, cii);

                        if (cii.city_id > 0)
                        {
                            // Only these five city IDs show the bare city name. Every other city
                            // is prefixed with its province name from the city cache.
                            if (cii.city_id == 477 || cii.city_id == 499 || cii.city_id == 479 || cii.city_id == 478 || cii.city_id == 481)//直辖市特别处理
                            {
                                labelTeleArea.Text = cii.city_name;
                            }
                            else
                            {
                                labelTeleArea.Text = cityCache.getProvinceName(cii.province_id) + cii.city_name;
                            }
                        }
                        else
                        {
                            labelTeleArea.Text = "未知地区";
                        }
                    }
                    else//手机
                    {
                        // All other number kinds are looked up in the mobile area table, and its
                        // content text is shown as the area.
                        MobileAreaDB db = new MobileAreaDB();
                        MobileAreaInfo @object = new MobileAreaInfo();

                        db.get(customer.telephone, @object);

                        if (@object.mobile_id > 0)
                        {
                            labelTeleArea.Text = @object.content;
                        }
                        else
                        {
                            labelTeleArea.Text = "未知地区";
                        }
                    }
                }

                // Shows the position as 1-based; for example, p = 0 with three calls gives
                // "第1条/共3条".
                labelTotalCount.Text = "第" + (p + 1) + "条/共" + list.Count.ToString() + "条";
            }
        }


        /// <summary>
        /// Win32 call used by add() to flash the title bar. add() wraps it in a try because the
        /// library may be absent.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        /// <summary>
        /// Leaves the list empty, so the buttons that read list[p] expect add() to be called first.
        /// </summary>
        public CustomerCallForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the main customer window for the call shown, then minimizes the popup instead of
        /// closing it.
        /// </summary>
        private void BTN_ENTER_Click(object sender, EventArgs e)
        {
            CustomerInfo customer = list[p];

            RunContext.getInstance().application.OpenCustomerWindow(customer);

            WindowState = FormWindowState.Minimized;
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // The encrypted number is handed to the worker through a field. The thread is set to a
            // single-threaded apartment because the Windows Forms clipboard requires STA.
            encTele = Tools.encryptTelephone(list[p].telephone);
            th = new System.Threading.Thread(new System.Threading.ThreadStart(TextCopy));
            th.SetApartmentState(System.Threading.ApartmentState.STA);
            th.Start();
        }

        String encTele = "";
        System.Threading.Thread th;

        private void TextCopy()
        {
            // A null or empty encrypted value leaves the clipboard untouched.
            if (Tools.isNull(encTele))
            {
                return;
            }
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(encTele);
                th.Abort();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Moves toward newer calls; p stops at 0.
        /// </summary>
        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                show();
            }
        }

        /// <summary>
        /// Moves toward older calls; p stops at the last index.
        /// </summary>
        private void pictureBoxRight_Click(object sender, EventArgs e)
        {
            if (p < list.Count - 1)
            {
                p++;
                show();
            }
        }

       

        /// <summary>
        /// Returns -1 and shows a red notice for two seconds when dialing is impossible, otherwise
        /// 0. A channel counts as unbound when its ID is negative, and a telephone counts as off
        /// hook when its status is 1.
        /// </summary>
        private int check()
        {
            if (RunContext.getInstance().user_cannel_id_one < 0 && RunContext.getInstance().user_cannel_id_two < 0)
            {
                labelAlert.Text = "您的登陆IP没有相应的电话绑定,不能拨打电话";
                timer1.Start();
                return -1;
            }

            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL && RunContext.getInstance().telephone_one_status != 1 && RunContext.getInstance().telephone_two_status != 1)
            {
                labelAlert.Text = "只有在电话摘机状态下才可以拨打电话";
                timer1.Start();
                return -1;
            }
            return 0;
        }

        private void btnDial_Click(object sender, EventArgs e)
        {
            CustomerInfo customer = list[p];

            if (check() == -1)
            {
                return;
            }

            // The dial string is built as configured prefix + routing digits + number. For
            // example, with prefix "9" and a mobile from another city while
            // OUTSIDE_MOBILE_ADD_ZERO is on, the result is "9" + "0" + number.
            String tel = customer.telephone;

            String tel_new = "";

            if (!Config.DIAL_PREFIX_NUMBER.Equals(""))//有设置拨号前缀
            {
                tel_new += Config.DIAL_PREFIX_NUMBER;
            }
            //区分国内or国际or手机or固定
            TelephoneKind kind = Tools.getTelephoneKind(tel);

            switch (kind)
            {
                #region[国内固话]
                case TelephoneKind.LOCAL_TELEPHONE:
                    {
                        // A fixed line is dialed as is for the configured city or for a customer
                        // with no city (0). For any other city, the code stored in that city's
                        // yahooweathercode field is put in front of the number.
                        if (Config.CURRENT_CITY_ID != customer.city_id)
                        {
                            if (customer.city_id == 0)
                            {
                                tel_new += tel;
                            }
                            else//异地客户
                            {
                                CityInfoInfo city = CityCache.getInstance().getCityInfo(customer.city_id);//获得网通地区
                                tel_new += city.yahooweathercode + tel;//网通区号+网通城市拨打                                
                            }
                        }
                        else
                        {
                            tel_new += tel;//本地固话，直接拨打
                        }
                        break;
                    }
                #endregion

                #region[国际号码]
                case TelephoneKind.OUTSIDE_TELEPHONE:
                    {
                        tel_new += tel;
                        break;
                    }
                #endregion

                #region[0 开头的新手机]
                case TelephoneKind.LOCAL_MOBILE:
                    {                        
                        if (!Config.OUTSIDE_MOBILE_ADD_ZERO)//外地手机号需要加0 关闭，则直接拨打
                        {
                            tel_new += tel; 
                        }
                        else//如果客户所属地区为当前城市则直接拨打 否则需要加0拨打
                        {
                            MobileAreaDB db = new MobileAreaDB();
                            MobileAreaInfo mi = new MobileAreaInfo();

                            db.get(tel, mi);//取手机归属地

                            if (mi.city_id == Config.CURRENT_CITY_ID)//同城手机
                            {
                                tel_new += tel;
                            }
                            else
                            {
                                tel_new = tel_new + "0" + tel;
                            }
                        }                        
                        break;
                    }
                #endregion

                #region[1开头的新手机号码]
                case TelephoneKind.OUTSIDE_MOBILE:
                    {
                        // The first character is dropped before both the area lookup and dialing,
                        // so the prefix rules apply to the shortened number.
                        tel = tel.Substring(1);
                        if (!Config.OUTSIDE_MOBILE_ADD_ZERO)//外地手机号需要加0 关闭，则直接拨打
                        {
                            tel_new += tel;
                        }
                        else//如果客户所属地区为当前城市则直接拨打 否则需要加0拨打
                        {
                            MobileAreaDB db = new MobileAreaDB();
                            MobileAreaInfo mi = new MobileAreaInfo();

                            db.get(tel, mi);//取手机归属地

                            if (mi.city_id == Config.CURRENT_CITY_ID)//同城手机
                            {
                                tel_new += tel;
                            }
                            else
                            {
                                tel_new = tel_new + "0" + tel;
                            }
                        }
                        break;
                    }
                #endregion

                #region[其它(外国 台湾 香港)]
                default:
                    {                        
                        tel_new += tel;
                        break;
                    }
                #endregion
            }

            //拨打电话开始
            EventHead head = new EventHead();
            head.command_id = CrmEvent.DAIL_EVENT;
            head.version_id = 1;
            head.need_response = 1;
            // Length = 4 + ASCII bytes of the number + four 4-byte integers (user, customer,
            // channel, group). For example, a 6-digit string gives 26, and body_size is 30 with
            // the length field itself.
            int length = (4 + Encoding.ASCII.GetBytes(tel_new).Length + 4 + 4 + 4 + 4);
            head.body_size = (UInt32)(4 + length);

            MessageBlock mb = new MessageBlock(head.body_size);

            mb.add(length);
            mb.add(tel_new);
            mb.add(RunContext.getInstance().user.user_id);
            mb.add(customer.customer_id);

            // With the status check on, telephone one is preferred when both are off hook. If
            // neither is off hook, the method returns before anything is sent, the call counter is
            // not bumped, and no window opens.
            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL)//电话回拨模拟摘挂机检查
            {
                if (RunContext.getInstance().telephone_one_status == 1)//电话1摘机
                {
                    mb.add(RunContext.getInstance().user_cannel_id_one);
                }
                else if (RunContext.getInstance().telephone_two_status == 1)//电话2摘机
                {
                    mb.add(RunContext.getInstance().user_cannel_id_two);
                }
                else
                {
                    CrmMessageBox.Show("只有在摘机状态下才可拨打电话", "提醒窗口");
                    return;
                }
            }
            else
            {
                // Without the status check, channel one is used when it is bound, otherwise
                // channel two.
                mb.add(RunContext.getInstance().user_cannel_id_one >= 0 ? RunContext.getInstance().user_cannel_id_one : RunContext.getInstance().user_cannel_id_two);//channel_id座席
            }


            // The group ID is the last field, which completes the four integers counted in length.
            mb.add(RunContext.getInstance().group.group_id);//group_id

            System.Net.Sockets.Socket client = RunContext.getInstance().client;

            // The 20-byte header is sent first, followed by the body. A send failure triggers a
            // reconnect, but the counter update and the window opening below still run.
            try
            {
                NetTools.send(client, head.toBytes(), 20);

                NetTools.send(client, mb.toBytes(), (int)head.body_size);
            }
            catch (System.Exception)
            {
                RunContext.getInstance().reconnect();
            }
            //end 拨打电话结束

            if (customer.customer_id > 0)
            {
                CustomerDB db = new CustomerDB();

                db.addCallOutTimes(customer.customer_id);
            }

            //进入客户详细资料主窗口
            RunContext.getInstance().application.OpenCustomerWindow(customer);
        }

        private void linkLabelCustomerProperty_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Guards against an empty list or a stale index before the property dialog opens
            // modally.
            if (p < 0 || list.Count == 0 || p > list.Count - 1) return;

            CustomerInfo customer = list[p];

            CustomerPropertyChangeForm frm = new CustomerPropertyChangeForm(customer.customer_id, 0);
            frm.ShowDialog();
            
        }

        /// <summary>
        /// One-shot: stopping here makes each check() failure show its notice for a single
        /// interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            labelAlert.Text = "";
            timer1.Stop();
        }

        /// <summary>
        /// The close is cancelled and the popup minimized whenever any open form carries the "call"
        /// tag, so the call list survives. The close goes ahead only when no such form is open.
        /// </summary>
        private void CustomerCallForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            int window_count = 0;

            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Tag != null && frm.Tag.Equals("call"))
                {
                    window_count++;
                }
            }

            if (window_count > 0)
            {
                e.Cancel = true;

                this.WindowState = FormWindowState.Minimized;
            }

        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the timer, before the base
        /// form cleans up.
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
        /// Designer layout: a fixed-size, always-on-top window whose buttons and arrow images are
        /// wired to the handlers above. It also sets the two-second alert timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerCallForm));
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.labelTotalCount = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelTeleArea = new System.Windows.Forms.Label();
            this.labelDialNumber = new System.Windows.Forms.Label();
            this.btnDial = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.btnDetailOpen = new System.Windows.Forms.Button();
            this.labelAlert = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelAdSource = new System.Windows.Forms.Label();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new System.Drawing.Point(95, 55);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new System.Drawing.Size(101, 12);
            this.labelCustomerName.TabIndex = 0;
            this.labelCustomerName.Text = "电话或客户姓名：";
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.AutoSize = true;
            this.labelTotalCount.Location = new System.Drawing.Point(12, 159);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new System.Drawing.Size(41, 12);
            this.labelTotalCount.TabIndex = 11;
            this.labelTotalCount.Text = "共10条";
            // 
            // labelTeleArea
            // 
            this.labelTeleArea.AutoSize = true;
            this.labelTeleArea.Location = new System.Drawing.Point(95, 86);
            this.labelTeleArea.Name = "labelTeleArea";
            this.labelTeleArea.Size = new System.Drawing.Size(53, 12);
            this.labelTeleArea.TabIndex = 0;
            this.labelTeleArea.Text = "来电地区";
            // 
            // labelDialNumber
            // 
            this.labelDialNumber.AutoSize = true;
            this.labelDialNumber.Location = new System.Drawing.Point(144, 33);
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
            this.btnDial.Location = new System.Drawing.Point(159, 152);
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
            this.buttonCopy.Location = new System.Drawing.Point(159, 127);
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
            this.btnDetailOpen.Location = new System.Drawing.Point(159, 102);
            this.btnDetailOpen.Name = "btnDetailOpen";
            this.btnDetailOpen.Size = new System.Drawing.Size(99, 24);
            this.btnDetailOpen.TabIndex = 1;
            this.btnDetailOpen.Text = "打开详情";
            this.btnDetailOpen.UseVisualStyleBackColor = false;
            this.btnDetailOpen.Click += new System.EventHandler(this.BTN_ENTER_Click);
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
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxLeft.Image = com.solvetec.crm.Properties.Resources.arrow_left_16_2;
            this.pictureBoxLeft.Location = new System.Drawing.Point(91, 157);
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
            this.pictureBoxRight.Location = new System.Drawing.Point(115, 157);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxRight.TabIndex = 12;
            this.pictureBoxRight.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxRight, "下一个来电");
            this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = com.solvetec.crm.Properties.Resources.NewCall;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(131, 115);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // CustomerCallForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(275, 188);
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
            this.Name = "CustomerCallForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "来电";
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
