/*
 * Declares Win32 entry points through P/Invoke so managed code can start a command line with
 * WinExec, find a top-level window by class name or title, walk its child windows through a
 * callback, read window text and send window messages.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace VersionTools
{
    /// <summary>
    /// 该类用于实现 强制关闭脚本执行  
    /// </summary>
    public static class ManagedHelper
    {
        //运行CMD命令
        [DllImport("kernel32.dll")]
        public static extern int WinExec(String exepath, int WinExec_argument);


        //强制关闭命令
        public const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam); 
        
        [DllImport("user32.dll ")]
        public static extern IntPtr FindWindow(String ClassName, String Title);

        /// <summary>
        /// EnumChildWindows calls this once for each child window, and returning false stops the
        /// enumeration early.
        /// </summary>
        public delegate bool CallBack(IntPtr hwnd, IntPtr lParam);

        [DllImport("user32.Dll")]  
        public static extern bool EnumChildWindows(IntPtr hWndParent, CallBack pfn, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr handle, StringBuilder text, int MaxLen); 
    }
}
