/*
 * Plain data holder for one order row of a customer: the date, id, product, quantity, status,
 * amount of money and carrier name.
 */
namespace com.solvetec.crm.util
{
    public class CustomerOrderInfo
    {
        /// <summary>
        /// The date and the money are kept as strings, so no parsing or formatting happens here;
        /// the fields have no initializers, so the strings start as null and the ints as 0.
        /// </summary>
        string _order_date;//下订单日期
        int _order_id;//订单ＩＤ
        string _product_name;//产品名称
        int _amount;//数量
        string _status;//订单状态
        string _order_money;//订单金额
        string _trans_name;//物流公司
        /// <summary>
        /// 下订单日期
        /// </summary>
        public string order_date
        {
            get { return _order_date; }
            set { _order_date = value; }
        }
        /// <summary>
        /// 订单ＩＤ
        /// </summary>
        public int order_id
        {
            get { return _order_id; }
            set { _order_id = value; }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name
        {
            get { return _product_name; }
            set { _product_name = value; }
        }
        /// <summary>
        /// 售后状态
        /// </summary>
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// order_money and trans_name are plain pass-through properties like the others, with no
        /// check on set.
        /// </summary>
        public string order_money
        {
            get { return _order_money; }
            set { _order_money = value; }
        }
        public string trans_name
        {
            get { return _trans_name; }
            set { _trans_name = value; }
        }
    }
}
