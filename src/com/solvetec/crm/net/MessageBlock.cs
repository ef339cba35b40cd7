/*
 * A growable byte buffer with one cursor that writes values in a length-prefixed, little-endian
 * layout and reads the same layout back. Writers call need before copying and then advance _ptr,
 * and need grows the array in steps of at least ALLOC_SIZE. Readers advance the same _ptr, so
 * reading starts wherever the cursor currently stands; rewind with resetPtr, or build a new block
 * from the bytes, before parsing what was written. Strings and byte arrays are stored as a 4-byte
 * length followed by the payload. Readers return 0, an empty string or null instead of throwing
 * when the cursor is at the end or a stored length does not fit.
 */
using System;
using System.Text;

namespace com.solvetec.crm.net
{
    public class MessageBlock
    {
        /// <summary>
        /// The backing array. Its length equals total_len after every constructor and resize, and
        /// bytes past _ptr are zeros or data left from earlier writes.
        /// </summary>
        private byte[] _b = null;
        private uint total_len = 0;
        /// <summary>
        /// Minimum growth step for need, so a series of small writes does not reallocate the array
        /// each time.
        /// </summary>
        private int ALLOC_SIZE = 512;
        /// <summary>
        /// The single cursor shared by writers and readers: the offset of the next byte to write or
        /// read.
        /// </summary>
        private int _ptr;

        public int ptr()
        {
            return _ptr;
        }

        public void resetPtr()
        {
            _ptr = 0;
        }
        
        /// <summary>
        /// Returns the live backing array, not a copy, so its length is the capacity rather than
        /// the amount written; ptr() gives the written length.
        /// </summary>
        public byte[] toBytes()
        {
            return _b;
        }

        public MessageBlock()
        {
            int size = ALLOC_SIZE;
            _b = new byte[size];
            _ptr = 0;
            total_len = (uint)size;
        }

        /// <summary>
        /// Makes room for size more bytes at _ptr. A request larger than ALLOC_SIZE grows the array
        /// to exactly _ptr + size; otherwise it grows to _ptr + ALLOC_SIZE. For example, with
        /// capacity 512, _ptr at 510 and need(4), the array grows to 1022.
        /// </summary>
        public void need(int size)
        {
            if ((_ptr + size) > total_len)
            {
                if (size > ALLOC_SIZE)
                    resize(_ptr + size);
                else
                    resize(_ptr + ALLOC_SIZE);
            }
        }

        /// <summary>
        /// Reallocates to size bytes and keeps the first total_len bytes. It copies total_len
        /// bytes, so size must be at least total_len. need only calls this when _ptr + size exceeds
        /// total_len, and _ptr + ALLOC_SIZE is then larger still, so the condition holds on that
        /// path. The data passes through a temporary array before landing in the new one.
        /// </summary>
        public void resize(int size)
        {
            // A null array is allocated fresh and the cursor is rewound, because there is no
            // content to keep.
            if (_b == null)
            {
                _b = new byte[size];
                _ptr = 0;
                total_len = (uint)size;
            }
            else
            {
                byte[] oldBytes = new byte[size];
                System.Buffer.BlockCopy(_b, 0, oldBytes, 0, (int)total_len);
                _b = null;
                _b = new byte[size];
                System.Buffer.BlockCopy(oldBytes, 0, _b, 0, (int)total_len);
                oldBytes = null;
                total_len = (uint)size;
            }
        }

        public MessageBlock(uint len)
        {
            _b = new byte[len];
            _ptr = 0;
            total_len = len;
        }

        public MessageBlock(int len)
        {
            _b = new byte[len];
            _ptr = 0;
            total_len = (uint)len;
        }

        /// <summary>
        /// Copies the first len bytes of bs, so later changes to bs do not affect the block;
        /// reading starts at offset 0.
        /// </summary>
        public MessageBlock(byte[] bs, int len)
        {
            _b = new byte[len];
            System.Buffer.BlockCopy(bs, 0, _b, 0, len);
            _ptr = 0;
            total_len = (uint)len;
        }

        /// <summary>
        /// Same as the constructor above, but the copy starts at offset start in bs.
        /// </summary>
        public MessageBlock(byte[] bs, int start, int len)
        {
            _b = new byte[len];
            System.Buffer.BlockCopy(bs, start, _b, 0, len);
            _ptr = 0;
            total_len = (uint)len;
        }

