/*
 * Declares callback signatures for native code to call back into managed code. All use the Cdecl
 * calling convention, which must match the native side's declarations. Arguments arrive as
 * structures, by reference or by value, or as raw IntPtr handles for the handler to interpret.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnonex.LConv
{
    #region CLTypeDefine
    /// <summary>
    /// Because the frame is taken by ref, the native side passes a pointer to its frame structure.
    /// GrabbingDelegateImpl takes the same pointer as a raw IntPtr instead.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public delegate void GrabbingDelegate(ref CLC_Frame arg);

    /// <summary>
    /// 在线状态回调函数类型
    /// </summary>
    /// <param name="arg">在线状态参数</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public delegate void ConnectArgDelegate(SConnectArg arg);

    /// <summary>
    /// 采集回调函数类型
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public delegate void GrabbingDelegateImpl(IntPtr arg);

    /// <summary>
    /// 消息通道回调函数类型
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public delegate void MsgChannelArgDelegate(SMsgChannelArg arg);

    /// <summary>
    /// 释放函数类型
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public delegate void FreeFuncDelegate(IntPtr arg);
    #endregion
}
