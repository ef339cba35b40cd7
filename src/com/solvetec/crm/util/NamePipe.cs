using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace com.solvetec.crm.util
{
    public class SECURITY_ATTRIBUTES
    {
    }

    public class OVERLAPPED
    {
    }

    /// <summary>
    /// 命名管道：保留Win32的调用形式（句柄为IntPtr），由System.IO.Pipes实现
    /// </summary>
    public class NamePipe
    {
        public const int PIPE_ACCESS_DUPLEX = 0x00000003;
        public const int PIPE_TYPE_MESSAGE = 0x00000004;
        public const int PIPE_READMODE_MESSAGE = 0x00000002;
        public const int PIPE_WAIT = 0x00000000;
        public const int MAXINSTANCE = 255;
        public const int INVALID_HANDLE_VALUE = -1;
        public const uint GENERIC_WRITE = 0x40000000;
        public const int OPEN_EXISTING = 3;
        public const int FILE_ATTRIBUTE_NORMAL = 0x00000080;

        private static Dictionary<int, PipeStream> handles = new Dictionary<int, PipeStream>();
        private static Dictionary<string, NamedPipeClientStream> waited = new Dictionary<string, NamedPipeClientStream>();
        private static int next_handle = 100;

        //"\\.\pipe\name" 取 name
        private static string pipeName(string name)
        {
            int pos = name.LastIndexOf('\\');
            return pos >= 0 ? name.Substring(pos + 1) : name;
        }

        private static IntPtr add(PipeStream stream)
        {
            lock (handles)
            {
                int h = next_handle++;
                handles.Add(h, stream);
                return (IntPtr)h;
            }
        }

        private static PipeStream get(IntPtr h)
        {
            lock (handles)
            {
                PipeStream stream;
                handles.TryGetValue((int)h, out stream);
                return stream;
            }
        }

        public static IntPtr CreateNamedPipe(string name, int openMode, int pipeMode, uint maxInstances, int outBuf, int inBuf, int timeout, SECURITY_ATTRIBUTES sa)
        {
            try
            {
                return add(new NamedPipeServerStream(pipeName(name), PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.None, inBuf, outBuf));
            }
            catch (Exception)
            {
                return (IntPtr)INVALID_HANDLE_VALUE;
            }
        }

        public static bool ConnectNamedPipe(IntPtr hPipe, OVERLAPPED overlapped)
        {
            NamedPipeServerStream server = get(hPipe) as NamedPipeServerStream;
            if (server == null)
                return false;
            try
            {
                server.WaitForConnection();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool ReadFile(IntPtr hPipe, byte[] buffer, int size, ref int read, OVERLAPPED overlapped)
        {
            read = 0;
            PipeStream stream = get(hPipe);
            if (stream == null)
                return false;
            try
            {
                while (read < size)
                {
                    int n = stream.Read(buffer, read, size - read);
                    if (n <= 0)
                        break;
                    read += n;
                }
            }
            catch (IOException)
            {
            }
            return read == size;
        }

        public static bool ReadFile(IntPtr hPipe, byte[] buffer, int size, out int read, object overlapped)
        {
            read = 0;
            return ReadFile(hPipe, buffer, size, ref read, (OVERLAPPED)null);
        }

        public static bool WriteFile(IntPtr hPipe, byte[] buffer, int size, out int written, OVERLAPPED overlapped)
        {
            written = 0;
            PipeStream stream = get(hPipe);
            if (stream == null)
                return false;
            try
            {
                stream.Write(buffer, 0, size);
                stream.Flush();
                written = size;
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public static bool DisconnectNamedPipe(IntPtr hPipe)
        {
            NamedPipeServerStream server = get(hPipe) as NamedPipeServerStream;
            if (server == null || !server.IsConnected)
                return false;
            server.Disconnect();
            return true;
        }

        public static bool CloseHandle(IntPtr hPipe)
        {
            PipeStream stream;
            lock (handles)
            {
                if (!handles.TryGetValue((int)hPipe, out stream))
                    return false;
                handles.Remove((int)hPipe);
            }
            stream.Dispose();
            return true;
        }

        /// <summary>
        /// 等待管道可以连接；连接好的客户端留给随后的CreateFile
        /// </summary>
        public static bool WaitNamedPipe(string name, int timeout)
        {
            NamedPipeClientStream client = new NamedPipeClientStream(".", pipeName(name), PipeDirection.InOut);
            try
            {
                client.Connect(timeout < 0 ? Timeout.Infinite : timeout);
            }
            catch (Exception)
            {
                client.Dispose();
                return false;
            }
            lock (waited)
            {
                NamedPipeClientStream old;
                if (waited.TryGetValue(name, out old))
                    old.Dispose();
                waited[name] = client;
            }
            return true;
        }

        public static IntPtr CreateFile(string name, uint access, int share, SECURITY_ATTRIBUTES sa, int creation, int flags, IntPtr template)
        {
            NamedPipeClientStream client;
            lock (waited)
            {
                if (waited.TryGetValue(name, out client))
                    waited.Remove(name);
            }
            if (client == null)
            {
                client = new NamedPipeClientStream(".", pipeName(name), PipeDirection.InOut);
                try
                {
                    client.Connect(0);
                }
                catch (Exception)
                {
                    client.Dispose();
                    return (IntPtr)INVALID_HANDLE_VALUE;
                }
            }
            return add(client);
        }
    }
}
