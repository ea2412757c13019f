/*
 * Declares two connection status codes, 0 for offline and 1 for online, and a callback type that
 * native code can invoke through a marshaled function pointer to report one of them with a pointer
 * argument.
 */
using System;
using System.Runtime.InteropServices;

namespace ZENREREX
{
    public enum ConnectStatusEnums
    {
        OffLine = 0,
        OnLine = 1,

    }

    // 定义委托类型
    [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Auto)]
    public delegate void CameraConnectEventDelegate(IntPtr param, ConnectStatusEnums status);

}
