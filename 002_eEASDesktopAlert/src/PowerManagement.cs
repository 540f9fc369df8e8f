/*
 * Declares the Windows power-request interop that keeps the system or display from idling off. The
 * calls follow the Win32 order: create a request from a reason context, set it, clear it, then
 * close its handle. powerContext and powerHandle hold the shared context and request handle across
 * those calls.
 */
using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

public static partial class PowerManagement
{
    private static SimpleRequestContext powerContext;
    private static IntPtr powerHandle;

    // https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-powercreaterequest
    [DllImport("kernel32.dll")]
    static extern IntPtr PowerCreateRequest(ref SimpleRequestContext context);

    //https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-powersetrequest
    [DllImport("kernel32.dll")]
    private static extern bool PowerSetRequest(IntPtr handle, POWER_REQUEST_TYPE type);

    //https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-powerclearrequest
    [DllImport("kernel32.dll")]
    static extern bool PowerClearRequest(IntPtr handle, POWER_REQUEST_TYPE type);

    //https://learn.microsoft.com/en-us/windows/win32/api/handleapi/nf-handleapi-closehandle
    [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
    internal static extern int CloseHandle(IntPtr hObject);

    [DllImport("user32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    private static int powerRequest = -1;

    // https://learn.microsoft.com/en-us/windows/win32/api/minwinbase/ns-minwinbase-reason_context
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PowerRequestContext
    {
        /// <summary>
        /// Detailed reason layout with a module handle, a string resource id and substitution
        /// strings; PowerCreateRequest as declared here takes SimpleRequestContext instead.
        /// </summary>
        public uint Version;
        public uint Flags;
        public PowerRequestDetail Reason;
    }

    public struct PowerRequestDetail
    {
        public IntPtr Module;
        public uint ReasonId;
        public uint StringCount;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string[] Strings;
    }

    // https://learn.microsoft.com/en-us/windows/win32/api/minwinbase/ns-minwinbase-reason_context
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SimpleRequestContext
    {
        /// <summary>
        /// Version and Flags precede a single wide-character reason string, the layout Windows
        /// reads when Flags selects a simple-string reason.
        /// </summary>
        public uint Version;
        public uint Flags;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SimpleReason;
    }
}
