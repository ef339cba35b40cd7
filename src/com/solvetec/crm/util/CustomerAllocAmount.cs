/*
 * Plain data holder for one user's allocation share: an integer user id, plus a name, a rate and
 * an amount, with the rate and amount kept as text.
 */
namespace com.solvetec.crm.util
{
    public class CustomerAllocAmount
    {
        private int _user_id;
        private string _user_name;
        private string _alloc_rate;

        private string _amount;

        /// <summary>
        /// Starts with id 0 and empty strings rather than null, so the string properties return an
        /// empty string until they are set.
        /// </summary>
        public CustomerAllocAmount()
        {
            _user_id = 0;
            _user_name = "";
            _amount = "";
            _alloc_rate = "";
        }

        public int user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }

        public string alloc_rate
        {
            get { return _alloc_rate; }
            set { _alloc_rate = value; }
        }
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
}
