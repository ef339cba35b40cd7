/*
 * Static socket helpers. One picks a local address that shares its first octet with a server host
 * string. The others read and write, directly on a Socket, the little-endian int and
 * length-prefixed ASCII layouts that MessageBlock uses. Each send starts an asynchronous BeginSend
 * and then blocks on the static sendDone event until SendCallback signals it, so sends behave
 * synchronously and all callers share that one event. Receives block: recvInt, and the payload
 * part of recvString, loop until the requested count arrives and report a zero-byte read as a
 * SocketException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace com.solvetec.crm.net
{
    public class NetTools
    {
        //通过与服务器相同的网段来计算客户端的IP
        public static string GetIP(string server_host)
        {
            int dot_index = server_host.IndexOf(".");
            if (dot_index == -1)
                return "127.0.0.1";
            string server_client_dir = server_host.Substring(0,dot_index);
            // The first address of the local host name is the default, returned as is when the
            // host has only one address.
            IPHostEntry ipHostEntry = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress ipAddress = ipHostEntry.AddressList[0];

            if (ipHostEntry.AddressList.Length > 1)
            {
                string ip_err = "";
                for (int i = 0; i < ipHostEntry.AddressList.Length; i++)
                {
                    ip_err = ipHostEntry.AddressList[i].ToString();
                    // Skips addresses with "::" after the first character, which excludes IPv6
                    // forms such as fe80::1.
                    if (ip_err.IndexOf("::") > 0)
                    {
                        continue;
                    }
                    string ip_client_dir = "";
                    int dot_err_index = ip_err.IndexOf(".");
                    if (dot_err_index != -1)
                        ip_client_dir = ip_err.Substring(0, dot_err_index);
                    if (ip_client_dir.Equals(server_client_dir))
                    {
                        // On a match, ip_err keeps that address; otherwise it is cleared, so a
                        // loop that ends with no match leaves it empty.
                        break;
                    }
                    else
                    {
                        ip_err = "";
                    }
                }
                // With no first-octet match, the code falls back to the first address that the
                // "::" test does not skip. If every address is skipped, ip_err ends up holding the
                // last address, and that address is returned.
                if (ip_err.Equals(""))
                {
                    for (int i = 0; i < ipHostEntry.AddressList.Length; i++)
                    {
                        ip_err = ipHostEntry.AddressList[i].ToString();
                        if (ip_err.IndexOf("::") > 0)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if (!ip_err.Equals(""))
                    return ip_err;
            }
            return ipAddress.ToString();
        }
        /// <summary>
        /// Auto-reset events: each Set releases one waiting WaitOne and then resets, pairing one
        /// callback with the sender blocked on it.
        /// </summary>
        private static AutoResetEvent sendDone = new AutoResetEvent(false);
        private static AutoResetEvent receiveDone = new AutoResetEvent(false);

        #region socket相关操作

        /// <summary>
        /// Completes the send and signals sendDone even when EndSend throws, so the waiting sender
        /// always resumes. Errors are only printed to the console and never reach the caller.
        /// </summary>
        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;

                int bytesSent = client.EndSend(ar);
                sendDone.Set();
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("SendCallback:=>ERROR " + ex.Message);
                sendDone.Set();
            }
        }
        /// <summary>
        /// Sends the int as 4 bytes least-significant first, the same layout as
        /// MessageBlock.add(int).
        /// </summary>
        public static void send(Socket s, int command_id)
        {	
            byte[] bytes = new byte[4]; 
	        bytes[0] = (byte)(command_id);	
	        bytes[1] = (byte)(command_id >> 8);	
	        bytes[2] = (byte)(command_id >> 16);	
	        bytes[3] = (byte)(command_id >> 24);	
	        s.BeginSend(bytes, 0, 4, System.Net.Sockets.SocketFlags.None, new AsyncCallback(SendCallback), s);	
	        sendDone.WaitOne();
        }

        /// <summary>
        /// Sends the first len bytes of b and returns only after the callback has fired.
        /// </summary>
        public static void send(Socket s, byte[] b, int len)
        {
            s.BeginSend(b, 0, len, SocketFlags.None, new AsyncCallback(SendCallback), s);
            sendDone.WaitOne();
        }
        public static void send(Socket s, byte[] b, int start, int len)
        {
            s.BeginSend(b, start, len, SocketFlags.None, new AsyncCallback(SendCallback), s);
            sendDone.WaitOne();
        }


        /// <summary>
        /// Sends a 4-byte length and then the ASCII bytes as two waited sends, matching
        /// MessageBlock.add(string) on the wire.
        /// </summary>
        public static void send(Socket s, string str)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);
	        send(s, bytes.Length);
	        s.BeginSend(bytes, 0, bytes.Length, System.Net.Sockets.SocketFlags.None, new AsyncCallback(SendCallback), s);	
	        sendDone.WaitOne();
        }

        /// <summary>
        /// Loops because Receive may return fewer bytes than requested. A return of 0 means the
        /// peer closed the connection, which is reported as ConnectionReset.
        /// </summary>
        private static void recvFull(Socket s, byte[] buf, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = s.Receive(buf, got, len - got, System.Net.Sockets.SocketFlags.None);
                if (n == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                got += n;
            }
        }

        /*接受int*/
        public static int recvInt(Socket s)
        {
            byte[] bytes = new byte[4]; 
	        recvFull(s, bytes, 4);
	        int i = System.BitConverter.ToInt32(bytes,0); 
	        return i;
        }

        public static uint recvUInt(Socket s)
        {
            byte[] bytes = new byte[4];
            s.Receive(bytes, 4, System.Net.Sockets.SocketFlags.None);
            uint i = System.BitConverter.ToUInt32(bytes, 0);
            return i;
        }

        /// <summary>
        /// Reads the same 20-byte header layout as MessageBlock.toEventHead, directly from the
        /// socket, and always returns 0.
        /// </summary>
        public static int recvHead(Socket s, EventHead head)
        {
            head.command_id = recvInt(s);
            head.version_id = recvInt(s);
            head.err_code = recvInt(s);
            head.need_response = recvInt(s);
            head.body_size = recvUInt(s);
            return 0;
        }

        /*接受string*/
        public static string recvString(Socket s)
        {
            // A length outside 1..1023 returns an empty string without reading the payload, which
            // leaves those bytes on the socket. The last received byte is left out of the string:
            // length 4 with 61 62 63 00 gives "abc", and length 1 gives an empty string.
            byte[] bytes = new byte[4];
            s.Receive(bytes, 4, System.Net.Sockets.SocketFlags.None);
            int len = System.BitConverter.ToInt32(bytes, 0);
            if (len > 0 && len < 1024)
            {
                if (len > 0)
                {
                    byte[] buf = new byte[len];
                    recvFull(s, buf, len);
                    if (len > 1)
                    {
                        ASCIIEncoding encoding = new ASCIIEncoding();
                        return encoding.GetString(buf, 0, len-1);
                    }
                    else
                        return "";
                }
                else
                    return "";
            }
            else
                return "";
        }
        #endregion
    }
}
