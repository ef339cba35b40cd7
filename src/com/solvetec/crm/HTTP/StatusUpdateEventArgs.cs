using System;

namespace com.solvetec.crm.HTTP
{
    /*
* Event arguments class for the file upload operation.
*/
    public class StatusUpdateEventArgs : EventArgs
    {
        private readonly int bytesGot;
        private readonly int bytesTotal;


        /// <summary>
        /// Progress snapshot, bytes sent so far out of the total. For example, 512 of 2048 is a
        /// quarter.
        /// </summary>
        public StatusUpdateEventArgs(int got, int total)
        {
            this.bytesGot = got;
            this.bytesTotal = total;
        }


        public int BytesGot
        {
            get { return bytesGot; }
        }


        public int BytesTotal
        {
            get { return bytesTotal; }
        }
    }
}
