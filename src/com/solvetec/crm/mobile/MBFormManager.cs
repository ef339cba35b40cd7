// Stand-in: the first commit opens a remote-control window for a staff Android phone here
// (screen mirror and input through the phone helper at device_ip:9999). That device screen
// cannot be had in this build, so this plain stand-in only shows which device was asked for and
// says the control window needs the phone helper. It connects to nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.mobile
{
    /// <summary>
    /// 员工手机控制窗口管理(替身)：每台设备一个窗口
    /// </summary>
    public class MBFormManager
    {
        private static MBFormManager instance = null;
        private Dictionary<string, Form> form_map = new Dictionary<string, Form>();

        private MBFormManager() { }

        public static MBFormManager getInstance()
        {
            if (instance == null)
                instance = new MBFormManager();
            return instance;
        }

        /// <summary>
        /// 打开设备的控制窗口；read_only为true时只能查看不能操作
        /// </summary>
        public Form create(UsbDeviceInfo device, bool read_only)
        {
            Form form;
            if (form_map.TryGetValue(device.device_id, out form) && !form.IsDisposed)
            {
                form.Activate();
                return form;
            }
            form = new Form();
            form.Name = "MBForm";
            form.Text = "手机控制 - " + device.device_id;
            form.ClientSize = new Size(360, 150);
            form.StartPosition = FormStartPosition.CenterScreen;
            Label label = new Label();
            label.Name = "labelDevice";
            label.AutoSize = false;
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12);
            label.Text = "设备号：" + device.device_id + "\r\n"
                + "IP地址：" + device.device_ip + "\r\n"
                + "手机号码：" + device.mobile + "\r\n"
                + (read_only ? "模式：只能查看\r\n" : "模式：可以操作\r\n")
                + "\r\n控制窗口需要手机助手程序，本机没有安装。";
            form.Controls.Add(label);
            form_map[device.device_id] = form;
            form.Show();
            return form;
        }
    }
}
