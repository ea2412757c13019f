/*
 * Declares delegate types that can be turned into native function pointers and called back from
 * unmanaged code, plus enums naming payload kinds and pixel formats. MsgChannelProcImpl,
 * ParamUpdataProcImpl and UnInitExDataFuncDelegate take a raw IntPtr that the handler must read or
 * marshal itself. ParamUpdataDelegate and StreamArgDelegate instead receive their argument already
 * marshaled into SParamUpdataArg or SStreamArg. Every delegate here uses the Cdecl convention, so
 * the native side must call with the same convention or the stack is left unbalanced. The file
 * holds no state and no logic of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnonex.LConv
{
	/// <summary>
	/// An instance handed to native code must stay referenced on the managed side for as long as
	/// native code may call it, because the function pointer alone does not keep the delegate from
	/// being collected.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
	public delegate void MsgChannelProcImpl(IntPtr arg);

	/// <summary>
	/// The runtime builds an SParamUpdataArg from the native argument before the handler runs, so
	/// the handler gets a managed value rather than a pointer, and the native layout must line up
	/// with that type.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
	public delegate void ParamUpdataDelegate(SParamUpdataArg arg);

	/// <summary>
	/// Same shape as MsgChannelProcImpl: the handler gets the raw pointer and decides itself how to
	/// read what it points at.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
	public delegate void ParamUpdataProcImpl(IntPtr arg);

	/// <summary>
	/// Standard payload kinds take the small values 1 to 5, while payloadUndefined sits one above
	/// payloadDevSpecBase, so comparing against payloadDevSpecBase separates the two groups.
	/// </summary>
	[Flags]
	public enum PayloadType
	{
		payloadUndefined    = 0x8001,
        payloadDevSpecBase  = 0x8000,
        payloadExtChunkData = 5,
        payloadChunkData    = 4,
        payloadFile         = 3,
        payloadRawdata      = 2,
        payloadImage        = 1,
	}

	/// <summary>
	/// Every Mono and Bay member has 0x01 as its top byte and every other defined format has 0x02,
	/// so the top byte alone splits single-channel and Bayer formats from the colour and YUV or
	/// YCbCr ones.
	/// </summary>
	[Flags]
	public enum PixelType
	{
        /// <summary>
        /// All real format values are positive, so -1 cannot collide with any of them.
        /// </summary>
        pixelTypeUndefined                           = -1,
        gvspPixelRGB16Planar                         = 0x02300024,
        gvspPixelRGB12Planar                         = 0x02300023,
        gvspPixelRGB10Planar                         = 0x02300022,
        gvspPixelRGB8Planar                          = 0x02180021,
        gvspPixelYCbCr709_411_8_CbYYCrYY             = 0x020C0042,
        gvspPixelYCbCr709_422_8_CbYCrY               = 0x02100045,
        gvspPixelYCbCr709_422_8                      = 0x02100041,
        gvspPixelYCbCr709_8_CbYCr                    = 0x02180040,
        gvspPixelYCbCr601_411_8_CbYYCrYY             = 0x020C003F,
        gvspPixelYCbCr601_422_8_CbYCrY               = 0x02100044,
        gvspPixelYCbCr601_422_8                      = 0x0210003E,
        gvspPixelYCbCr601_8_CbYCr                    = 0x0218003D,
        gvspPixelYCbCr411_8_CbYYCrYY                 = 0x020C003C,
        gvspPixelYCbCr422_8_CbYCrY                   = 0x02100043,
        gvspPixelYCbCr422_8                          = 0x0210003B,
        gvspPixelYCbCr8CbYCr                         = 0x0218003A,
        gvspPixelYUV8_UYV                            = 0x02180020,
        gvspPixelYUV422_8                            = 0x02100032,
        gvspPixelYUV422_8_UYVY                       = 0x0210001F,
        gvspPixelYUV411_8_UYYVYY                     = 0x020C001E,
        gvspPixelBGR565P                             = 0x02100036,
        gvspPixelRGB565P                             = 0x02100035,
        gvspPixelRGB12V1Packed                       = 0x02240034,
        gvspPixelRGB10P32                            = 0x0220001D,
        gvspPixelRGB10V1Packed                       = 0x0220001C,
        gvspPixelRGB16                               = 0x02300033,
        gvspPixelBGR12                               = 0x0230001B,
        gvspPixelRGB12                               = 0x0230001A,
        gvspPixelBGR10                               = 0x02300019,
        gvspPixelRGB10                               = 0x02300018,
        gvspPixelBGRA8                               = 0x02200017,
        gvspPixelRGBA8                               = 0x02200016,
        gvspPixelBGR8                                = 0x02180015,
        gvspPixelRGB8                                = 0x02180014,
        gvspPixelBayBG16                             = 0x01100031,
        gvspPixelBayGB16                             = 0x01100030,
        gvspPixelBayRG16                             = 0x0110002F,
        gvspPixelBayGR16                             = 0x0110002E,
        gvspPixelBayBG12Packed                       = 0x010C002D,
        gvspPixelBayGB12Packed                       = 0x010C002C,
        gvspPixelBayRG12Packed                       = 0x010C002B,
        gvspPixelBayGR12Packed                       = 0x010C002A,
        gvspPixelBayBG10Packed                       = 0x010C0029,
        gvspPixelBayGB10Packed                       = 0x010C0028,
        gvspPixelBayRG10Packed                       = 0x010C0027,
        gvspPixelBayGR10Packed                       = 0x010C0026,
        gvspPixelBayBG12                             = 0x01100013,
        gvspPixelBayGB12                             = 0x01100012,
        gvspPixelBayRG12                             = 0x01100011,
        gvspPixelBayGR12                             = 0x01100010,
        gvspPixelBayBG10                             = 0x0110000F,
        gvspPixelBayGB10                             = 0x0110000E,
        gvspPixelBayRG10                             = 0x0110000D,
        gvspPixelBayGR10                             = 0x0110000C,
        gvspPixelBayBG8                              = 0x0108000B,
        gvspPixelBayGB8                              = 0x0108000A,
        gvspPixelBayRG8                              = 0x01080009,
        gvspPixelBayGR8                              = 0x01080008,
        gvspPixelMono16                              = 0x01100007,
        gvspPixelMono14                              = 0x01100025,
        gvspPixelMono12Packed                        = 0x010C0006,
        gvspPixelMono12                              = 0x01100005,
        gvspPixelMono10Packed                        = 0x010C0004,
        gvspPixelMono10                              = 0x01100003,
        gvspPixelMono8S                              = 0x01080002,
        gvspPixelMono8                               = 0x01080001,
        gvspPixelMono4p                              = 0x01040039,
        gvspPixelMono2p                              = 0x01020038,
        gvspPixelMono1p                              = 0x01010037,
	}
	
	/// <summary>
	/// SStreamArg is marshaled into a managed value before the handler runs, so the handler does
	/// not read native memory itself.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public delegate void StreamArgDelegate(SStreamArg arg);

	/// <summary>
	/// As with the other IntPtr callbacks, nothing is converted: CharSet.Auto affects only strings,
	/// so the pointer arrives exactly as native code passed it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public delegate void UnInitExDataFuncDelegate(IntPtr arg);
    
}
