using System;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 分机通道与IP对应表（通话记录列表只创建它，不调用任何方法）
    /// </summary>
    public class UserCannelIpDB
    {
        public UserCannelIpDB() { }
    }
}
