/*
 * Represents a program-defined message whose subtype is kept in type.
 */
namespace com.solvetec.crm.objs
{
    /**
     * 微信自定义。
     */
    public class WXMsgOwn : WXMsg
    {

        private int _type;
        public WXMsgOwn() : base()
        {
            Type = WXMsgDefine.WX_M_OWN_DEFINE;
            // Static fields are initialized before any constructor runs, so this always stores 0.
            type = LONG_DEFAULT;
        }

        /**
         * 获得自定义类型。0为附近的人。
         * @return
         */
        public int type { 
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        private static string STRING_DEFAULT = "";
        private static int LONG_DEFAULT = 0;
    }
}
