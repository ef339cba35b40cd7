using System;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Holds a phone number with its company, customer property and display form; every field
    /// starts as an empty string, never null.
    /// </summary>
    public class TelephoneInfo
    {
        private string _telephone;
        private string _company;
        private string _customer_property;
        private string _disp_telephone;

        public TelephoneInfo()
        {
            _telephone = "";
            _customer_property = "";
            _company = "";
            _disp_telephone = "";
        }
        public System.String telephone
        {
            get{ return _telephone;}
            set{ _telephone = value;}
        }

        public System.String company
        {
            get { return _company; }
            set { _company = value; }
        }

        public System.String customer_property
        {
            get { return _customer_property; }
            set { _customer_property = value; }
        }

        public System.String disp_telephone
        {
            get { return _disp_telephone; }
            set { _disp_telephone = value; }
        }
    }
}
