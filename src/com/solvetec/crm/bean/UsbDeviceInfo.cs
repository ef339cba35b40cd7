using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 连接到手机助手的员工手机usb_device：device_ip是手机助手的地址（端口9999），nvc_link_status 1为在线
    /// </summary>
    public class UsbDeviceInfo
    {
        public string device_id { get; set; } = "";
        public string device_ip { get; set; } = "";
        public int nvc_link_status { get; set; }
        public string mobile { get; set; } = "";
        public string update_time { get; set; } = "";
    }
}
