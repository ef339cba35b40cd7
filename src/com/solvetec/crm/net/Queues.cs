/*
 * Data holders for the socket protocol. StateObject carries a socket and the byte count of one
 * asynchronous receive. MessageQueue holds one received chunk and its used length. EventHead is
 * the 20-byte packet header, which toBytes serializes.
 */
namespace com.solvetec.crm.net
{
    public class StateObject
    {
        public System.Net.Sockets.Socket socket = null;  
        public int recvSize = 0;
    }


    public class MessageQueue
    {
        public byte[] mb = null;
        public int size = 0;

        public MessageQueue()
        {
            mb = null;
            size = 0;
        }
    }


    public class EventHead
    {
        public int command_id;
        public int version_id;
        public int err_code;
        public int need_response;
        public uint body_size;

        public EventHead()
        {
            command_id = 0;
            version_id = 0;
            err_code = 0;
            // The login sender also sets 1, marking that a reply is wanted.
            need_response = 1;
            body_size = 0;
        }
        /// <summary>
        /// Writes the five 32-bit fields in declaration order, least significant byte first. For
        /// example, command_id 2008 (0x7D8) becomes D8 07 00 00 in bytes 0-3, and body_size fills
        /// bytes 16-19.
        /// </summary>
        public byte[] toBytes()
        {
            byte[] ret = new byte[20];
            ret[0] = (byte)(command_id);
            ret[1] = (byte)(command_id >> 8);
            ret[2] = (byte)(command_id >> 16);
            ret[3] = (byte)(command_id >> 24);
            ret[4] = (byte)(version_id);
            ret[5] = (byte)(version_id >> 8);
            ret[6] = (byte)(version_id >> 16);
            ret[7] = (byte)(version_id >> 24);
            ret[8] = (byte)err_code;
            ret[9] = (byte)(err_code >> 8);
            ret[10] = (byte)(err_code >> 16);
            ret[11] = (byte)(err_code >> 24);
            ret[12] = (byte)need_response;
            ret[13] = (byte)(need_response >> 8);
            ret[14] = (byte)(need_response >> 16);
            ret[15] = (byte)(need_response >> 24);
            ret[16] = (byte)body_size;
            ret[17] = (byte)(body_size >> 8);
            ret[18] = (byte)(body_size >> 16);
            ret[19] = (byte)(body_size >> 24);

            return ret;
        }
    }
}
