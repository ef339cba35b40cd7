namespace com.solvetec.crm.net
{
    /// <summary>
    /// 发给工作手机助手（端口9999）的命令
    /// </summary>
    public enum EventType
    {
        COMMAND_WEIXIN_ADD_CONTACT_REQ = 8001   //手机加联系人/加微信好友
    }

    /// <summary>
    /// 命令头的应答标志和联系人记录的类型
    /// </summary>
    public enum ModuleEvent
    {
        COMMAND_NEED_RESPONSE_NO = 0,       //不需要应答
        RCONTACT_TYPE_APPLY_WEIXIN = 0      //已发出加微信好友申请
    }
}
