/*
 * Declares the COM interface for reading and setting an object's safety options, plus two native
 * callback signatures that deliver grabbed image data either as a raw buffer with length and
 * dimensions or as an HRFrame.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System;
namespace ZENREREX
{
    /// <summary>
    /// Deriving from IUnknown only means these methods follow its three slots, so their order here
    /// must match the native vtable.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CB7C8")]
    [ComImport]
    public interface IObjectSafety
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as the int instead of raising exceptions, so callers
        /// must check it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetInterfaceSafetyOptions(ref Guid riid, [MarshalAs(UnmanagedType.U4)] ref int pdwSupportedOptions,
            [MarshalAs(UnmanagedType.U4)] ref int pdwEnabledOptions);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetInterfaceSafetyOptions(ref Guid riid, [MarshalAs(UnmanagedType.U4)] int dwOptionSetMask,
            [MarshalAs(UnmanagedType.U4)] int dwEnableOptions);
    }
    /// <summary>
    /// Winapi selects the platform's default calling convention for callbacks invoked from native
    /// code.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Auto)]
    public delegate void GrabbedDelegate(IntPtr param, IntPtr data, int len, int width, int height);

    [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Auto)]
    public delegate void GrabbedDelegateFrame(IntPtr param, HRFrame frame);
}
