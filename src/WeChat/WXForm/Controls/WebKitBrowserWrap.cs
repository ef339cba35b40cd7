/*
 * Hooks the first child window of a WebKitBrowser control on Windows XP (NT 5.1) by swapping in a
 * static window procedure, and puts the saved procedure back on exit. WebKit_onLoad is the entry
 * point: on XP it calls ReplaceWndProc, which stores the child handle, the old procedure and the
 * new delegate in static fields. myNewWndProc and RestoreWindowProc then read those same fields.
 * Because the fields are static, hooking a second browser overwrites what the first one saved.
 */
using System;
using System.Runtime.InteropServices;
using WebKit;
namespace Wechat.WXForm.Controls
{
    public class WebKitBrowserWrap
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetParent(IntPtr hwnd);
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindow(IntPtr hwnd, uint cmd);
        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowLong(IntPtr hwnd, int index, int newLong);
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowLong(IntPtr hwnd, int index);
        [DllImport("user32.dll")]
        private static extern IntPtr CallWindowProc(IntPtr proc, IntPtr hwnd, UInt32 Msg, IntPtr wparam, IntPtr lparam);
        private static IntPtr mWebKitHwnd = IntPtr.Zero;
        private static IntPtr mOldWndProc = IntPtr.Zero;
        /// <summary>
        /// Kept in a static field so the garbage collector cannot reclaim the delegate while the
        /// window still calls through the function pointer made from it.
        /// </summary>
        private static WNDPROC mNewWndProc = null;
        private WebKitBrowser mWebKitBrowser = null;
        public delegate IntPtr WNDPROC(IntPtr hwnd, uint uMsg, IntPtr wParam, IntPtr lParam);
        int GWLP_WNDPROC = -4;
        int GWL_WNDPROC = -4;

        //鼠标移动事件标识

        private static int WM_MOUSE_MOVE = 0x0200;
        //鼠标左键标识

        private static int MK_LBUTTON = 0x0001;
        public WebKitBrowserWrap(WebKitBrowser br)
        {
            mWebKitBrowser = br;
        }
        public WebKitBrowserWrap(System.ComponentModel.IContainer container)
        {
        }

        public void WebKit_onLoad(object sender, EventArgs e)
        {
            //给xp系统上的webkit控件注入一个消息处理回调函数
            //为什么要做这个，因为xp系统有个BUG,在webkit上的鼠标右击会导致webkit的窗口失去绘制dc，导致右击菜单无法绘制
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT)
            {
                if (os.Version.Major == 5 && os.Version.Minor == 1)
                {
                    //这才是XP系统版本
                    //替换webkit的消息处理回调函数
                    this.ReplaceWndProc();
                }
            }
        }
        public void exit()
        {
            //还原webkit窗口原先的消息处理回调函数
            RestoreWindowProc();
        }
        void ReplaceWndProc()
        {
            //获取webkit控件的子窗口

            UInt32 GW_CHILD = 0x00000005;
            // GW_CHILD returns the first child window in z-order. A zero result means the control
            // has no child window yet, so nothing is hooked and all the static fields stay
            // unchanged.
            IntPtr hwnd = GetWindow (mWebKitBrowser.Handle, GW_CHILD);
            if (hwnd == IntPtr.Zero) return;
            mWebKitHwnd = hwnd;
            //拿到原先的消息处理回调函数
            mOldWndProc = GetWindowLong (mWebKitHwnd, this.GWL_WNDPROC);
            mNewWndProc = new WNDPROC (myNewWndProc);
            int newWndProc = Marshal.GetFunctionPointerForDelegate (mNewWndProc).ToInt32();
            // SetWindowLong returns the previous procedure, and a zero result is treated as a
            // failure. That failure is only logged, and mOldWndProc keeps the value read just
            // before.
            IntPtr hr = SetWindowLong(mWebKitHwnd, this.GWL_WNDPROC, newWndProc);
            if (hr == IntPtr.Zero)
            {
                System.Console.WriteLine("failed inject");
            }
        }
        public static IntPtr myNewWndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            IntPtr hRet = IntPtr.Zero;
            // Mouse moves on the hooked child are swallowed only when wParam equals MK_LBUTTON
            // exactly, and the handler then returns 1 without calling the old procedure. For
            // example, 0x0001 (left button held) is dropped, while 0x0009 (left button plus Ctrl)
            // or 0x0000 passes through to the old procedure.
            if (msg == WM_MOUSE_MOVE)
            {
                if (hWnd == mWebKitHwnd)
                {
                    if (wParam.ToInt32() == MK_LBUTTON)
                    {
                        return new IntPtr(1);
                    }
                }
            }
            return CallWindowProc(mOldWndProc, hWnd, msg, wParam, lParam);
        }
        public void RestoreWindowProc()
        {
            // A zero value means ReplaceWndProc never saved a procedure, so there is nothing to
            // restore. The handle and the delegate fields are left as they are.
            if (mOldWndProc == IntPtr.Zero) return;
            IntPtr hRet = SetWindowLong (mWebKitHwnd, this.GWL_WNDPROC, mOldWndProc.ToInt32());
        }
    }
}
