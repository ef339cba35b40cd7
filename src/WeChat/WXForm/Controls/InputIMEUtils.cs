using System;
using System.Windows.Forms;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 输入法切换：聊天窗口要打开输入法（中文输入）
    /// </summary>
    internal class InputIMEUtils
    {
        public static void changeIme(IntPtr handle)
        {
            Control c = Control.FromHandle(handle);
            if (c == null) return;
            if (c.ImeMode != ImeMode.On)
                c.ImeMode = ImeMode.On;
        }
    }
}
