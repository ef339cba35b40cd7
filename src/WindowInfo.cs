using System;

/// <summary>
/// 桌面窗口的信息：句柄、标题、类名和客户区
/// </summary>
public class WindowInfo
{
    public IntPtr hWnd;
    public string szWindowName;
    public string szClassName;
    public int left;
    public int top;
    public int right;
    public int bottom;
}
