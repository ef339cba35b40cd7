/*
 * Plain data holder for one user's allocation figures by level, with the rate and the yesterday,
 * today and total amounts all stored as integers.
 */
namespace com.solvetec.crm.util
{
    public class CustomerAllocAmountByLevel
    {
        private int _user_id;
        private string _user_name;
        private int _alloc_rate;

        /// <summary>
        /// yesterday_amount and today_amount are independent fields; amount is not computed from
        /// them here, so callers set it themselves.
        /// </summary>
        private int _yesterday_amount;
        private int _today_amount;

        private int _amount;

        /// <summary>
        /// Every number starts at 0 and the name starts as an empty string, so a new instance reads
        /// as a user with nothing allocated.
        /// </summary>
        public CustomerAllocAmountByLevel()
        {
            _yesterday_amount = 0;
            _today_amount = 0;

            _user_id = 0;
            _user_name = "";

            _amount = 0;
            _alloc_rate = 0;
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

        public int alloc_rate
        {
            get { return _alloc_rate; }
            set { _alloc_rate = value; }
        }
        public int yesterday_amount
        {
            get { return _yesterday_amount; }
            set { _yesterday_amount = value; }
        }
        public int today_amount
        {
            get { return _today_amount; }
            set { _today_amount = value; }
        }

        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
}
