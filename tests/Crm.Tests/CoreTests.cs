using System.Net;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using Xunit;

namespace Crm.Tests
{
    public class FramingTests
    {
        [Fact]
        public void FrameSentByNetToolsReadsBackFieldByField()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.Connect((IPEndPoint)listener.LocalEndpoint);
            Socket server = listener.AcceptSocket();

            MessageBlock body = new MessageBlock();
            body.add(0);
            body.add("13912345678");
            body.add(42);
            body.addUtf8("客户");
            EventHead head = new EventHead();
            head.command_id = (int)CrmEvent.DAIL_EVENT;
            head.version_id = 3;
            head.need_response = 0;
            head.body_size = (uint)body.ptr();
            NetTools.send(client, head.toBytes(), 20);
            NetTools.send(client, body.toBytes(), body.ptr());

            EventHead got = new EventHead();
            NetTools.recvHead(server, got);
            byte[] buf = new byte[got.body_size];
            int read = 0;
            while (read < buf.Length)
                read += server.Receive(buf, read, buf.Length - read, SocketFlags.None);
            MessageBlock mb = new MessageBlock(buf, buf.Length);

            Assert.Equal(1001, got.command_id);
            Assert.Equal(3, got.version_id);
            Assert.Equal(0, got.need_response);
            Assert.Equal(0, mb.getInt());
            Assert.Equal("13912345678", mb.getString());
            Assert.Equal(42, mb.getInt());
            Assert.Equal("客户", mb.getUtf8String());
            Assert.False(mb.canRead());
            client.Close();
            server.Close();
            listener.Stop();
        }

        [Fact]
        public void HeadBytesReadBackThroughMessageBlock()
        {
            EventHead head = new EventHead();
            head.command_id = 2010;
            head.version_id = 1;
            head.err_code = -5;
            head.need_response = 1;
            head.body_size = 70000;
            EventHead got = new EventHead();
            new MessageBlock(head.toBytes(), 20).toEventHead(got);
            Assert.Equal(2010, got.command_id);
            Assert.Equal(-5, got.err_code);
            Assert.Equal(1, got.need_response);
            Assert.Equal(70000u, got.body_size);
        }
    }

    public class ToolsTests
    {
        [Theory]
        [InlineData("13912345678", TelephoneKind.LOCAL_MOBILE)]
        [InlineData("013912345678", TelephoneKind.OUTSIDE_MOBILE)]
        [InlineData("87654321", TelephoneKind.LOCAL_TELEPHONE)]
        [InlineData("01087654321", TelephoneKind.OUTSIDE_TELEPHONE)]
        [InlineData("010-87654321", TelephoneKind.OUTSIDE_TELEPHONE_ATTACH_LINE)]
        [InlineData("4001234567", TelephoneKind.TELE_400)]
        [InlineData("8001234567", TelephoneKind.TELE_800)]
        [InlineData("12ab", TelephoneKind.INVALID)]
        [InlineData("", TelephoneKind.INVALID)]
        public void TelephoneKindOfEachNumber(string telephone, TelephoneKind kind)
        {
            Assert.Equal(kind, Tools.getTelephoneKind(telephone));
        }

        [Fact]
        public void EncryptedTelephoneRoundTrips()
        {
            string token = Tools.encryptTelephone("13912345678");
            Assert.NotEqual("13912345678", token);
            Assert.True(Tools.isEncryptTelephone(token));
            Assert.False(Tools.isEncryptTelephone("13912345678"));
            Assert.Equal("13912345678", Tools.decryptTelephone(token));
        }

        [Theory]
        [InlineData(60, "1分")]
        [InlineData(3600, "1小时")]
        [InlineData(3725, "1小时2分5秒")]
        public void TimeDescribeCarriesWholeUnits(int seconds, string text)
        {
            Assert.Equal(text, Tools.getTimeDescribe(seconds));
        }
    }

    public class ConnectionPoolTests
    {
        [Fact]
        public void PooledConnectionQueriesTheDatabase()
        {
            MySqlConnection conn = InitServlet.getMySqlConnection();
            try
            {
                MySqlCommand cmd = new MySqlCommand("select database()", conn);
                Assert.Equal("crmdb", cmd.ExecuteScalar());
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }
    }
}