        /// <summary>
        /// Writes an ASCII string as a 4-byte little-endian length followed by its bytes, with no
        /// terminator. For example, "ab" is stored as 02 00 00 00 61 62. Under Encoding.ASCII,
        /// characters outside ASCII become '?'.
        /// </summary>
        public void add(string str)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);
            // Space for both the prefix and the payload is reserved before the prefix is written,
            // so the BlockCopy below stays in bounds.
            need(4 + bytes.Length);
            add(bytes.Length);
            System.Buffer.BlockCopy(bytes, 0, _b, _ptr, bytes.Length);
            _ptr += bytes.Length;
        }

        /// <summary>
        /// BitConverter uses the machine's byte order. The 4 float bytes go through add(byte[]),
        /// which gives them their own 4-byte length prefix, so one float takes 8 bytes in the
        /// buffer.
        /// </summary>
        public void addFloat(float val)
        {
            byte[] bytes = System.BitConverter.GetBytes(val);
            need(bytes.Length);
            add(bytes);
        }

        /// <summary>
        /// As with addFloat, the 8 double bytes get a length prefix, so one double takes 12 bytes.
        /// </summary>
        public void addDouble(double val)
        {
            byte[] bytes = System.BitConverter.GetBytes(val);
            need(bytes.Length);
            add(bytes);
        }


        /// <summary>
        /// Reads what addFloat writes, a length-prefixed block. It returns 0 at the end of data, or
        /// when the stored length is zero, negative or runs past the end.
        /// </summary>
        private float getFloat()
        {
            if (!canRead())
                return 0.0f;
            byte[] b = readBytes();
            if (b == null)
                return 0.0f;

            float val = System.BitConverter.ToSingle(b, 0);
            return val;
        }
        public double getDouble()
        {
            if (!canRead())
                return 0;
            byte[] b = readBytes();
            if (b == null)
                return 0;

            double val = 0;
            try
            {
                val = System.BitConverter.ToDouble(b, 0);
            }
            catch (Exception)
            {
            }
            return val;
        }

        /// <summary>
        /// Writes a 4-byte length and then the raw bytes; an empty array writes only the prefix 00
        /// 00 00 00.
        /// </summary>
        public void add(byte[] bytes)
        {
            need(bytes.Length + 4);
            int len = bytes.Length;
            add(len);
            System.Buffer.BlockCopy(bytes, 0, _b, _ptr, bytes.Length);
            _ptr += bytes.Length;
        }

        /// <summary>
        /// Writes 8 bytes least-significant first whatever the machine's byte order, with no length
        /// prefix; for example, 0x0102030405060708 is stored as 08 07 06 05 04 03 02 01.
        /// </summary>
        public void addInt64(Int64 command_id)
        {
            need(8);
            byte[] bytes = new byte[8];
            bytes[0] = (byte)(command_id);
            bytes[1] = (byte)(command_id >> 8);
            bytes[2] = (byte)(command_id >> 16);
            bytes[3] = (byte)(command_id >> 24);
            bytes[4] = (byte)(command_id >> 32);
            bytes[5] = (byte)(command_id >> 40);
            bytes[6] = (byte)(command_id >> 48);
            bytes[7] = (byte)(command_id >> 56);
            System.Buffer.BlockCopy(bytes, 0, _b, _ptr, 8);
            _ptr += 8;
        }

        /// <summary>
        /// Reads 8 bytes with BitConverter, which matches addInt64's layout on little-endian
        /// machines. canRead only confirms that one byte remains, and BlockCopy throws if fewer
        /// than 8 are left.
        /// </summary>
        public Int64 getInt64()
        {
            if (!canRead())
                return 0;

            Int64 command_id = 0;
            byte[] bytes = new byte[8];
            System.Buffer.BlockCopy(_b, _ptr, bytes, 0, 8);
            command_id = System.BitConverter.ToInt64(bytes, 0);
            _ptr += 8;

            return command_id;
        }

        /// <summary>
        /// Reads a 4-byte length and then that many bytes. For a zero, negative or overlong length
        /// it returns null, and the cursor stays just past the length prefix.
        /// </summary>
        public byte[] readBytes()
        {
            int len = getInt();
            if (len > 0 && (len + _ptr) <= total_len)
            {
                byte[] bytes = new byte[len];
                System.Buffer.BlockCopy(_b, _ptr, bytes, 0, len);
                _ptr += len;
                return bytes;
            }
            return null;
        }

        /// <summary>
        /// Returns the same value as ptr().
        /// </summary>
        public int getOffset()
        {
            return _ptr;
        }

        /// <summary>
        /// UTF-8 counterpart of add(string); null is written as an empty string, which is just a
        /// zero length. The prefix goes first and the payload space is reserved afterwards, because
        /// add(int) reserves its own 4 bytes.
        /// </summary>
        public void addUtf8(string para)
        {	
            string _para = para;	
            if (para == null)
		        _para = "";	
	        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_para);
	        add(bytes.Length);	
	        need(4 + bytes.Length);	
	        Buffer.BlockCopy(bytes, 0, _b, _ptr, bytes.Length);	
	        _ptr += bytes.Length;
        }

        /// <summary>
        /// Writes the int as 4 bytes least-significant first; for example, 258 becomes 02 01 00 00
        /// and -1 becomes FF FF FF FF.
        /// </summary>
        public void add(int command_id)
        {
            need(4);
            byte[] bytes = new byte[4];
            bytes[0] = (byte)(command_id);
            bytes[1] = (byte)(command_id >> 8);
            bytes[2] = (byte)(command_id >> 16);
            bytes[3] = (byte)(command_id >> 24);
            System.Buffer.BlockCopy(bytes, 0, _b, _ptr, 4);
            _ptr += 4;
        }

        /// <summary>
        /// Reads 4 bytes at the cursor with BitConverter, matching add(int) on little-endian
        /// machines. When the cursor is at or past the end it returns 0 without moving.
        /// </summary>
        public int getInt()
        {
            if (!canRead())
                return 0;

            int i = 0;
            byte[] bytes = new byte[4];
            System.Buffer.BlockCopy(_b, _ptr, bytes, 0, 4);
            i = System.BitConverter.ToInt32(bytes, 0);
            _ptr += 4;

            return i;
        }

        /// <summary>
        /// Unsigned version of getInt, with the same end-of-data rule; toEventHead uses it for the
        /// body size.
        /// </summary>
        public uint getUInt()
        {
            if (!canRead())
                return 0;

            uint i = 0;
            byte[] bytes = new byte[4];
            System.Buffer.BlockCopy(_b, _ptr, bytes, 0, 4);
            i = System.BitConverter.ToUInt32(bytes, 0);
            _ptr += 4;

            return i;
        }

        /// <summary>
        /// True while at least one byte remains, which is not necessarily a whole value.
        /// </summary>
        public bool canRead()
        {
            if (_ptr >= total_len)
                return false;
            return true;
        }

        /// <summary>
        /// Fills head from five consecutive 4-byte fields, 20 bytes in total, in this fixed order;
        /// the writer of the header must use the same order.
        /// </summary>
        public void toEventHead(EventHead head)
        {
            head.command_id = this.getInt();
            head.version_id = this.getInt();
            head.err_code = this.getInt();
            head.need_response = this.getInt();
            head.body_size = this.getUInt();
        }

        /// <summary>
        /// Reads a length-prefixed ASCII string as written by add(string); bytes above 127 decode
        /// as '?'. A zero, negative or overlong length gives an empty string after consuming only
        /// the 4-byte prefix.
        /// </summary>
        public string getString()
        {
            if (!canRead())
                return "";
            int len = getInt();
            if (len > 0 && (len + _ptr) <= total_len)
            {
                byte[] bytes = new byte[len];
                System.Buffer.BlockCopy(_b, _ptr, bytes, 0, len);
                _ptr += len;
                if (len >= 1)
                {
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    return encoding.GetString(bytes, 0, len);
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Reads the same bytes and returns the same result as getString.
        /// </summary>
        public string getCSharpString()
        {
            if (!canRead())
                return "";
            int len = getInt();
            if (len > 0 && (len + _ptr) <= total_len)
            {
                byte[] bytes = new byte[len];
                System.Buffer.BlockCopy(_b, _ptr, bytes, 0, len);
                _ptr += len;
                if (len >= 1)
                {
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    return encoding.GetString(bytes, 0, len);
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Reader for addUtf8's layout, otherwise identical to getString, including the
        /// empty-string cases.
        /// </summary>
        public string getUtf8String()
        {
            if (!canRead())
                return "";
            int len = getInt();
            if (len > 0 && (len + _ptr) <= total_len)
            {
                byte[] bytes = new byte[len];
                System.Buffer.BlockCopy(_b, _ptr, bytes, 0, len);
                _ptr += len;
                if (len >= 1)
                {
                    System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                    return encoding.GetString(bytes, 0, len);
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Reads the same bytes and returns the same result as getUtf8String.
        /// </summary>
        public string getCSharpUtf8String()
        {
            if (!canRead())
                return "";
            int len = getInt();
            if (len > 0 && (len + _ptr) <= total_len)
            {
                byte[] bytes = new byte[len];
                System.Buffer.BlockCopy(_b, _ptr, bytes, 0, len);
                _ptr += len;
                if (len >= 1)
                {
                    System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                    return encoding.GetString(bytes, 0, len);
                }
                else
                    return "";
            }
            else
                return "";
        }


    }
}
