/*
 * Maps one column of an imported table to a CRM customer field, with an integer index; every value
 * starts as 0 or an empty string.
 */
namespace com.solvetec.crm.util
{
    /// <summary>
    /// 定义用户导入资料表
    /// </summary>
    public class ImportTable
    {
        /// <summary>
        /// index is stored exactly as given; nothing in this class ties it to a position in a list.
        /// </summary>
        private int _index;
        private string _import_field;//导入表中字段名
        private string _customer_field;//crm资料表字段名

        public ImportTable()
        {
            _index = 0;
            _import_field = "";
            _customer_field = "";
        }

        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        public string import_field
        {
            get { return _import_field; }
            set { _import_field = value; }
        }
        public string customer_field
        {
            get { return _customer_field; }
            set { _customer_field = value; }
        }
    }
}
