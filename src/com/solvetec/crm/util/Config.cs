namespace com.solvetec.crm.util
{
    /// <summary>
    /// 系统设置：这里是默认值，登录后由SystemSettingDB.loadConfig()从system_setting表读入，
    /// 表中没有的设置保持默认值。字段名就是system_setting表中name列的值。
    /// </summary>
    public class Config
    {
        #region 版本与功能模块

        //精简版：非管理员只有118、233、124三个权限
        public static bool CLIENT_VERSION_SLOW = false;

        //是否有短信模块
        public static bool HAS_MODEL_SMS = true;

        //是否有电话模块
        public static bool HAS_MODEL_TELEPHONE = true;

        //是否有导出功能（还需要975权限）
        public static bool HAS_EXPORT_FUNCTION = true;

        #endregion

        #region 显示名称

        //“客户分类”的显示名称
        public static string CUSTOMER_PROPERTY_DISPLAY_DEFINE = "客户分类";

        //“回访”的显示名称
        public static string TALKBACK_DISPLAY_DEFINE = "回访";

        #endregion

        #region 客户列表与查询

        //每页显示的客户数
        public static int CUSTOMER_NUMBER_PER_PAGE = 50;

        //查询的默认开始日期，按zh-cn格式解析
        public static string CUSTOMER_SEARCH_BEGIN_DATE = "2010-01-01";

        //查询后只有一页时清空查询条件
        public static bool AFTER_CUSTOMER_SEARCH_CLEAR_CONDITION = false;

        //电话号码查询的最短长度，过短的号码需要权限
        public static int TELEPHONE_SEARCH_LOWER_LEGNTH = 7;

        //客户列表是否显示备注
        public static bool CUSTOMER_LIST_IS_DISPLAY_NOTES = false;

        //我的客户列表使用简单模式
        public static bool MY_CUSTOMER_LIST_SIMPLE = false;

        //我的客户使用简单查询方式
        public static bool MY_CUSTOMER_SEARCH_SIMPLE_METHOD = false;

        //我的客户默认显示的客户分类，0为全部
        public static int MY_CUSTOMER_DEFAULT_PROPERTY_ID = 0;

        //点击表头跳到单个员工
        public static bool CLICK_HEAD_JUMP_TO_ONE_USER = false;

        //不使用性别
        public static bool DOT_USE_SEX = false;

        //客户分类加密显示电话
        public static bool IS_CLASSIFY_ENCRYPT = false;

        //所有订单列表中显示电话
        public static bool DISPLAY_TELEPHONE_WHEN_ALL_ORDER_LIST = false;

        //通话记录列表中双方号码都加密
        public static bool CALL_TELEPHONE_LIST_ENCRYPT_BOTH_SIDE_TELEPHONE = false;

        //聊天窗口中显示通话记录
        public static bool IS_DISPAY_CHAT_CALL_RECORD = false;

        //常用语全部展开
        public static bool IS_PHRASE_EXPANDALL = false;

        #endregion

        #region 客户与分配

        //电话号码必须唯一
        public static bool TELPHONE_MUST_UNIQUE = true;

        //微信号必须唯一
        public static bool WEIXIN_MUST_UNIQUE = false;

        //备注中允许写电话号码
        public static bool CUSTOMER_NOTES_ALLOW_TELEPONE = true;

        //回访记录中允许写电话号码
        public static bool TALKBACK_ALLOW_TELEPONE = true;

        //回访记录中写入分配和分类变化的信息
        public static bool CUSTOMER_TALKBACK_WRITE_ALLOC_AND_KIND_CHANGED_MSG = false;

        //新分配客户的客户分类，按名称找不到分类时也使用它
        public static int NEW_ALLOC_CUSTOMER_PROPERTY_ID = 0;

        //使用客户分类的数量限制
        public static bool USE_CUSTOMER_PROPERTY_AMOUNT_LIMIT = false;

        //只检查这些客户分类的客户，逗号分隔
        public static string PROPERTY_ID_CHECK_CUSTOMER_ONLY = "";

        //每天最多从共享池（回收站）领取的客户数
        public static int CAN_GET_MANY_CUSTOMER_FROM_TRASH_EVERYDAY = 20;

        //分配客户时可选的员工，逗号分隔的user_id
        public static string ALLOC_USER_LIST = "";

        //回收客户的角色
        public static int ALLOC_RETURN_ROLE = 0;

        //按员工等级分配客户的角色
        public static int WHICH_ROLE_ALLOC_CUSTOMER_BY_LEVEL = 0;

        //分配客户时使用快速选择
        public static bool IS_SELECT_FAST_WHEN_ALLOC_CUSTOMER = false;

        //共享客户不能外呼
        public static bool SHARE_CUSTOMER_CANNOT_CALL_OUT = false;

        //导入时号码可以带横线
        public static bool CUSTOMER_IMPORT_CAN_HORIZONTAL_LINE = false;

        //导入客户时导入登记时间
        public static bool IMPORT_REG_DATE_WHEN_IMPORT_CUSTOMER = false;

        #endregion

        #region 客户状态

        //状态变化时通知当前员工
        public static bool CUSTOMER_STATUS_CHANGE_TO_CURRENT_USER_ID = false;

        //各业务动作对应的客户状态（status_id），0为未设置
        public static int CUSTOMER_STATUS_BY_APPLY_SIMULATION = 0;
        public static int CUSTOMER_STATUS_BY_SIMULATION = 0;
        public static int CUSTOMER_STATUS_BY_APPLY_REAL = 0;
        public static int CUSTOMER_STATUS_BY_REAL = 0;
        public static int CUSTOMER_STATUS_BY_CONTRACT = 0;
        public static int CUSTOMER_STATUS_BY_DEAL = 0;
        public static int CUSTOMER_STATUS_BY_VIP = 0;
        public static int CUSTOMER_STATUS_BY_CANCEL = 0;
        public static int CUSTOMER_STATUS_BY_APPLY_EMS = 0;
        public static int CUSTOMER_STATUS_BY_ALREADY_EMS = 0;

        #endregion

        #region 电话

        //拨号前缀
        public static string DIAL_PREFIX_NUMBER = "";

        //本地区号
        public static string LOCAL_TELEPHONE_AREA = "";

        //本地城市
        public static int CURRENT_CITY_ID = 0;

        //外地手机号需要加0
        public static bool OUTSIDE_MOBILE_ADD_ZERO = true;

        //拨号时检查电话摘挂机状态
        public static bool IS_CHECK_TELEPHE_STATUS_WHEN_DAIL = false;

        //来电窗口显示手机归属地
        public static bool COMING_IN_WINDOW_SHOW_MOBILE_AREA = false;

        //这些分机来电时自动建立新客户
        public static string NEW_CUSTOMER_AUTO_CREATE_TELEPHONES = "";

        //自动建立的新客户的来源
        public static int NEW_CUSTOMER_DEFAULT_SOURCE_ID = 0;

        //自动建立的新客户的名称前缀，后面加时间
        public static string NEW_CUSTOMER_DEFAULT_RULE_PREFIX = "新客户";

        #endregion

        #region 短信与过滤词

        //短信中允许写电话号码
        public static bool MOBILE_SMS_ALLOW_TELEPHONE = true;

        //发手机短信需要授权
        public static bool MOBILE_SMS_NEED_AUTH = false;

        //限制员工发手机短信（需要1959权限）
        public static bool LIMIT_USER_SEND_MOBILE_SMS = false;

        //发手机短信时检查过滤词
        public static bool IS_CHECK_MOBILE_SEND_SMS_HAS_STOP_WORD = false;

        //过滤词提醒发给的员工
        public static int SEND_STOP_WORD_ALERT_SMS_TO_USER_ID = 0;

        //微信发消息的过滤词检查，大于0时启用
        public static int SEND_STOP_WORD_LIMIT = 0;

        //检查图片中的二维码
        public static bool IS_CHECK_QR_CODE_IN_IMAGE = false;

        #endregion
    }
}
