/*
 * A pair of an integer value and a name, each a read-write property over a private field.
 */
namespace com.solvetec.crm.util
{
    public class AttributeInfo
    {
        private int _val;
        public int val
        {
            get { return _val; }
            set { _val = value; }
        }

        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
