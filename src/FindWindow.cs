/*
 * Collects every top-level window into a caller-supplied list. It calls EnumWindows with an inline
 * callback that, for each window handle, reads the title, class name and client rectangle into a
 * new WindowInfo and appends it. EnumWindows runs synchronously, so the list is complete when
 * GetAllDesktopWindows returns. The style constants and the window-long, window-rect and
 * layered-attribute imports are public for other callers; GetAllDesktopWindows uses only
 * EnumWindows, GetWindowTextW, GetClassNameW and GetClientRect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

public class FindWindow
{
    /// <summary>
    /// Extended window style bits, read and written through GetWindowLong and SetWindowLong with
    /// the GWL_EXSTYLE index.
    /// </summary>
    public const int WS_EX_LAYERED = 0x00080000;
    public const int WS_EX_TRANSPARENT = 0x00000020;
    public static readonly int GWL_STYLE = -16;
    public static readonly int GWL_EXSTYLE = -20;
    public static readonly int MAX_PATH = 260;
    public static readonly int GWL_HINSTANCE = (-6);

    /// <summary>
    /// 定义坐标
    /// </summary>
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// 一直枚举到为 FALSE 返回
    /// </summary>
    /// <param name="hWnd"></param>
    /// <param name="lParam"></param>
    /// <returns></returns>
    private delegate bool WNDENUMPROC(IntPtr hWnd, int lParam);
    [DllImport("user32.dll")]
    private static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, int lParam);


    [DllImport("user32.dll")]
    private static extern int GetWindowTextW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)]System.Text.StringBuilder lpString, int nMaxCount);
    [DllImport("user32.dll")]
    private static extern int GetClassNameW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)]System.Text.StringBuilder lpString, int nMaxCount);

    [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true, CharSet = CharSet.Auto)]
    public static extern IntPtr GetWindowLongPtr(IntPtr hwnd, int nIndex);

    [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
    public static extern uint SetWindowLong(IntPtr hwnd, int nIndex, uint newLong);

    [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
    public static extern uint GetWindowLong(IntPtr hwnd, int nIndex);

    [DllImport("user32.dll")]
    public static extern int GetWindowRect(IntPtr hWnd, out RECT lpRect);

    [DllImport("user32.dll")]
    public static extern int GetClientRect(IntPtr hWnd, out RECT lpRect);

    [DllImport("user32.dll")]
    public static extern bool GetLayeredWindowAttributes(IntPtr hwnd, IntPtr pcrKey, IntPtr pbAlpha, IntPtr pdwFlags);


    /// <summary>
    /// 找到当前系统所有桌面项目
    /// </summary>
    public void GetAllDesktopWindows(List<WindowInfo> wndList)
    {
        //enum all desktop windows
        EnumWindows(delegate(IntPtr hWnd, int lParam)
            {
                WindowInfo wnd_info;
                wnd_info = new WindowInfo();

                // One 256-character buffer is reused for the title and then for the class name, so
                // longer values are cut to 255 characters plus the terminator.
                StringBuilder windowText = new StringBuilder(256);

                wnd_info.hWnd = hWnd;


                GetWindowTextW(hWnd, windowText, windowText.Capacity);

                wnd_info.szWindowName = windowText.ToString();


                // The class name is written over the title in the same buffer, so the title must
                // be copied out with ToString before this call, as the line above does.
                GetClassNameW(hWnd, windowText, windowText.Capacity);

                wnd_info.szClassName = windowText.ToString();

                FindWindow.RECT aa;
                aa = new RECT();
                // GetClientRect returns client coordinates, so left and top are zero and right and
                // bottom give the client width and height, not a position on the screen.
                GetClientRect(hWnd, out aa);

                wnd_info.left = aa.left;
                wnd_info.top = aa.top;
                wnd_info.right = aa.right;
                wnd_info.bottom = aa.bottom;

                // Returning true asks EnumWindows to go on to the next window; wndList is only
                // appended to and never cleared, so it must not be null.
                wndList.Add(wnd_info);
                return true;
            }, 0);


    }

}
