namespace com.solvetec.crm.util
{
    /// <summary>
    /// 以名称使用的权限资源编号（cache.hasPrivi((int)PriviType.xxx)）。
    /// 与其他界面同义的沿用其编号（2270 修改/删除锁定状态的客户，1306 搜索过短电话），其余为共享池界面的动作，名称见privilege_resource
    /// </summary>
    public enum PriviType
    {
        允许搜索过短电话 = 1306,
        客户已被修改状态禁止 = 2270,
        批量删除共享池客户 = 2601,
        批量重新分配客户 = 2602,
        客户回访删除 = 2603,
        查看共享池详情 = 2604,
        客户录音记录删除 = 2605,
        查看30天内共享池客户电话 = 2606
    }
}
