namespace com.solvetec.crm
{
    /// <summary>
    /// 客户端自动升级。升级包来自厂商的升级服务器，这个版本不连它，没有升级线程在运行，
    /// 退出时也就没有要停的
    /// </summary>
    public static class AutoUpdate
    {
        public static void exit()
        {
        }
    }
}
