using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Waits on the busy pipe for calls, optionally creates a customer record for unknown numbers,
    /// and lists the calls in one window.
    /// </summary>
    public class TelephoneBusyCheckThread
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        private SampleDocking.TelephoneBusyCallForm form = null;
        private Thread th = null;
        
        /// <summary>
        /// The dialog keeps its default position; clearing the field after it closes lets the next
        /// call open a new window.
        /// </summary>
        private void open_dialog()
        {
            form.ShowDialog();
            
            form = null;
        }
        public void ThreadProc()
        {
            TimeSpan tsp = new TimeSpan(0, 0, 60);
            IntPtr hPipe = NamePipe.CreateNamedPipe("\\\\.\\pipe\\busy_pipe", (int)NamePipe.PIPE_ACCESS_DUPLEX, (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE), (uint)NamePipe.MAXINSTANCE,
                1024 * 4, 1024 * 4, 0, null);
            if (hPipe == ((IntPtr)NamePipe.INVALID_HANDLE_VALUE))
            {
                Console.WriteLine("create named pipe error");
                return;
            }
            Console.WriteLine("create named pipe success");
            byte[] bufSide = null;
            while (NamePipe.ConnectNamedPipe(hPipe, null))
            {
                Console.WriteLine("ConnectNamedPipe success");
                int dwRead = 0;
                bufSide = new byte[4];
                NamePipe.ReadFile(hPipe, bufSide, 4, ref dwRead, null);
                int len = BitConverter.ToInt32(bufSide, 0);
                // A length outside 0..4096 is ignored and the client dropped.
                if (len < 0 || len > 1024 * 4)
                {
                    NamePipe.DisconnectNamedPipe(hPipe);
                    continue;
                }
				bufSide = new byte[len];
				NamePipe.ReadFile(hPipe, bufSide, len, ref dwRead, null);
				MessageBlock mb = new MessageBlock(bufSide, len);
				CustomerInfo info = new CustomerInfo();
                // The body is the customer id, the phone number and the extension string, in this
                // order.
                info.customer_id = mb.getInt();
				info.telephone = mb.getCSharpUtf8String();
                info.fax = mb.getCSharpUtf8String();

                // Customer id 0 with both strings present means an unknown caller on a known line.
                if (info.customer_id == 0 && !info.telephone.Equals("") && !info.fax.Equals(""))
                {
                    string extensionNumber = "";
                    // Past four characters the extension is the rest after the fourth: "80011234"
                    // gives "1234"; shorter values are used whole.
                    if (info.fax.Length > 4)
                    {
                        extensionNumber = info.fax.Substring(4);
                    }
                    else
                    {
                        extensionNumber = info.fax;
                    }
                    // Auto-creation happens only for extensions listed in the configured string.
                    if (Config.NEW_CUSTOMER_AUTO_CREATE_TELEPHONES.IndexOf(extensionNumber) != -1)
                    {
                        //自动生成新客户资料.
                        CustomerDB dao = new CustomerDB();
                        info.first_user_id = RunContext.getInstance().user.user_id;
                        info.current_user_id = RunContext.getInstance().user.user_id;
                        info.group_id = RunContext.getInstance().user.group_id;
                        info.source_id = Config.NEW_CUSTOMER_DEFAULT_SOURCE_ID;
                        // The new name is the configured prefix plus the current time as HHmmss,
                        // e.g. prefix + "143005".
                        info.customer_name = Config.NEW_CUSTOMER_DEFAULT_RULE_PREFIX + DateTime.Now.ToString("HHmmss");
                        TelephoneKind tk = Tools.getTelephoneKind(info.telephone);
                        // Landline and toll-free numbers get their area from the dialing code;
                        // other numbers are treated as mobile and looked up by number.
                        if (tk == TelephoneKind.OUTSIDE_TELEPHONE || tk == TelephoneKind.TELE_800)
                        {
                            //固话
                            string telephoneArea = Tools.getTelephoneArea(info.telephone);
                            CityInfoDB cityInfoDB = new CityInfoDB();
                            CityInfoInfo cityInfo = new CityInfoInfo();
                            cityInfoDB.get(telephoneArea, cityInfo);
                            info.city_id = cityInfo.city_id;
                            info.province_id = cityInfo.province_id;
                        }
                        else
                        {
                            //手机
                            MobileAreaDB dt = new MobileAreaDB();
                            MobileAreaInfo ci = new MobileAreaInfo();
                            dt.get(info.telephone, ci);
                            info.city_id = ci.city_id;
                            info.province_id = ci.province_id;
                        }

                        dao.add(info);
                        // The id is read back by phone number so the window shows the stored
                        // record.
                        info.customer_id = dao.getCustomerIDByTelephone(info.telephone);

                    }
                }
                SampleDocking.TelephoneBusyCallForm current = form;
                if (current == null)
                {
                    form = new SampleDocking.TelephoneBusyCallForm();
                    form.add(info);
                    th = new Thread(this.open_dialog);
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();
                }
                else
                {
                    current.add(info);
                }
                NamePipe.DisconnectNamedPipe(hPipe);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
