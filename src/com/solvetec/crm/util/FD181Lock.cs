/*
 * Decides whether this machine may run the program and loads login, company and limit values,
 * either from a remote.cfg file in the current directory or, when that file is absent, from a
 * device found through the native FD181 library. Each device check follows one sequence: find the
 * device by a 16-character ID, open it into m_handle, verify a fixed super password, read 128
 * bytes at offset 0, and parse them with MessageBlock. A check passes only when an MD5 of selected
 * record fields, the device's DID and the ID equals an MD5 string stored in the same record.
 * Results are exposed through properties and also written into static BasicConfig fields.
 */
using System;
using System.IO;

using com.solvetec.crm.net;
using com.solvetec.crm.form;

namespace com.solvetec.crm.util
{
    public class FD181Lock
    {
        /// <summary>
        /// A 16-character ID, narrowed one char per byte to find and open the device, and also
        /// appended to existDog's hash input.
        /// </summary>
        private string _product_id = "CD371DF6A549FE38";

        private string _server_ip = "";
        private string _login_user = "";
        private string _login_pass = "";
        private string _company = "";

        /// <summary>
        /// Loaded from the license record with the two limits below; unlike them, it has no
        /// property.
        /// </summary>
        private int _version = 0;

        private int _function_limit = 0;
        private int _other_function_limit = 0;

        /// <summary>
        /// Native entry points take buffers as ref to their first byte, so callers pass ref arr[0]
        /// and must size each array for what the library reads or writes. The checks below treat 0
        /// from FindDev and VerifySuperPassword as failure, but 0 from DevRead and GetDID as
        /// success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181FindDev", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181FindDev(ref byte pPidData);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181OpenDev", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr FD181OpenDev(ref byte pPidData, short Index);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181DevWrite", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181DevWrite(IntPtr handle, short StartAdd, ref byte pWriteBuff, short nBuffLen);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181DevRead", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181DevRead(IntPtr handle, short StartAdd, ref byte pReadBuff, short nBuffLen);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181LedOpen", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181LedOpen(IntPtr handle);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181LedClose", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181LedClose(IntPtr handle);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181GetDID", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181GetDID(IntPtr handle, ref byte pDidData);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181VerifySuperPassword", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181VerifySuperPassword(IntPtr handle, ref byte pSuperPassword, short nLen);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181VerifyUserPassword", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181VerifyUserPassword(IntPtr handle, ref byte pUserPassword, short nLen);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181SetSuperPassword", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181SetSuperPassword(IntPtr handle, ref byte pSuperPassword, short nLen);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181SetUserPassword", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181SetUserPassword(IntPtr handle, ref byte pUserPassword, short nLen);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181SetAuthorityData", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181SetAuthorityData(IntPtr handle, short SuperNum, short UserNum, byte RWSwitch);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181GetAuthorityData", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181GetAuthorityData(IntPtr handle, ref byte pRWSwitch);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181SetDispInfo", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181SetDispInfo(IntPtr handle, ref byte pDispData, short nLen);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181GetPID", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181GetPID(IntPtr handle, ref byte pPidData);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181SetPID", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181SetPID(IntPtr handle, ref byte pProductPassword, short nBuffLen, ref byte pPidData);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181CloseDev", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181CloseDev(IntPtr handle);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181GetRand", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern uint FD181GetRand(IntPtr handle);

