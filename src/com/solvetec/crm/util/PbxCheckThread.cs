/*
 * Listens on the named pipe dail_pipe for incoming calls; each message gives a customer id, a
 * telephone number and a fax text. An unknown caller (id 0) with both telephone and fax set
 * becomes a new customer when the extension taken from the fax text is configured for
 * auto-creation. Its area fields are looked up by telephone kind, and its id is re-read from the
 * database. Every call, created or not, is then added to a single CustomerCallForm, shown modally
 * on its own STA thread and set to null when closed, so the next call opens a new form.
 */
using System;
using SampleDocking;
using System.Windows.Forms;
using com.solvetec.crm.net;
using com.solvetec.crm.cache;
using System.Threading;

namespace com.solvetec.crm.util
{
    public class PbxCheckThread
    {
        private const int BUFFER_SIZE = 4096;

        CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Shared with the dialog thread; null means no call dialog is open, and open_dialog sets
        /// it back to null after ShowDialog returns.
        /// </summary>
        private CustomerCallForm form;
        private Thread th;

        private void open_dialog()
        {
            form.ShowDialog();
            
            form = null;
        }

        public void ThreadProc()
        {
            TimeSpan timeout = new TimeSpan(0, 0, 60);
            IntPtr m_hPipe = NamePipe.CreateNamedPipe("\\\\.\\pipe\\dail_pipe", 
                                                     NamePipe.PIPE_ACCESS_DUPLEX, 
                                                     NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE | NamePipe.PIPE_WAIT,
                                                     NamePipe.MAXINSTANCE, 
                                                     BUFFER_SIZE, 
                                                     BUFFER_SIZE, 
                                                     0, 
                                                     null);
            if ((int)m_hPipe == NamePipe.INVALID_HANDLE_VALUE)
            {
                Console.WriteLine("create named pipe error");
                return;
            }
            else
                Console.WriteLine("create named pipe success");

            while (NamePipe.ConnectNamedPipe(m_hPipe, null))
            {
                Console.WriteLine("ConnectNamedPipe success");

                byte[] pfile = new byte[4];
                int readBytes = 0;
                NamePipe.ReadFile(m_hPipe, pfile, 4, out readBytes, null);
                int block_size = BitConverter.ToInt32(pfile, 0);
                // Lengths below 0 or above 4096 disconnect the client without reading the body.
                if (block_size < 0 || block_size > BUFFER_SIZE)
                {
                    NamePipe.DisconnectNamedPipe(m_hPipe);
                    continue;
                }
                byte[] send_buffer = new byte[block_size];
                NamePipe.ReadFile(m_hPipe, send_buffer, block_size, out readBytes, null);
                MessageBlock block = new MessageBlock(send_buffer, block_size);

                com.solvetec.crm.bean.CustomerInfo client_info = new com.solvetec.crm.bean.CustomerInfo();

                // Read order matters: an int id comes first, then the telephone and fax strings.
                client_info.customer_id = block.getInt();
                client_info.telephone = block.getCSharpUtf8String();
                client_info.fax = block.getCSharpUtf8String();
                logutils.AppLog.log("收到来电："+client_info.telephone);

                //添加：根据 fax 中的分机号来自动创建客户，默认规则。
                if (client_info.customer_id == 0 && !client_info.telephone.Equals("") && !client_info.fax.Equals(""))//新来电
                {
                    String extension_number = "";
                     // Drops the first four characters when the fax text is longer than four:
                     // 80011234 gives 1234, while 123 and 8001 are used whole.
                     if(client_info.fax.Length > 4)
                        extension_number = client_info.fax.Substring(4);
                    else
                        extension_number = client_info.fax; 

                     // Only an extension that IndexOf finds in the configured auto-create value
                     // leads to a new customer; otherwise the call is shown with id 0.
                     if(Config.NEW_CUSTOMER_AUTO_CREATE_TELEPHONES.IndexOf(extension_number) != -1)
                     {
                         //自动创建客户
                         com.solvetec.crm.dao.CustomerDB customerDB = new com.solvetec.crm.dao.CustomerDB();
                                                  
                         // The new customer is owned by and assigned to the logged-in user and
                         // takes that user's group.
                         client_info.first_user_id = RunContext.getInstance().user.user_id;
                         client_info.current_user_id = RunContext.getInstance().user.user_id;
                         client_info.group_id = RunContext.getInstance().user.group_id;
                         client_info.source_id = Config.NEW_CUSTOMER_DEFAULT_SOURCE_ID;
                         // The name is the configured prefix plus the current time as HHmmss, so
                         // two calls in the same second get the same name.
                         client_info.customer_name = Config.NEW_CUSTOMER_DEFAULT_RULE_PREFIX+System.DateTime.Now.ToString("HHmmss");
                         TelephoneKind teleKind = Tools.getTelephoneKind(client_info.telephone);
                         // Landlines outside the area and invalid numbers are resolved through
                         // their area code in CityInfoDB, and mobiles through the full number in
                         // MobileAreaDB; other kinds get no city or province here.
                         if (teleKind == TelephoneKind.OUTSIDE_TELEPHONE || teleKind == TelephoneKind.INVALID)
                         {

                             String mobile_area = Tools.getTelephoneArea(client_info.telephone);
                             com.solvetec.crm.dao.CityInfoDB cityInfoDB = new com.solvetec.crm.dao.CityInfoDB();
                             com.solvetec.crm.bean.CityInfoInfo cityInfoInfo = new com.solvetec.crm.bean.CityInfoInfo();
                             cityInfoDB.get(mobile_area, cityInfoInfo);

                             client_info.city_id = cityInfoInfo.city_id;
                             client_info.province_id = cityInfoInfo.province_id;

                         }
                         else if (teleKind == TelephoneKind.LOCAL_MOBILE || teleKind == TelephoneKind.OUTSIDE_MOBILE)
                         {
                             com.solvetec.crm.dao.MobileAreaDB mobileDB = new com.solvetec.crm.dao.MobileAreaDB();
                             com.solvetec.crm.bean.MobileAreaInfo mobileInfo = new com.solvetec.crm.bean.MobileAreaInfo();

                             mobileDB.get(client_info.telephone, mobileInfo);

                             client_info.city_id = mobileInfo.city_id;
                             client_info.province_id = mobileInfo.province_id;
                         }
                         else
                         {
                             //客服电话，没有归属地
                         }

                         customerDB.add(client_info);

                         //再取得一次ID 值。
                         client_info.customer_id = customerDB.getCustomerIDByTelephone(client_info.telephone);

                     }
                    
                }

                if (form == null)
                {
                    form = new CustomerCallForm();
                    form.add(client_info);

                    // STA is required for the Windows Forms dialog; the pipe loop continues at
                    // once and adds later calls to the open form.
                    th = new Thread(new ThreadStart(open_dialog));
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();
                
                }
                else
                {
                    form.add(client_info);
                }

                //用 DisconnectNameadPipe来关闭管道。
                NamePipe.DisconnectNamedPipe(m_hPipe);
            }
            NamePipe.CloseHandle(m_hPipe);
        }
    }
}
