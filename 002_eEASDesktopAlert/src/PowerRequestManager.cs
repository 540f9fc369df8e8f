/*
 * Declares the interop pieces for Windows power requests. These are structures mirroring the
 * reason data passed to PowerCreateRequest, kernel32 imports that create, set and clear a request
 * and close its handle, and a user32 SendMessage import. Shared static fields hold the logger, the
 * request handle, the reason context and a request state that starts at -1.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using log4net;

public static partial class PowerRequestManager
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PowerRequestInfo
    {
        public uint version;
        public uint flags;
        public DetailedReason detailedReason;
    }

    public struct DetailedReason
    {
        public IntPtr handle;
        public uint resourceCount;
        public uint reasonCount;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string[] reasonStrings;
    }

    /// <summary>
    /// The sequential Unicode layout keeps field order as declared and lets the reason string be
    /// marshalled as a wide-character pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ReasonContext
    {
        public uint version;
        public uint flags;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string simpleReasonString;
    }

    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private static int requestState = -1;

    private static PowerRequestManager.ReasonContext reasonContext;

    private static IntPtr requestHandle;

    [DllImport("kernel32.dll", EntryPoint = "PowerCreateRequest")]
    private static extern IntPtr PowerCreateRequest(ref PowerRequestManager.ReasonContext context);
    [DllImport("kernel32.dll", EntryPoint = "PowerSetRequest")]
    private static extern bool PowerSetRequest(IntPtr request, POWER_REQUEST_TYPE requestType);
    [DllImport("kernel32.dll", EntryPoint = "PowerClearRequest")]
    private static extern bool PowerClearRequest(IntPtr request, POWER_REQUEST_TYPE requestType);
    /// <summary>
    /// SetLastError means that after CloseHandle returns 0, the failure code can be read with
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
    internal static extern int CloseHandle(IntPtr handle);
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendMessage(IntPtr windowHandle, uint message, IntPtr wParam, IntPtr lParam);
}