        [System.Runtime.InteropServices.DllImport("FD181.dll", EntryPoint = "FD181ChkCalc", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short FD181ChkCalc(IntPtr handle,byte ucModuleNo,ref byte pucInParaBuf8,ref byte pucOutParaBuf8);
        public bool existDog()
        {
            // When remote.cfg exists, it decides the result and the device is never consulted.
            string cfgFile = LoginServlet.getInstance().CurrentDirectory + "\\remote.cfg";
            if (System.IO.File.Exists(cfgFile))
            {
                System.IO.FileStream fs = new System.IO.FileStream(cfgFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                if (!fs.CanRead)
                {
                    return false;
                }
                int len = (int)fs.Length;
                byte[] buf = new byte[len];
                fs.Read(buf, 0, len);
                fs.Close();

                // The file uses MessageBlock's layout: an ASCII string read only to skip it, the
                // user, the password, a UTF-8 company string, then an Int64 and three ints.
                MessageBlock block = new MessageBlock(buf, len);
                string header_str = block.getString();
                // The server address here is assigned directly rather than parsed from the file.
                _server_ip = "203.0.113.6";
                _login_user = block.getString();
                _login_pass = block.getString();
                _company = block.getCSharpUtf8String();
                // The company string is published globally before the check below, so it stays set
                // even when that check fails.
                BasicConfig.CUSTOMER_NAME = _company;

                string mac_addr = Tools.getMacAddress();
                // The file is accepted only when the machine's MAC address, as Tools.getMacAddress
                // formats it, equals the stored company string. A file made for another machine
                // shows the error dialog and returns false.
                if (!mac_addr.Equals(BasicConfig.CUSTOMER_NAME))
                {
                    CrmMessageBox.Show("对不起，你的机器不是合法的使用者，请联系软件商发布许可！", "错误提示窗口", System.Windows.Forms.MessageBoxButtons.OK);
                    return false;
                }

                // The Int64 is read only to step past its 8 bytes to the limits.
                Int64 dog_id = block.getInt64();
                _function_limit = block.getInt();
                _other_function_limit = block.getInt();
                _version = block.getInt();
                return true;
            }
            // Each char is narrowed to one byte, turning the 16-character ID into the 16-byte
            // buffer FindDev expects.
            byte[] pdata = new Byte[16];
            char[] wc = _product_id.ToCharArray();
            for (int i = 0; i < 16; i++)
            {
                pdata[i] = (byte)wc[i];
            }
            int code = FD181FindDev(ref pdata[0]);
            if (code == 0)
            {
                return false;
            }
            
            
            // Opens device index 0 with the same ID; later native calls in this method use
            // m_handle.
            m_handle = FD181OpenDev(ref pdata[0], 0);

            // 验证super password口令
            string super_password = "<SUPER_PASSWORD>";
            byte[] super_b = new Byte[16];
            char[] super_pass = super_password.ToCharArray();
            // super_len is the character count, passed so the library reads only that many bytes
            // of the 16-byte buffer.
            short super_len = (short)super_pass.Length;
            for (int i = 0; i < super_len; i++)
            {
                super_b[i] = (byte)super_pass[i];
            }
            m_st = FD181VerifySuperPassword(m_handle, ref super_b[0], super_len);
            if (m_st == 0)
            {
                return false;
            }

            // 读扩展区数据
            byte[] by = new byte[129];
            // The license record is the 128 bytes starting at offset 0.
            short nOffsetStart = 0;
            short nBuffLen = 128;
            m_st = FD181DevRead(m_handle, nOffsetStart, ref by[0], nBuffLen);
            if (m_st != 0)
            {
                return false;
            }

            // Record layout: a server string that the next line overrides, the user, the password,
            // a UTF-8 company string, an Int64, three ints, and then the expected MD5 text.
            MessageBlock mb = new MessageBlock(by, nBuffLen);
            _server_ip = mb.getString();
            _server_ip = "203.0.113.6";
            _login_user = mb.getString();
            _login_pass = mb.getString();
            _company = mb.getCSharpUtf8String();
            BasicConfig.CUSTOMER_NAME = _company;


            Int64 dog_number = mb.getInt64();
            _function_limit = mb.getInt();
            _other_function_limit = mb.getInt();
            _version = mb.getInt();
            string md5_content = mb.getString();
            // If GetDID fails, did stays empty and the hash is computed without it.
            string did = "";
            // Get DID

            byte[] btDID = new byte[12];
            m_st = FD181GetDID(m_handle, ref btDID[0]);
            if (m_st == 0)
            {
                did = byteTostring(btDID, 12);
            }

            // The hash input is user + password + DID text + product ID, joined without
            // separators. Only an exact string match with the stored MD5 text passes, so its
            // letter case must match what Tools.GetMD5Hash produces.
            string content = _login_user + _login_pass + did+_product_id;
            string md5 = Tools.GetMD5Hash(content);
            if (!md5_content.Equals(md5))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same device sequence for a second ID. Its record holds a key string, an Int64
        /// and the MD5 text, and the hash covers key + DID + ID. On success the key becomes
        /// BasicConfig.ENCRYPT_DB_KEY and the device is closed.
        /// </summary>
        public bool has_export_dog()
        {
            string export_dog_id = "3739801A5C395E57";
            byte[] pdata = new Byte[16];
            char[] wc = export_dog_id.ToCharArray();
            for (int i = 0; i < 16; i++)
            {
                pdata[i] = (byte)wc[i];
            }
            int code = FD181FindDev(ref pdata[0]);
            if (code == 0)
            {
                return false;
            }
            m_handle = FD181OpenDev(ref pdata[0], 0);

            // 验证super password口令
            string super_password = "<SUPER_PASSWORD>";
            byte[] super_b = new Byte[16];
            char[] super_pass = super_password.ToCharArray();
            short super_len = (short)super_pass.Length;
            for (int i = 0; i < super_len; i++)
            {
                super_b[i] = (byte)super_pass[i];
            }
            m_st = FD181VerifySuperPassword(m_handle, ref super_b[0], super_len);
            if (m_st == 0)
            {
                return false;
            }


            // 读扩展区数据
            byte[] by = new byte[129];
            short nOffsetStart = 0;
            short nBuffLen = 128;
            m_st = FD181DevRead(m_handle, nOffsetStart, ref by[0], nBuffLen);
            if (m_st != 0)
            {
                return false;
            }

            MessageBlock mb = new MessageBlock(by, nBuffLen);
            // The Int64 is read only to reach the MD5 field that follows it.
            string ende_key = mb.getString();
            Int64 dog_number = mb.getInt64();
            string md5_content = mb.getString();

            string did = "";
            // Get DID

            byte[] btDID = new byte[12];
            m_st = FD181GetDID(m_handle, ref btDID[0]);
            if (m_st == 0)
            {
                did = byteTostring(btDID, 12);
            }

            // The ID string appears both in the hash input and as the search ID, so a record only
            // verifies on a device opened with this ID.
            string content = ende_key + did + export_dog_id;
            string md5 = Tools.GetMD5Hash(content);
            if (!md5_content.Equals(md5))
            {
                return false;
            }
            // The global key is set only after the hash matches; on any earlier failure it keeps
            // its previous value.
            BasicConfig.ENCRYPT_DB_KEY = ende_key;
            m_st = FD181CloseDev(m_handle);
            return true;
        }

        /// <summary>
        /// Check for a third device ID, whose record holds a key, a telephone string and the MD5
        /// text. The hash covers key + DID + ID + telephone, and success also sets
        /// BasicConfig.HAS_ADMIN_SOFTWARE_DOG.
        /// </summary>
        public bool has_admin_dog()
        {
            string admin_dog_id = "3B318E7FBF41468A";
            byte[] pdata = new Byte[16];
            char[] wc = admin_dog_id.ToCharArray();
            for (int i = 0; i < 16; i++)
            {
                pdata[i] = (byte)wc[i];
            }
            int code = FD181FindDev(ref pdata[0]);
            if (code == 0)
            {
                return false;
            }

            m_handle = FD181OpenDev(ref pdata[0], 0);

            // 验证super password口令
            string super_password = "<SUPER_PASSWORD>";
            byte[] super_b = new Byte[16];
            char[] super_pass = super_password.ToCharArray();
            short super_len = (short)super_pass.Length;
            for (int i = 0; i < super_len; i++)
            {
                super_b[i] = (byte)super_pass[i];
            }
            m_st = FD181VerifySuperPassword(m_handle, ref super_b[0], super_len);
            if (m_st == 0)
            {
                return false;
            }


            // 读扩展区数据
            byte[] by = new byte[129];
            short nOffsetStart = 0;
            short nBuffLen = 128;
            m_st = FD181DevRead(m_handle, nOffsetStart, ref by[0], nBuffLen);
            if (m_st != 0)
            {
                return false;
            }

            MessageBlock mb = new MessageBlock(by, nBuffLen);
            string ende_key = mb.getString();
            string admin_telephone = mb.getString();
            string md5_content = mb.getString();

            string did = "";
            // Get DID

            byte[] btDID = new byte[12];
            m_st = FD181GetDID(m_handle, ref btDID[0]);
            if (m_st == 0)
            {
                did = byteTostring(btDID, 12);
            }

            // The stored telephone is part of the hash, so changing it in the record without a
            // matching MD5 makes the check fail.
            string content = ende_key + did + admin_dog_id + admin_telephone;
            string md5 = Tools.GetMD5Hash(content);
            if (!md5_content.Equals(md5))
            {
                return false;
            }

            BasicConfig.ENCRYPT_DB_KEY = ende_key;
            BasicConfig.HAS_ADMIN_SOFTWARE_DOG = true;
            m_st = FD181CloseDev(m_handle);
            return true;
        }

        /// <summary>
        /// Repeats has_admin_dog's read and hash check. On success it sets only the global key, not
        /// the admin flag.
        /// </summary>
        public bool check_admin_dog(string par_telephone)
        {
            string admin_dog_id = "3B318E7FBF41468A";
            byte[] pdata = new Byte[16];
            char[] wc = admin_dog_id.ToCharArray();
            for (int i = 0; i < 16; i++)
            {
                pdata[i] = (byte)wc[i];
            }
            int code = FD181FindDev(ref pdata[0]);
            if (code == 0)
            {
                return false;
            }

            m_handle = FD181OpenDev(ref pdata[0], 0);

            // 验证super password口令
            string super_password = "<SUPER_PASSWORD>";
            byte[] super_b = new Byte[16];
            char[] super_pass = super_password.ToCharArray();
            short super_len = (short)super_pass.Length;
            for (int i = 0; i < super_len; i++)
            {
                super_b[i] = (byte)super_pass[i];
            }
            m_st = FD181VerifySuperPassword(m_handle, ref super_b[0], super_len);
            if (m_st == 0)
            {
                return false;
            }


            // 读扩展区数据
            byte[] by = new byte[129];
            short nOffsetStart = 0;
            short nBuffLen = 128;
            m_st = FD181DevRead(m_handle, nOffsetStart, ref by[0], nBuffLen);
            if (m_st != 0)
            {
                return false;
            }

            MessageBlock mb = new MessageBlock(by, nBuffLen);
            string ende_key = mb.getString();
            string admin_telephone = mb.getString();
            string md5_content = mb.getString();

            string did = "";
            // Get DID

            byte[] btDID = new byte[12];
            m_st = FD181GetDID(m_handle, ref btDID[0]);
            if (m_st == 0)
            {
                did = byteTostring(btDID, 12);
            }

            // Uses the same hash input as has_admin_dog, built from the telephone stored on the
            // device.
            string content = ende_key + did + admin_dog_id + admin_telephone;
            string md5 = Tools.GetMD5Hash(content);
            if (!md5_content.Equals(md5))
            {
                return false;
            }

            BasicConfig.ENCRYPT_DB_KEY = ende_key;
            m_st = FD181CloseDev(m_handle);
            return true;
        }

        /// <summary>
        /// These properties return whatever the last existDog call stored. A failed call can leave
        /// them partly filled; for example, a MAC mismatch occurs after the user and password have
        /// been set.
        /// </summary>
        public string server_ip
        {
            get { return _server_ip; }
        }
        public string login_user
        {
            get { return _login_user; }
        }
        public string login_pass
        {
            get { return _login_pass; }
        }
        public int function_limit
        {
            get { return _function_limit; }
        }
        public int other_function_limit
        {
            get { return _other_function_limit; }
        }
        /// <summary>
        /// Builds a string with one char per byte, stopping at the first zero byte or after len
        /// bytes; for example, 41 42 00 43 with len 4 gives "AB".
        /// </summary>
        public string byteTostring(byte[] byTemp, int len)
        {
            string strRet = "";
            for (int i = 0; i < len; i++)
            {
                if (byTemp[i] == 0)
                {
                    break;
                }
                strRet += string.Format("{0}", (char)byTemp[i]);  
            }
            return strRet;
        }
         /// <summary>
         /// Status of the last native call and the handle of the opened device. All checks on this
         /// instance share them, and each check overwrites both.
         /// </summary>
         private short m_st=0;
         private IntPtr m_handle =(IntPtr)0;
    }
}
