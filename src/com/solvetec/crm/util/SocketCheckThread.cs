using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Sends a heartbeat to the server every 8 seconds and reconnects when sending fails.
    /// </summary>
    public class SocketCheckThread
    {
        public void ThreadProc()
        {
            TimeSpan tsp = new TimeSpan(0,0,8);
            while (true)
            {
                Socket client = RunContext.getInstance().client;
                // There is no link yet, so it waits for the next round.
                if (client == null)
                {
                    System.Threading.Thread.Sleep(tsp);
                    continue;
                }
                try
                {
                    com.solvetec.crm.net.EventHead head = new com.solvetec.crm.net.EventHead();
                    head.command_id = (int)CrmEvent.HEARTBEAT_EVENT;
                    head.version_id = 1;
                    head.need_response = 0;

                    int len = 4;

                    // Body is the 4-byte length field plus the 4-byte user id: 8 bytes.
                    head.body_size = 4 + (uint)len;

                    MessageBlock mb = new MessageBlock(head.body_size);
                    mb.add(len);

                    mb.add(RunContext.getInstance().user.user_id);
                    // The header is always sent as 20 bytes, followed by the body.
                    NetTools.send(client, head.toBytes(), 20);
                    NetTools.send(client, mb.toBytes(), (int)(head.body_size));
                }
                catch (Exception)
                {
                    try
                    {
                        // Reconnect errors are swallowed so the loop keeps running and tries again
                        // after the next sleep.
                        RunContext.getInstance().reconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
                System.Threading.Thread.Sleep(tsp);
            }
        }
    }
}
