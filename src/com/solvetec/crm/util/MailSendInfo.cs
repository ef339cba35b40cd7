/*
 * Holds one sent-mail record for the server request: the sender, recipient, subject, a compact
 * date string and an attachment flag. It offers display forms of the flag and the date. It
 * serializes the fields into a MessageBlock in a fixed order, either as plain strings or as UTF-8,
 * sizing the block first. Two records are equal when their date strings match.
 */
using System;
using System.Text;
using com.solvetec.crm.net;
using System.Windows.Forms;

namespace com.solvetec.crm.util
{
    //服务器端发信记录请求对象
    public class MailSendInfo
    {
        /// <summary>
        /// A scratch value that getLength and getUtf8Length overwrite on every call.
        /// </summary>
        private int Length;
        private string _from;
        private string _to;
        private string _subject;
        private string _date;
        private int _is_attach; 
        MessageBlock block;

        public int is_attach
        {
            get { return _is_attach; }
            set { _is_attach = value; }
        }

        public string attach
        {
            get 
            { 
                // Only 1 means an attachment (有); 0 or any other value shows 无.
                if (is_attach == 1)
                {
                    return "有";
                }
                else
                {
                    return "无";
                }
            }
        }

        public string to
        {
            get { return _to; }
            set { _to = value; }
        }

        public string subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public string date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Inserts separators at fixed positions, so 12345678901234 becomes 1234-56-78 90:12:34; a
        /// null or empty date returns an empty string.
        /// </summary>
        public string time
        {
            get 
            {
                string time_str="";
                if(_date==null || _date=="")
                {
                    return time_str;
                }
                // A shorter string throws partway, shows a message box and returns what was built
                // so far: 1234567890 yields 1234-56-78 90:.
                try
                {
                    time_str = _date.Substring(0,4)+"-";
                    time_str = time_str + _date.Substring(4,2)+"-";
                    time_str = time_str + _date.Substring(6, 2)+" ";
                    time_str = time_str + _date.Substring(8, 2)+":";
                    time_str = time_str + _date.Substring(10, 2) + ":";
                    time_str = time_str + _date.Substring(12, 2);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message,"error", MessageBoxButtons.OK);
                }
                return time_str;
            }
        }

        public string from
        {
            get { return _from; }
            set { _from = value; }
        }

        /// <summary>
        /// Counts UTF-16 characters, not bytes: 4, plus the length of each non-null string, plus 4.
        /// For example, from ab, to c, a null subject and date 123 give 14.
        /// </summary>
        public int getLength()
        {
            Length = 0;
            Length += 4;
            if (_from != null)
            {
                Length += _from.Length;
            }
            if (_to != null)
            {
                Length += _to.Length;
            }
            if (_subject != null)
            {
                Length += _subject.Length;
            }
            if (_date != null)
            {
                Length += _date.Length;
            }
            Length += 4;
            return Length;
        }

        /// <summary>
        /// Adds 4 before each of the four strings and 4 for the flag, so the result is 20 plus the
        /// UTF-8 byte count of each non-null string; a one-character Chinese sender adds 3.
        /// </summary>
        private int getUtf8Length()
        {
            Length = 0;
            Length += 4;
            if (_from != null)
            {
                Length += System.Text.Encoding.UTF8.GetBytes(_from).Length;
            }
            Length += 4;
            if (_to != null)
            {
                Length += System.Text.Encoding.UTF8.GetBytes(_to).Length;
            }
            Length += 4;
            if (_subject != null)
            {
                Length += System.Text.Encoding.UTF8.GetBytes(_subject).Length;
            }
            Length += 4;
            if (_date != null)
            {
                Length += System.Text.Encoding.UTF8.GetBytes(_date).Length;
            }
            Length += 4;
            return Length;
        }

        /// <summary>
        /// The write order is from, to, subject, date, then the flag, and a reader must follow it;
        /// block is replaced on each call.
        /// </summary>
        public byte[] toBytes()
        {
            block = null;
            block = new MessageBlock(getLength());
            block.add(_from);
            block.add(_to);
            block.add(_subject);
            block.add(_date);
            block.add(_is_attach);
            return block.toBytes();
        }

        public byte[] toUtf8Bytes()
        {
            block = null;
            block = new MessageBlock(getUtf8Length());
            block.addUtf8(_from);
            block.addUtf8(_to);
            block.addUtf8(_subject);
            block.addUtf8(_date);
            block.add(_is_attach);
            return block.toBytes();
        }

        public override bool Equals(object obj)
        {
            // Compares only the date strings with ordinal ==, so records from different senders
            // with the same date are equal, and two null dates are equal.
            MailSendInfo temp = obj as MailSendInfo;
            if ( temp == null )
            {
                return false;
            }
            if (temp.date == date)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Returns the default reference-based hash from object.
            return base.GetHashCode();
        }
    }
}
