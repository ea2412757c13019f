/*
 * Declares the native entry points that a mixed managed/native camera wrapper calls:
 * parameter-node, camera, control-group, frame and stream wrappers, plus C runtime, C++ library
 * and Win32 helpers. It also implements, in managed code, the small destructor, accessor and
 * time-difference helpers that sit over those entry points. Each wrapper is treated as starting
 * with one smart-pointer-like or native member. Its destructor forwards to that member's
 * destructor, and its deleting form also frees the storage when bit 0 of the flag is set. The rest
 * runs the module's lifetime: Initialize counts the module in moduleRefCount and runs the setup
 * stages while a GC-rooted message names the step in progress, and DomainUnload or Cleanup undo
 * that count and tear process state down when the last user leaves. A reference-counted monitor
 * object and the _initatexit routines prepare the exit-function lists.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using d;

internal partial class Module1
{
	/// <summary>
	/// Progress marker for vtable setup, put back to ManagedAction_NotYetCalled by
	/// ResetVtablesState. FixedAddressValueType keeps this static at one address for its whole
	/// lifetime, so a native pointer taken to it keeps reading the live value.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State vtablesInitState;

	/// <summary>
	/// Flag cleared by ResetNativeInitFromCctor. Like every field in this group, it is pinned at a
	/// fixed address so native code can hold a pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool nativeInitFromCctor;

	/// <summary>
	/// Progress marker for native setup; ResetNativeState returns it to ManagedAction_NotYetCalled.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State nativeInitState;

	/// <summary>
	/// Progress marker for once-per-process setup; ResetPerProcessState returns it to
	/// ManagedAction_NotYetCalled.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State perProcessInitState;

	/// <summary>
	/// Is 0 until DomainUnload first does its work. Interlocked.Exchange there swaps in 1, so only
	/// one unload event ever gets past the check. ResetUnloadHandled sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainUnloadHandled;

	/// <summary>
	/// Gate for DomainUnload: while this is 0, unload events are ignored entirely.
	/// ResetUnloadRegistered clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainUnloadRegistered;

	/// <summary>
	/// Progress marker for per-app-domain setup; ResetPerAppDomainState returns it to
	/// ManagedAction_NotYetCalled.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State perAppDomainInitState;

	/// <summary>
	/// Capacity of the app-domain exit list, counted in entries. _initatexit_app_domain sets it to
	/// 32, which is how many 8-byte function pointers fit in the 256-byte block it allocates.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit-function block. It is stored in the form returned by
	/// _encode_pointer, not as a raw address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End marker of the app-domain exit list. It is set equal to the start at setup, so the list
	/// begins empty and entries sit between the two pointers.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Number of users of the shared lock object. AddLockReference raises it, and
	/// RemoveLockReference or DropLockReference lower it; the object is released when the count
	/// reaches 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Raw pointer form of a GCHandle for the lock object; null means no handle exists.
	/// GetLockHandle rebuilds the GCHandle from it with GCHandle.FromIntPtr.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Unmanaged plus PreserveSig marks a method whose body is native code rather than IL and whose
	/// return value comes back untranslated. The CountedImpl destructors below all forward to this
	/// base destructor.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SpCountedBase_Dtor(Melnonex.Memory.Detail.sp_counted_base* p0);

	/// <summary>
	/// Constructor shape used throughout: p0 is the caller-supplied storage to build in, p1 is the
	/// node being wrapped, and a BoolNodeWrap pointer is returned.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNodeWrap* BoolNodeWrap_Ctor(BoolNodeWrap* p0, BoolNode* p1);

	/// <summary>
	/// MarshalAs U1 on the return makes the runtime read a one-byte native bool instead of a
	/// four-byte BOOL. A mismatch would read stray bytes into the result.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool BoolNodeWrap_GetValue(BoolNodeWrap* p0, bool* p1);

	/// <summary>
	/// The U1 marshalling on the parameter also passes the new value as a single byte holding 0 or
	/// 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool BoolNodeWrap_SetValue(BoolNodeWrap* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Command nodes carry no value. After construction, Execute is their only operation here.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CmdNodeWrap* CmdNodeWrap_Ctor(CmdNodeWrap* p0, CmdNode* p1);

	/// <summary>
	/// Execute reports its outcome only through its one-byte result.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CmdNodeWrap_Execute(CmdNodeWrap* p0);

	/// <summary>
	/// Double nodes follow the same wrap-then-query pattern as bool nodes, with 64-bit
	/// floating-point values.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNodeWrap* DoubleNodeWrap_Ctor(DoubleNodeWrap* p0, DoubleNode* p1);

	/// <summary>
	/// The double pointer is a separate output channel beside the one-byte result, so the caller
	/// passes writable storage such as the address of a local.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool DoubleNodeWrap_GetValue(DoubleNodeWrap* p0, double* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool DoubleNodeWrap_SetValue(DoubleNodeWrap* p0, double p1);

	/// <summary>
	/// GetMin and GetMax share GetValue's shape, so a node's bounds are read the same way as its
	/// current value.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool DoubleNodeWrap_GetMin(DoubleNodeWrap* p0, double* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool DoubleNodeWrap_GetMax(DoubleNodeWrap* p0, double* p1);

	/// <summary>
	/// Enum nodes are read and written by symbol rather than by number.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNodeWrap* EnumNodeWrap_Ctor(EnumNodeWrap* p0, EnumNode* p1);

	/// <summary>
	/// The symbol comes back as a bi pointer, not a managed string, so the caller converts or reads
	/// it on the native side.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern bi* EnumNodeWrap_GetSymbol(EnumNodeWrap* p0);

	/// <summary>
	/// The new symbol is passed as an sbyte pointer, a narrow-character buffer, not a managed
	/// string.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool EnumNodeWrap_SetSymbol(EnumNodeWrap* p0, sbyte* p1);

	/// <summary>
	/// The list of symbols also comes back as a bi pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern bi* EnumNodeWrap_GetSymbolList(EnumNodeWrap* p0);

	/// <summary>
	/// Integer nodes use 64-bit long values for their value, minimum, maximum and increment.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNodeWrap* IntNodeWrap_Ctor(IntNodeWrap* p0, IntNode* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IntNodeWrap_GetValue(IntNodeWrap* p0, long* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IntNodeWrap_SetValue(IntNodeWrap* p0, long p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IntNodeWrap_GetMin(IntNodeWrap* p0, long* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IntNodeWrap_GetMax(IntNodeWrap* p0, long* p1);

	/// <summary>
	/// The increment uses the same out-pointer shape as the bounds, so value, bounds and step can
	/// be read in one pattern.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IntNodeWrap_GetIncrement(IntNodeWrap* p0, long* p1);

	/// <summary>
	/// String nodes mirror enum nodes: reads return a bi pointer and writes take an sbyte
	/// narrow-character pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringNodeWrap* StringNodeWrap_Ctor(StringNodeWrap* p0, StringNode* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern bi* StringNodeWrap_GetValue(StringNodeWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StringNodeWrap_SetValue(StringNodeWrap* p0, sbyte* p1);

	/// <summary>
	/// Unlike the node wrappers, the camera wrapper is built from a narrow-character string rather
	/// than from an existing node.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CameraWrap* CameraWrap_Ctor(CameraWrap* p0, sbyte* p1);

	/// <summary>
	/// The camera type comes back as a plain int, not as a typed enum.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_GetType(CameraWrap* p0);

	/// <summary>
	/// GetInfo1 through GetInfo7 share one shape: each returns a raw narrow-character pointer that
	/// managed code has to turn into a string itself, for example with new string(sbyte*).
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInfo1(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInfo2(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInfo3(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInfo4(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInfo5(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInfo6(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInfo7(CameraWrap* p0);

	/// <summary>
	/// Connect takes an access-permission value from ICamera. Note that this is a different enum
	/// type from the one IGigECamera uses further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CameraWrap_Connect(CameraWrap* p0, Melnonex.GenICam.ICamera.ECameraAccessPermission p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CameraWrap_Disconnect(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CameraWrap_IsConnected(CameraWrap* p0);

	/// <summary>
	/// Interface name and interface type follow the same raw-pointer and int conventions as the
	/// info getters and GetType.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CameraWrap_GetInterfaceName(CameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_GetInterfaceType(CameraWrap* p0);

	/// <summary>
	/// The file to download is named by a narrow-character path.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CameraWrap_DownloadFile(CameraWrap* p0, sbyte* p1);

	/// <summary>
	/// The memory and register calls share one shape: a raw buffer pointer plus an int count, with
	/// an int result instead of a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_ReadMemory(CameraWrap* p0, void* p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_WriteMemory(CameraWrap* p0, void* p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_ReadRegister(CameraWrap* p0, void* p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_WriteRegister(CameraWrap* p0, void* p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_SaveConfig(CameraWrap* p0, sbyte* p1);

	/// <summary>
	/// LoadConfig has a bi double-pointer output in addition to its int result.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CameraWrap_LoadConfig(CameraWrap* p0, sbyte* p1, bi** p2);

	/// <summary>
	/// The CameraWrap destructors below reinterpret the wrapper as a CameraPtr and call this.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CameraPtr_Dtor(Melnonex.Memory.CameraPtr* p0);

	/// <summary>
	/// Every control-group wrapper in this section is constructed from a CameraWrap pointer, not
	/// from a name or a node.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern AcquisitionControlWrap* AcquisitionControlWrap_Ctor(AcquisitionControlWrap* p0, CameraWrap* p1);

	/// <summary>
	/// The numbered getters return raw node pointers of several kinds. Only the declared return
	/// type says which node type a number yields, so check it before wrapping the result in the
	/// matching *NodeWrap.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CmdNode* AcquisitionControlWrap_GetCmdNode1(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CmdNode* AcquisitionControlWrap_GetCmdNode2(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* AcquisitionControlWrap_GetIntNode1(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AcquisitionControlWrap_GetDoubleNode1(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AcquisitionControlWrap_GetEnumNode1(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AcquisitionControlWrap_GetEnumNode2(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AcquisitionControlWrap_GetEnumNode3(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AcquisitionControlWrap_GetDoubleNode2(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AcquisitionControlWrap_GetEnumNode4(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AcquisitionControlWrap_GetDoubleNode3(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AcquisitionControlWrap_GetEnumNode5(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AcquisitionControlWrap_GetEnumNode6(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AcquisitionControlWrap_GetEnumNode7(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CmdNode* AcquisitionControlWrap_GetCmdNode3(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* AcquisitionControlWrap_GetBoolNode1(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AcquisitionControlWrap_GetDoubleNode4(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AcquisitionControlWrap_GetDoubleNode5(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* AcquisitionControlWrap_GetBoolNode2(AcquisitionControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AcquisitionControlPtr_Dtor(Melnonex.Memory.AcquisitionControlPtr* p0);

	/// <summary>
	/// Both DigitalIOControlWrap and ParameterGatewayWrap destructors in this class treat their
	/// wrapper as a ParameterPtr and call this.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ParameterPtr_Dtor(Melnonex.Memory.ParameterPtr* p0);

	/// <summary>
	/// These imports use the Cdecl calling convention with SetLastError enabled. The runtime saves
	/// the thread's last Win32 error after each call, so Marshal.GetLastWin32Error reports that
	/// call's error and not a later one.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_string* StdString_Ctor(std.basic_string* p0, sbyte* p1);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StdString_Dtor(std.basic_string* p0);

	/// <summary>
	/// CStr gives a narrow-character view of the string and Size gives its length as an unsigned
	/// 64-bit count.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* StdString_CStr(std.basic_string* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong StdString_Size(std.basic_string* p0);

	/// <summary>
	/// Each node kind has a holder destructor and a Release entry; the bool, cmd, double, enum, int
	/// and string kinds follow the same pairing.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void BoolNodeHolder_Dtor(BoolNodeHolder* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void BoolNode_Release(BoolNode* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CmdNodeHolder_Dtor(CmdNodeHolder* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CmdNode_Release(CmdNode* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DoubleNodeHolder_Dtor(DoubleNodeHolder* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DoubleNode_Release(DoubleNode* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EnumNodeHolder_Dtor(EnumNodeHolder* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EnumNode_Release(EnumNode* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void IntNodeHolder_Dtor(IntNodeHolder* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void IntNode_Release(IntNode* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StringNodeHolder_Dtor(StringNodeHolder* p0);

	/// <summary>
	/// Takes the same uint flag argument as the managed deleting destructors in this class.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CString_VectorDeletingDtor(Melnonex.Infra.CString* p0, uint p1);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.cx* StdObject_Copy(std.cx* p0, std.cx* p1);

	/// <summary>
	/// CString_Assign and the two CString_Ctor overloads cover assignment, copy construction and,
	/// at the later overload, default construction.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* CString_Assign(Melnonex.Infra.CString* p0, Melnonex.Infra.CString* p1);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* CString_Ctor(Melnonex.Infra.CString* p0, Melnonex.Infra.CString* p1);

	/// <summary>
	/// Standard Win32 conversion from UTF-16 to a multibyte code page. Passing 0 as the output size
	/// asks for the required byte count instead of converting.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// The reverse Win32 conversion, from multibyte text to UTF-16, with the same sizing
	/// convention.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CIntNode_Dtor(Melnonex.GenICam.CIntNode* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CString_CStr(Melnonex.Infra.CString* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CString_Dtor(Melnonex.Infra.CString* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* CString_Ctor(Melnonex.Infra.CString* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CEnumNode_Dtor(Melnonex.GenICam.CEnumNode* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CDoubleNode_Dtor(Melnonex.GenICam.CDoubleNode* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CCmdNode_Dtor(Melnonex.GenICam.CCmdNode* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CBoolNode_Dtor(Melnonex.GenICam.CBoolNode* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* NewArray(ulong p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(ulong p0);

	/// <summary>
	/// StdException_Copy and _CxxThrowException together raise a native C++ exception: the
	/// exception object is copied, then thrown with its throw-info descriptor.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.exception* StdException_Copy(std.exception* p0, std.exception* p1);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StdException_Dtor(std.exception* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteArray(void* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	/// <summary>
	/// Analog controls expose numbered enum, int and double node getters, following the
	/// acquisition-control pattern.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern AnalogControlWrap* AnalogControlWrap_Ctor(AnalogControlWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AnalogControlWrap_GetEnumNode1(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AnalogControlWrap_GetEnumNode2(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* AnalogControlWrap_GetIntNode1(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AnalogControlWrap_GetEnumNode3(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AnalogControlWrap_GetDoubleNode1(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AnalogControlWrap_GetDoubleNode2(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AnalogControlWrap_GetEnumNode4(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* AnalogControlWrap_GetEnumNode5(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* AnalogControlWrap_GetDoubleNode3(AnalogControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AnalogControlPtr_Dtor(Melnonex.Memory.AnalogControlPtr* p0);

	/// <summary>
	/// Copy-constructing overload of StdString_Ctor, taking another std.basic_string in place of a
	/// narrow-character pointer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_string* StdString_Ctor(std.basic_string* p0, std.basic_string* p1);

	/// <summary>
	/// A sized delete also passes the size of the block being freed.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteSized(void* p0, ulong p1);

	/// <summary>
	/// Device controls expose only string nodes here.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DeviceControlWrap* DeviceControlWrap_Ctor(DeviceControlWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringNode* DeviceControlWrap_GetStringNode1(DeviceControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringNode* DeviceControlWrap_GetStringNode2(DeviceControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeviceControlPtr_Dtor(Melnonex.Memory.DeviceControlPtr* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StringNode_Release(StringNode* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CStringNode_Dtor(Melnonex.GenICam.CStringNode* p0);

	/// <summary>
	/// Digital I/O controls mix enum, bool, int and double nodes under numbered getters.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DigitalIOControlWrap* DigitalIOControlWrap_Ctor(DigitalIOControlWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* DigitalIOControlWrap_GetEnumNode1(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* DigitalIOControlWrap_GetEnumNode2(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* DigitalIOControlWrap_GetBoolNode1(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* DigitalIOControlWrap_GetBoolNode2(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* DigitalIOControlWrap_GetIntNode1(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* DigitalIOControlWrap_GetEnumNode3(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* DigitalIOControlWrap_GetEnumNode4(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* DigitalIOControlWrap_GetBoolNode3(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* DigitalIOControlWrap_GetDoubleNode1(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* DigitalIOControlWrap_GetEnumNode5(DigitalIOControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* DigitalIOControlWrap_GetDoubleNode2(DigitalIOControlWrap* p0);

	/// <summary>
	/// The event-subscription wrapper is built from the camera. The four EventHandle destructors
	/// below belong to the same group.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EventSubscribeWrap* EventSubscribeWrap_Ctor(EventSubscribeWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EventSubscribePtr_Dtor(Melnonex.Memory.EventSubscribePtr* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EventHandle1_Dtor(Melnonex.Memory.EventHandle1* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EventHandle2_Dtor(Melnonex.Memory.EventHandle2* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EventHandle3_Dtor(Melnonex.Memory.EventHandle3* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EventHandle4_Dtor(Melnonex.Memory.EventHandle4* p0);

	/// <summary>
	/// A block exposes two regions, main data and extra data, each as a byte pointer with a
	/// separate uint size. Read each pointer together with its matching size.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BlockWrap* BlockWrap_Ctor(BlockWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* BlockWrap_GetExtraData(BlockWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint BlockWrap_GetExtraSize(BlockWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* BlockWrap_GetData(BlockWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint BlockWrap_GetSize(BlockWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool BlockWrap_IsValid(BlockWrap* p0);

	/// <summary>
	/// This one-argument Reset overload sits beside a two-argument form declared a few lines below.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void BlockWrap_Reset(BlockWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void BlockWrap_Clone(BlockWrap* p0, BlockWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void BlockWrap_Reset(BlockWrap* p0, BlockWrap* p1);

	/// <summary>
	/// A frame can be built empty or from an existing BlockWrap.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CFrameWrap* CFrameWrap_Ctor(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CFrameWrap* CFrameWrap_Ctor(CFrameWrap* p0, BlockWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CFrameWrap_Reset(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CFrameWrap_IsValid(CFrameWrap* p0);

	/// <summary>
	/// The image arrives as an untyped pointer. Its byte count comes from GetImageSize and its
	/// layout from width, height, padding and pixel type.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CFrameWrap_GetImage(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetFrameStatus(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetImageWidth(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetImageHeight(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetImageSize(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.GenICam.EPixelType CFrameWrap_GetPixelType(CFrameWrap* p0);

	/// <summary>
	/// Timestamp and block id are 64-bit unsigned values.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong CFrameWrap_GetImageTimeStamp(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong CFrameWrap_GetBlockId(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern hq* CFrameWrap_GetPayloadTypes(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetChunkCount(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetImagePaddingX(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetImagePaddingY(CFrameWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CFrameWrap_GetImageRecvFrameTime(CFrameWrap* p0);

	/// <summary>
	/// A chunk is chosen by a uint index, and a uint pointer gives a second output beside the bi
	/// pointer result. GetChunkCount gives the number of chunks.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern bi* CFrameWrap_GetChunkData(CFrameWrap* p0, uint p1, uint* p2);

	/// <summary>
	/// CFrame_Dtor and CBlock_Dtor are what the frame and block wrapper destructors below call.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CFrame_Dtor(Melnonex.GenICam.CFrame* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CBlock_Dtor(Melnonex.Memory.CBlock* p0);

	/// <summary>
	/// GigE and USB wrappers are built from an existing CameraWrap. Their string getters take and
	/// return native CString pointers, whose text CString_CStr exposes.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern GigECameraWrap* GigECameraWrap_Ctor(GigECameraWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigECameraWrap_GetString1(GigECameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigECameraWrap_GetString2(GigECameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigECameraWrap_GetString3(GigECameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigECameraWrap_GetString4(GigECameraWrap* p0, Melnonex.Infra.CString* p1);

	/// <summary>
	/// ForceIp takes three narrow-character strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool GigECameraWrap_ForceIp(GigECameraWrap* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	/// <summary>
	/// This access-permission enum belongs to IGigECamera and is a separate type from the ICamera
	/// enum that Connect takes.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.GenICam.IGigECamera.ECameraAccessPermission GigECameraWrap_GetAccessPermission(GigECameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigECameraWrap_GetString5(GigECameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigECameraWrap_GetString6(GigECameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GigECameraPtr_Dtor(Melnonex.Memory.GigECameraPtr* p0);

	/// <summary>
	/// The GigE interface wrapper is also built from a CameraWrap and uses the same CString getter
	/// shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern GigEInterfaceWrap* GigEInterfaceWrap_Ctor(GigEInterfaceWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigEInterfaceWrap_GetString1(GigEInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigEInterfaceWrap_GetString2(GigEInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigEInterfaceWrap_GetString3(GigEInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigEInterfaceWrap_GetString4(GigEInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* GigEInterfaceWrap_GetString5(GigEInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GigEInterfacePtr_Dtor(Melnonex.Memory.GigEInterfacePtr* p0);

	/// <summary>
	/// Besides string getters, the USB camera wrapper has four yes/no speed queries and a driver
	/// check, all returning one-byte bools.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern UsbCameraWrap* UsbCameraWrap_Ctor(UsbCameraWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString1(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString2(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString3(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString4(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString5(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString6(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UsbCameraWrap_IsLowSpeedSupported(UsbCameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UsbCameraWrap_IsFullSupported(UsbCameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UsbCameraWrap_IsHighSpeedSupported(UsbCameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UsbCameraWrap_IsSuperSpeedSupported(UsbCameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString7(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbCameraWrap_GetString8(UsbCameraWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UsbCameraWrap_IsDriverInstalled(UsbCameraWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void UsbCameraPtr_Dtor(Melnonex.Memory.UsbCameraPtr* p0);

	/// <summary>
	/// The USB interface wrapper has only CString getters and a pointer destructor.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern UsbInterfaceWrap* UsbInterfaceWrap_Ctor(UsbInterfaceWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbInterfaceWrap_GetString1(UsbInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbInterfaceWrap_GetString2(UsbInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbInterfaceWrap_GetString3(UsbInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbInterfaceWrap_GetString4(UsbInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbInterfaceWrap_GetString5(UsbInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.Infra.CString* UsbInterfaceWrap_GetString6(UsbInterfaceWrap* p0, Melnonex.Infra.CString* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void UsbInterfacePtr_Dtor(Melnonex.Memory.UsbInterfacePtr* p0);

	/// <summary>
	/// Image geometry is split across node kinds: width, height and offsets are integer nodes,
	/// pixel format is an enum node and reversal is bool nodes.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ImageFormatControlWrap* ImageFormatControlWrap_Ctor(ImageFormatControlWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ImageFormatControlWrap_GetHeight(ImageFormatControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ImageFormatControlWrap_GetWidth(ImageFormatControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ImageFormatControlWrap_GetOffsetX(ImageFormatControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ImageFormatControlWrap_GetOffsetY(ImageFormatControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* ImageFormatControlWrap_GetPixelFormat(ImageFormatControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* ImageFormatControlWrap_GetReverseX(ImageFormatControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* ImageFormatControlWrap_GetReverseY(ImageFormatControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ImageFormatControlPtr_Dtor(Melnonex.Memory.ImageFormatControlPtr* p0);

	/// <summary>
	/// Image-processing settings are mostly integer nodes, with enum nodes for modes and a bool
	/// node for the automatic sharpness switch.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ISPControlWrap* ISPControlWrap_Ctor(ISPControlWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetBrightness(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetSharpness(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* ISPControlWrap_GetSharpnessAuto(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* ISPControlWrap_GetSharpnessEnable(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetContrast(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetHue(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetSaturation(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetDigitalshift(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* ISPControlWrap_GetDenoisingMode(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetDenoising(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* ISPControlWrap_GetContrastMode(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ISPControlWrap_GetContrastThreshold(ISPControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ISPControlPtr_Dtor(Melnonex.Memory.ISPControlPtr* p0);

	/// <summary>
	/// Parameter lookup by name, with one getter per node kind. The caller must pick the getter
	/// that matches the node's kind, since each returns a differently typed pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ParameterGatewayWrap* ParameterGatewayWrap_Ctor(ParameterGatewayWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* ParameterGatewayWrap_GetBoolNode(ParameterGatewayWrap* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* ParameterGatewayWrap_GetIntNode(ParameterGatewayWrap* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DoubleNode* ParameterGatewayWrap_GetDoubleNode(ParameterGatewayWrap* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CmdNode* ParameterGatewayWrap_GetCmdNode(ParameterGatewayWrap* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern EnumNode* ParameterGatewayWrap_GetEnumNode(ParameterGatewayWrap* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringNode* ParameterGatewayWrap_GetStringNode(ParameterGatewayWrap* p0, sbyte* p1);

	/// <summary>
	/// Loads a frame wrapper from a native CFrame.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CFrameWrap_Assign(CFrameWrap* p0, Melnonex.GenICam.CFrame* p1);

	/// <summary>
	/// The stream source takes a ushort beside the camera.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StreamSourceWrap* StreamSourceWrap_Ctor(StreamSourceWrap* p0, CameraWrap* p1, ushort p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StreamSourceWrap_Dtor(StreamSourceWrap* p0);

	/// <summary>
	/// Grabbing starts with a uint and a grab strategy from IStreamSource.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_StartGrabbing(StreamSourceWrap* p0, uint p1, Melnonex.GenICam.IStreamSource.EGrabStrategy p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_StopGrabbing(StreamSourceWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_IsGrabbing(StreamSourceWrap* p0);

	/// <summary>
	/// GetFrame fills a caller-supplied CFrameWrap and takes a uint argument, reporting success as
	/// a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_GetFrame(StreamSourceWrap* p0, CFrameWrap* p1, uint p2);

	/// <summary>
	/// Buffer count, inter-packet timeout, resend limit and lost-packet limit each take one uint
	/// and report success as a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_SetBufferCount(StreamSourceWrap* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_SetInterPacketTimeout(StreamSourceWrap* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_SetSingleResendMaxPacketNum(StreamSourceWrap* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_SetMaxLostPacketNum(StreamSourceWrap* p0, uint p1);

	/// <summary>
	/// Statistics are written into a caller-supplied StreamStatisticsInfo structure.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_GetStatistics(StreamSourceWrap* p0, Melnonex.GenICam.StreamStatisticsInfo* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_ResetStatisticsInfo(StreamSourceWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamSourceWrap_ClearFrameBuffer(StreamSourceWrap* p0);

	/// <summary>
	/// Frame-callback and stream-helper destructors used for stream teardown.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FrameCallback_Dtor(Melnonex.Infra.FrameCallback* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StreamSourceHelper_Dtor(Melnonex.Memory.StreamSourceHelper* p0);

	/// <summary>
	/// Two fixed operations, two config-set application calls and a current-set query make up
	/// user-set control.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern UserSetControlWrap* UserSetControlWrap_Ctor(UserSetControlWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UserSetControlWrap_Operation1(UserSetControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UserSetControlWrap_ApplyConfigSet1(UserSetControlWrap* p0, Melnonex.GenICam.IUserSetControl.EConfigSet p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UserSetControlWrap_ApplyConfigSet2(UserSetControlWrap* p0, Melnonex.GenICam.IUserSetControl.EConfigSet p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern Melnonex.GenICam.IUserSetControl.EConfigSet UserSetControlWrap_GetCurrentSet(UserSetControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UserSetControlWrap_Operation2(UserSetControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void UserSetControlPtr_Dtor(Melnonex.Memory.UserSetControlPtr* p0);

	/// <summary>
	/// Discovery returns a jg pointer, either filtered by interface type or looked up by a
	/// narrow-character key.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern jg* CSystemWrap_Discover(CSystemWrap* p0, Melnonex.GenICam.CSystem.EInterfaceType p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern jg* CSystemWrap_DiscoverByKey(CSystemWrap* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CSystemWrap_GetVersion(CSystemWrap* p0);

	/// <summary>
	/// Transport-layer controls expose int, bool and string nodes under numbered getters.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern TransportLayerControlWrap* TransportLayerControlWrap_Ctor(TransportLayerControlWrap* p0, CameraWrap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* TransportLayerControlWrap_GetIntNode1(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* TransportLayerControlWrap_GetBoolNode1(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* TransportLayerControlWrap_GetBoolNode2(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringNode* TransportLayerControlWrap_GetStringNode1(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringNode* TransportLayerControlWrap_GetStringNode2(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringNode* TransportLayerControlWrap_GetStringNode3(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern BoolNode* TransportLayerControlWrap_GetBoolNode3(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern IntNode* TransportLayerControlWrap_GetIntNode2(TransportLayerControlWrap* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void TransportLayerControlPtr_Dtor(Melnonex.Memory.TransportLayerControlPtr* p0);

	/// <summary>
	/// C runtime heap pair: blocks from malloc go back through free.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* malloc(ulong p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void free(void* p0);

	/// <summary>
	/// Win32 local-memory calls: a block from LocalAlloc is locked to get a usable address,
	/// unlocked when done and released with LocalFree.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalFree(void* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LocalUnlock(void* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalLock(void* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalAlloc(uint p0, ulong p1);

	/// <summary>
	/// memmove copies correctly even when the source and destination ranges overlap.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	/// <summary>
	/// Win32 file I/O: CreateFileA opens with a narrow path, SetFilePointer positions, WriteFile
	/// writes and CloseHandle releases the handle.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CloseHandle(void* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	/// <summary>
	/// QueryPerformanceCounter gives ticks and QueryPerformanceFrequency gives ticks per second;
	/// elapsed seconds equal the tick difference divided by the frequency.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int QueryPerformanceCounter(_LARGE_INTEGER* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int QueryPerformanceFrequency(_LARGE_INTEGER* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	/// <summary>
	/// Sleep takes its delay in milliseconds.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// The two-argument form is the one Initialize's catch blocks use, passing the current
	/// GC-rooted message and the caught exception.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void RuntimeStartupCheck();

	/// <summary>
	/// Cleanup reports a failure during its own teardown through this call, pairing the original
	/// load failure with the new one.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// InitializeUninitializer hands DomainUnload to this registration call.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	/// <summary>
	/// UninitializeProcess calls _cexit only when runtimeStartedHere is set.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.locale.facet* LocaleFacet_Decref(std.locale.facet* p0);

	/// <summary>
	/// _Fac_tidy_m brackets its list walk with LockitEnter and LockitLeave, using lock id 0.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void LockitEnter(int p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void LockitLeave(int p0);

	/// <summary>
	/// _AtModuleExit_m calls abort when an exit function cannot be registered.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void abort();

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	/// <summary>
	/// Pointers stored through _encode_pointer must pass through _decode_pointer before being used
	/// as addresses.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Deleting destructor: it always destroys the wrapper and frees its storage only when bit 0 of
	/// b is set. With b = 1 the object is destroyed and freed, with b = 0 it is only destroyed, and
	/// with b = 3 it is also freed because only bit 0 is tested.
	/// </summary>
	internal unsafe static void* CameraWrap_DeletingDtor(CameraWrap* a, uint b)
	{
		// The cast adds no offset, so this relies on the CameraPtr sitting at the very start of
		// the CameraWrap.
		Module1.CameraPtr_Dtor((Melnonex.Memory.CameraPtr*)a);
		if ((b & 1u) != 0u)
		{
			// The memory goes back through delete, so it must have come from the matching scalar
			// new.
			Module1.delete((void*)a);
		}
		// The same address is returned even after freeing. When bit 0 was set, the caller must not
		// dereference it.
		return (void*)a;
	}

	/// <summary>
	/// Non-deleting form, for wrappers whose storage is owned elsewhere: it runs the same CameraPtr
	/// destructor and frees nothing.
	/// </summary>
	internal unsafe static void CameraWrap_Dtor(CameraWrap* a)
	{
		Module1.CameraPtr_Dtor((Melnonex.Memory.CameraPtr*)a);
	}

	/// <summary>
	/// Bool node deleting destructor. It runs the CBoolNode destructor at offset zero and frees the
	/// storage when bit 0 of b is set.
	/// </summary>
	internal unsafe static void* BoolNode_DeletingDtor(BoolNode* a, uint b)
	{
		Module1.CBoolNode_Dtor((Melnonex.GenICam.CBoolNode*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Same pattern for command nodes, using the CCmdNode destructor.
	/// </summary>
	internal unsafe static void* CmdNode_DeletingDtor(CmdNode* a, uint b)
	{
		Module1.CCmdNode_Dtor((Melnonex.GenICam.CCmdNode*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Same pattern for double nodes, using the CDoubleNode destructor.
	/// </summary>
	internal unsafe static void* DoubleNode_DeletingDtor(DoubleNode* a, uint b)
	{
		Module1.CDoubleNode_Dtor((Melnonex.GenICam.CDoubleNode*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Same pattern for enum nodes, using the CEnumNode destructor.
	/// </summary>
	internal unsafe static void* EnumNode_DeletingDtor(EnumNode* a, uint b)
	{
		Module1.CEnumNode_Dtor((Melnonex.GenICam.CEnumNode*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Same pattern for integer nodes, using the CIntNode destructor.
	/// </summary>
	internal unsafe static void* IntNode_DeletingDtor(IntNode* a, uint b)
	{
		Module1.CIntNode_Dtor((Melnonex.GenICam.CIntNode*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Non-deleting node destructors: each reinterprets the wrapper as its C-prefixed node type and
	/// destroys it in place, without freeing.
	/// </summary>
	internal unsafe static void BoolNode_Dtor(BoolNode* a)
	{
		Module1.CBoolNode_Dtor((Melnonex.GenICam.CBoolNode*)a);
	}

	internal unsafe static void CmdNode_Dtor(CmdNode* a)
	{
		Module1.CCmdNode_Dtor((Melnonex.GenICam.CCmdNode*)a);
	}

	internal unsafe static void DoubleNode_Dtor(DoubleNode* a)
	{
		Module1.CDoubleNode_Dtor((Melnonex.GenICam.CDoubleNode*)a);
	}

	internal unsafe static void EnumNode_Dtor(EnumNode* a)
	{
		Module1.CEnumNode_Dtor((Melnonex.GenICam.CEnumNode*)a);
	}

	internal unsafe static void IntNode_Dtor(IntNode* a)
	{
		Module1.CIntNode_Dtor((Melnonex.GenICam.CIntNode*)a);
	}

	/// <summary>
	/// Deleting destructor for a CString: it destroys the string and frees the object itself only
	/// when bit 0 of b is set.
	/// </summary>
	internal unsafe static void* CString_DeletingDtor(Melnonex.Infra.CString* a, uint b)
	{
		Module1.CString_Dtor(a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Each CountedImpl destructor treats the object as starting with sp_counted_base and runs only
	/// that base destructor.
	/// </summary>
	internal unsafe static void CountedImpl1_Dtor(Melnonex.Memory.Detail.CountedImpl1* a)
	{
		Module1.SpCountedBase_Dtor((Melnonex.Memory.Detail.sp_counted_base*)a);
	}

	internal unsafe static void CountedImpl2_Dtor(Melnonex.Memory.Detail.CountedImpl2* a)
	{
		Module1.SpCountedBase_Dtor((Melnonex.Memory.Detail.sp_counted_base*)a);
	}

	internal unsafe static void CountedImpl3_Dtor(Melnonex.Memory.Detail.CountedImpl3* a)
	{
		Module1.SpCountedBase_Dtor((Melnonex.Memory.Detail.sp_counted_base*)a);
	}

	/// <summary>
	/// Analog control wrapper, deleting form: it destroys the AnalogControlPtr at offset zero, then
	/// frees the storage if bit 0 of b is set.
	/// </summary>
	internal unsafe static void* AnalogControlWrap_DeletingDtor(AnalogControlWrap* a, uint b)
	{
		Module1.AnalogControlPtr_Dtor((Melnonex.Memory.AnalogControlPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Non-deleting analog form: it destroys the AnalogControlPtr only.
	/// </summary>
	internal unsafe static void AnalogControlWrap_Dtor(AnalogControlWrap* a)
	{
		Module1.AnalogControlPtr_Dtor((Melnonex.Memory.AnalogControlPtr*)a);
	}

	/// <summary>
	/// Assignment that copies nothing from b and returns a, so the target keeps its contents and
	/// chained assignment yields the target.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Container_base_aux* ContainerBaseAux_Assign(std._Container_base_aux* a, std._Container_base_aux* b)
	{
		return a;
	}

	/// <summary>
	/// Zeroes the first 8 bytes, the count pointer, so a new shared_count starts out holding
	/// nothing.
	/// </summary>
	internal unsafe static Melnonex.Memory.Detail.shared_count* SharedCount_Ctor(Melnonex.Memory.Detail.shared_count* a)
	{
		*(long*)a = 0L;
		return a;
	}

	/// <summary>
	/// Treats the first pointer field of the vector as the base of its element array and steps by 8
	/// bytes per element. For n = 3 the result is base + 24. There is no bounds check, so n must
	/// stay below the element count.
	/// </summary>
	internal unsafe static Melnonex.Infra.CString* CStringVector_At(Melnonex.Infra.CStringVector* a, ulong n)
	{
		return (Melnonex.Infra.CString*)((byte*)*(void**)a + n * 8uL);
	}

	/// <summary>
	/// Teardown is delegated entirely to aom.
	/// </summary>
	internal unsafe static void CStringVector_Dtor(Melnonex.Infra.CStringVector* a)
	{
		Module1.aom(a);
	}

	/// <summary>
	/// Returns the first pointer-sized field of the CameraPtr, the ICamera pointer it holds, with
	/// no null check.
	/// </summary>
	internal unsafe static Melnonex.GenICam.ICamera* CameraPtr_Get(Melnonex.Memory.CameraPtr* a)
	{
		return *(Melnonex.GenICam.ICamera**)a;
	}

	/// <summary>
	/// Reads the same field that CStringVector_At uses as its base, so CStringVector_At(a, 0)
	/// equals this result.
	/// </summary>
	internal unsafe static Melnonex.Infra.CString* CStringVector_Data(Melnonex.Infra.CStringVector* a)
	{
		return *(Melnonex.Infra.CString**)a;
	}

	/// <summary>
	/// Destroys one element in place without freeing it, since vector elements live inside a block
	/// owned by the vector.
	/// </summary>
	internal unsafe static void CString_Destroy(Melnonex.Infra.CString* value)
	{
		Module1.CString_Dtor(value);
	}

	/// <summary>
	/// String node deleting destructor: it runs CStringNode_Dtor at offset zero and frees the
	/// storage when bit 0 of b is set.
	/// </summary>
	internal unsafe static void* StringNode_DeletingDtor(StringNode* a, uint b)
	{
		Module1.CStringNode_Dtor((Melnonex.GenICam.CStringNode*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Non-deleting form: it destroys the CStringNode in place.
	/// </summary>
	internal unsafe static void StringNode_Dtor(StringNode* a)
	{
		Module1.CStringNode_Dtor((Melnonex.GenICam.CStringNode*)a);
	}

	/// <summary>
	/// Same forwarding to sp_counted_base as the other CountedImpl destructors.
	/// </summary>
	internal unsafe static void CountedImpl4_Dtor(Melnonex.Memory.Detail.CountedImpl4* a)
	{
		Module1.SpCountedBase_Dtor((Melnonex.Memory.Detail.sp_counted_base*)a);
	}

	/// <summary>
	/// The digital I/O wrapper is torn down through ParameterPtr_Dtor, the same call
	/// ParameterGatewayWrap uses. Any change to one wrapper's layout has to keep a ParameterPtr at
	/// offset zero.
	/// </summary>
	internal unsafe static void* DigitalIOControlWrap_DeletingDtor(DigitalIOControlWrap* a, uint b)
	{
		Module1.ParameterPtr_Dtor((Melnonex.Memory.ParameterPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Non-deleting digital I/O form: it destroys the ParameterPtr only.
	/// </summary>
	internal unsafe static void DigitalIOControlWrap_Dtor(DigitalIOControlWrap* a)
	{
		Module1.ParameterPtr_Dtor((Melnonex.Memory.ParameterPtr*)a);
	}

	/// <summary>
	/// CountedImpl5 and CountedImpl6 forward to sp_counted_base like the rest.
	/// </summary>
	internal unsafe static void CountedImpl5_Dtor(Melnonex.Memory.Detail.CountedImpl5* a)
	{
		Module1.SpCountedBase_Dtor((Melnonex.Memory.Detail.sp_counted_base*)a);
	}

	internal unsafe static void CountedImpl6_Dtor(Melnonex.Memory.Detail.CountedImpl6* a)
	{
		Module1.SpCountedBase_Dtor((Melnonex.Memory.Detail.sp_counted_base*)a);
	}

	/// <summary>
	/// Event-subscription deleting destructor: it destroys the EventSubscribePtr at offset zero and
	/// frees the storage when bit 0 of b is set.
	/// </summary>
	internal unsafe static void* EventSubscribeWrap_DeletingDtor(EventSubscribeWrap* a, uint b)
	{
		Module1.EventSubscribePtr_Dtor((Melnonex.Memory.EventSubscribePtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void EventSubscribeWrap_Dtor(EventSubscribeWrap* a)
	{
		Module1.EventSubscribePtr_Dtor((Melnonex.Memory.EventSubscribePtr*)a);
	}

	/// <summary>
	/// Returns the IEventSubscribe pointer held in the first field.
	/// </summary>
	internal unsafe static Melnonex.GenICam.IEventSubscribe* EventSubscribePtr_Get(Melnonex.Memory.EventSubscribePtr* a)
	{
		return *(Melnonex.GenICam.IEventSubscribe**)a;
	}

	/// <summary>
	/// Reinterprets the wrapper as a callback target at the same address. No offset is applied, so
	/// the target type must begin where the wrapper begins.
	/// </summary>
	internal unsafe static Melnonex.Infra.gv.X* EventSubscribeWrap_AsCallbackTarget1(EventSubscribeWrap* input)
	{
		return (Melnonex.Infra.gv.X*)input;
	}

	/// <summary>
	/// Returns its argument unchanged; the only work is the implicit conversion from c.gp to c.hh
	/// at the return.
	/// </summary>
	internal static c.hh ConvertCallback1(c.gp input)
	{
		return input;
	}

	/// <summary>
	/// Second callback-target view of the same wrapper, again with no address adjustment.
	/// </summary>
	internal unsafe static Melnonex.Infra.gz.X* EventSubscribeWrap_AsCallbackTarget2(EventSubscribeWrap* input)
	{
		return (Melnonex.Infra.gz.X*)input;
	}

	/// <summary>
	/// Returns its argument unchanged; the only work is the implicit conversion from c.gq to c.hi.
	/// </summary>
	internal static c.hi ConvertCallback2(c.gq input)
	{
		return input;
	}

	/// <summary>
	/// Block deleting destructor: it runs CBlock_Dtor on the wrapper's start and frees the storage
	/// when bit 0 of b is set.
	/// </summary>
	internal unsafe static void* BlockWrap_DeletingDtor(BlockWrap* a, uint b)
	{
		Module1.CBlock_Dtor((Melnonex.Memory.CBlock*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Non-deleting block form.
	/// </summary>
	internal unsafe static void BlockWrap_Dtor(BlockWrap* a)
	{
		Module1.CBlock_Dtor((Melnonex.Memory.CBlock*)a);
	}

	/// <summary>
	/// Frame deleting destructor: it runs CFrame_Dtor on the wrapper's start and frees the storage
	/// when bit 0 of b is set.
	/// </summary>
	internal unsafe static void* CFrameWrap_DeletingDtor(CFrameWrap* a, uint b)
	{
		Module1.CFrame_Dtor((Melnonex.GenICam.CFrame*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Non-deleting frame form.
	/// </summary>
	internal unsafe static void CFrameWrap_Dtor(CFrameWrap* a)
	{
		Module1.CFrame_Dtor((Melnonex.GenICam.CFrame*)a);
	}

	/// <summary>
	/// Same layout as CStringVector_At, but with a 4-byte stride for enum elements. For n = 2 the
	/// result is base + 8. The caller must keep n in range.
	/// </summary>
	internal unsafe static Melnonex.GenICam.CFrame.EPayloadType* PayloadTypeVector_At(Melnonex.Infra.PayloadTypeVector* a, ulong n)
	{
		return (Melnonex.GenICam.CFrame.EPayloadType*)((byte*)*(void**)a + n * 4uL);
	}

	/// <summary>
	/// Returns the element base pointer from the vector's first field, equal to
	/// PayloadTypeVector_At(a, 0).
	/// </summary>
	internal unsafe static Melnonex.GenICam.CFrame.EPayloadType* PayloadTypeVector_Data(Melnonex.Infra.PayloadTypeVector* a)
	{
		return *(Melnonex.GenICam.CFrame.EPayloadType**)a;
	}

	/// <summary>
	/// Empty because an enum value needs no teardown; it exists so payload-type elements can be
	/// handled the same way as CString elements.
	/// </summary>
	internal unsafe static void PayloadType_Destroy(Melnonex.GenICam.CFrame.EPayloadType* value)
	{
	}

	/// <summary>
	/// GigE camera deleting destructor, following the same destroy-then-maybe-free pattern over
	/// GigECameraPtr.
	/// </summary>
	internal unsafe static void* GigECameraWrap_DeletingDtor(GigECameraWrap* a, uint b)
	{
		Module1.GigECameraPtr_Dtor((Melnonex.Memory.GigECameraPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void GigECameraWrap_Dtor(GigECameraWrap* a)
	{
		Module1.GigECameraPtr_Dtor((Melnonex.Memory.GigECameraPtr*)a);
	}

	/// <summary>
	/// Get and Deref below read the same first field and return the same IGigECamera pointer.
	/// </summary>
	internal unsafe static Melnonex.GenICam.IGigECamera* GigECameraPtr_Get(Melnonex.Memory.GigECameraPtr* a)
	{
		return *(Melnonex.GenICam.IGigECamera**)a;
	}

	internal unsafe static Melnonex.GenICam.IGigECamera* GigECameraPtr_Deref(Melnonex.Memory.GigECameraPtr* a)
	{
		return *(Melnonex.GenICam.IGigECamera**)a;
	}

	/// <summary>
	/// GigE interface deleting destructor over GigEInterfacePtr.
	/// </summary>
	internal unsafe static void* GigEInterfaceWrap_DeletingDtor(GigEInterfaceWrap* a, uint b)
	{
		Module1.GigEInterfacePtr_Dtor((Melnonex.Memory.GigEInterfacePtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void GigEInterfaceWrap_Dtor(GigEInterfaceWrap* a)
	{
		Module1.GigEInterfacePtr_Dtor((Melnonex.Memory.GigEInterfacePtr*)a);
	}

	/// <summary>
	/// Get and Deref are identical reads of the held IGigEInterface pointer.
	/// </summary>
	internal unsafe static Melnonex.GenICam.IGigEInterface* GigEInterfacePtr_Get(Melnonex.Memory.GigEInterfacePtr* a)
	{
		return *(Melnonex.GenICam.IGigEInterface**)a;
	}

	internal unsafe static Melnonex.GenICam.IGigEInterface* GigEInterfacePtr_Deref(Melnonex.Memory.GigEInterfacePtr* a)
	{
		return *(Melnonex.GenICam.IGigEInterface**)a;
	}

	/// <summary>
	/// USB camera deleting destructor over UsbCameraPtr.
	/// </summary>
	internal unsafe static void* UsbCameraWrap_DeletingDtor(UsbCameraWrap* a, uint b)
	{
		Module1.UsbCameraPtr_Dtor((Melnonex.Memory.UsbCameraPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void UsbCameraWrap_Dtor(UsbCameraWrap* a)
	{
		Module1.UsbCameraPtr_Dtor((Melnonex.Memory.UsbCameraPtr*)a);
	}

	/// <summary>
	/// Get and Deref are identical reads of the held IUsbCamera pointer.
	/// </summary>
	internal unsafe static Melnonex.GenICam.IUsbCamera* UsbCameraPtr_Get(Melnonex.Memory.UsbCameraPtr* a)
	{
		return *(Melnonex.GenICam.IUsbCamera**)a;
	}

	internal unsafe static Melnonex.GenICam.IUsbCamera* UsbCameraPtr_Deref(Melnonex.Memory.UsbCameraPtr* a)
	{
		return *(Melnonex.GenICam.IUsbCamera**)a;
	}

	/// <summary>
	/// USB interface deleting destructor over UsbInterfacePtr.
	/// </summary>
	internal unsafe static void* UsbInterfaceWrap_DeletingDtor(UsbInterfaceWrap* a, uint b)
	{
		Module1.UsbInterfacePtr_Dtor((Melnonex.Memory.UsbInterfacePtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void UsbInterfaceWrap_Dtor(UsbInterfaceWrap* a)
	{
		Module1.UsbInterfacePtr_Dtor((Melnonex.Memory.UsbInterfacePtr*)a);
	}

	/// <summary>
	/// Get and Deref are identical reads of the held IUsbInterface pointer.
	/// </summary>
	internal unsafe static Melnonex.GenICam.IUsbInterface* UsbInterfacePtr_Get(Melnonex.Memory.UsbInterfacePtr* a)
	{
		return *(Melnonex.GenICam.IUsbInterface**)a;
	}

	internal unsafe static Melnonex.GenICam.IUsbInterface* UsbInterfacePtr_Deref(Melnonex.Memory.UsbInterfacePtr* a)
	{
		return *(Melnonex.GenICam.IUsbInterface**)a;
	}

	/// <summary>
	/// Image-format deleting destructor over ImageFormatControlPtr.
	/// </summary>
	internal unsafe static void* ImageFormatControlWrap_DeletingDtor(ImageFormatControlWrap* a, uint b)
	{
		Module1.ImageFormatControlPtr_Dtor((Melnonex.Memory.ImageFormatControlPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void ImageFormatControlWrap_Dtor(ImageFormatControlWrap* a)
	{
		Module1.ImageFormatControlPtr_Dtor((Melnonex.Memory.ImageFormatControlPtr*)a);
	}

	/// <summary>
	/// Image-processing deleting destructor over ISPControlPtr.
	/// </summary>
	internal unsafe static void* ISPControlWrap_DeletingDtor(ISPControlWrap* a, uint b)
	{
		Module1.ISPControlPtr_Dtor((Melnonex.Memory.ISPControlPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void ISPControlWrap_Dtor(ISPControlWrap* a)
	{
		Module1.ISPControlPtr_Dtor((Melnonex.Memory.ISPControlPtr*)a);
	}

	/// <summary>
	/// Parameter-gateway deleting destructor over ParameterPtr.
	/// </summary>
	internal unsafe static void* ParameterGatewayWrap_DeletingDtor(ParameterGatewayWrap* a, uint b)
	{
		Module1.ParameterPtr_Dtor((Melnonex.Memory.ParameterPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void ParameterGatewayWrap_Dtor(ParameterGatewayWrap* a)
	{
		Module1.ParameterPtr_Dtor((Melnonex.Memory.ParameterPtr*)a);
	}

	/// <summary>
	/// Unlike the other wrappers, the stream source is destroyed by its own native destructor
	/// rather than by reinterpreting it as a pointer member.
	/// </summary>
	internal unsafe static void* StreamSourceWrap_DeletingDtor(StreamSourceWrap* a, uint b)
	{
		Module1.StreamSourceWrap_Dtor(a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Returns the IStreamSource pointer held in the first field.
	/// </summary>
	internal unsafe static Melnonex.GenICam.IStreamSource* StreamSourcePtr_Get(Melnonex.Memory.StreamSourcePtr* a)
	{
		return *(Melnonex.GenICam.IStreamSource**)a;
	}

	/// <summary>
	/// Callback-target view of the stream wrapper at the same address, with no adjustment.
	/// </summary>
	internal unsafe static Melnonex.Infra.FrameCallback.X* StreamSourceWrap_AsCallbackTarget(StreamSourceWrap* input)
	{
		return (Melnonex.Infra.FrameCallback.X*)input;
	}

	/// <summary>
	/// Returns its argument unchanged apart from the implicit conversion from c.iq to c.iz.
	/// </summary>
	internal static c.iz ConvertCallback3(c.iq input)
	{
		return input;
	}

	/// <summary>
	/// User-set deleting destructor over UserSetControlPtr.
	/// </summary>
	internal unsafe static void* UserSetControlWrap_DeletingDtor(UserSetControlWrap* a, uint b)
	{
		Module1.UserSetControlPtr_Dtor((Melnonex.Memory.UserSetControlPtr*)a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void UserSetControlWrap_Dtor(UserSetControlWrap* a)
	{
		Module1.UserSetControlPtr_Dtor((Melnonex.Memory.UserSetControlPtr*)a);
	}

	/// <summary>
	/// Deleting destructor for a bare CameraPtr, with the same bit 0 rule as the wrapper forms.
	/// </summary>
	internal unsafe static void* CameraPtr_DeletingDtor(Melnonex.Memory.CameraPtr* a, uint b)
	{
		Module1.CameraPtr_Dtor(a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Returns the IUserSetControl pointer held in the first field.
	/// </summary>
	internal unsafe static Melnonex.GenICam.IUserSetControl* UserSetControlPtr_Get(Melnonex.Memory.UserSetControlPtr* a)
	{
		return *(Melnonex.GenICam.IUserSetControl**)a;
	}

	/// <summary>
	/// Returns the absolute difference of two readings divided by 1,000,000 and truncated toward
	/// zero, so the argument order does not matter. For t1 = 5,500,000 and t2 = 2,000,000:
	/// 3,500,000 / 1,000,000 = 3.5, which truncates to 3. If the inputs are nanosecond counts, the
	/// result is whole milliseconds.
	/// </summary>
	internal static long SysClock_MillisecSubtract(long t1, long t2)
	{
		long result;
		// Equal inputs take the else branch and yield 0.
		if (t1 > t2)
		{
			// The subtraction is unchecked, so readings more than a long's range apart wrap before
			// conversion. Differences above 2^53 also lose precision in the double.
			result = (long)((double)(t1 - t2) / 1000000.0);
		}
		else
		{
			result = (long)((double)(t2 - t1) / 1000000.0);
		}
		return result;
	}

	/// <summary>
	/// Same as the millisecond version but divides by 1,000. For t1 = 1,000 and t2 = 4,500: |1,000
	/// − 4,500| = 3,500, and 3,500 / 1,000 = 3.5, which truncates to 3.
	/// </summary>
	internal static long SysClock_MicrosecSubtract(long t1, long t2)
	{
		long result;
		if (t1 > t2)
		{
			result = (long)((double)(t1 - t2) / 1000.0);
		}
		else
		{
			result = (long)((double)(t2 - t1) / 1000.0);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InDllMain()
	{
		// uint.MaxValue is the sentinel for "not inside DllMain"; any other reason value,
		// including 0, counts as inside.
		return Module1.__native_dllmain_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach()
	{
		// Reason 1 is the Windows process-attach notification.
		return Module1.__native_dllmain_reason == 1u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach()
	{
		// Reason 0 is the Windows process-detach notification.
		return Module1.__native_dllmain_reason == 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InVcclrit()
	{
		// Uses the same uint.MaxValue sentinel as InDllMain, applied to the vcclrit reason field.
		return Module1.__native_vcclrit_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLoaderLockSafe()
	{
		// Outside DllMain, the loader lock is not an issue, so the answer is true at once.
		if (!Module1.InDllMain())
		{
			return true;
		}
		if (Module1.InVcclrit())
		{
			return true;
		}
		// Inside DllMain, only thread notifications pass. A reason of 2 gives true, while 1 or 0
		// gives false.
		return !Module1.IsProcessAttach() && !Module1.IsProcessDetach();
	}

	/// <summary>
	/// Ignores the cookie, has no effect on module state and returns 0. The boxed constant passed
	/// to GC.KeepAlive is only kept reachable until that call.
	/// </summary>
	internal unsafe static int KeepAliveNoop(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationPending()
	{
		// True when atz() holds and ahu is false, or when aua() holds, ahx is false and native
		// startup is still uninitialized. UninitializeProcess clears ahu and ahx and can reset the
		// startup state, so this can turn true again after teardown.
		return (Module1.atz() && !Module1.ahu) || (Module1.aua() && !Module1.ahx && Module1.__native_startup_state == __enative_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetStartupFlag()
	{
		// Returns ahw unchanged.
		return Module1.ahw;
	}

	/// <summary>
	/// The Reset methods from here down put each lifetime flag or progress marker back to its
	/// starting value. Nothing is released, so call them only when the matching state is no longer
	/// in use.
	/// </summary>
	internal static void ResetUnloadRegistered()
	{
		Module1.domainUnloadRegistered = 0;
	}

	internal static void ResetUnloadHandled()
	{
		Module1.domainUnloadHandled = 0;
	}

	internal static void ResetNativeInitFromCctor()
	{
		Module1.nativeInitFromCctor = false;
	}

	internal static void ResetVtablesState()
	{
		Module1.vtablesInitState = Progress.State.ManagedAction_NotYetCalled;
	}

	internal static void ResetPerProcessState()
	{
		Module1.perProcessInitState = Progress.State.ManagedAction_NotYetCalled;
	}

	internal static void ResetPerAppDomainState()
	{
		Module1.perAppDomainInitState = Progress.State.ManagedAction_NotYetCalled;
	}

	internal static void ResetNativeState()
	{
		Module1.nativeInitState = Progress.State.ManagedAction_NotYetCalled;
	}

	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* a)
	{
		// The message is stored before the work starts, so if InitializeDefaultAppDomainCore
		// throws, Initialize's catch reports this text through GcRoot_GetString.
		Module1.GcRoot_Assign((GcRoot*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		// Runs the default-domain setup under the message set just above.
		Module1.InitializeDefaultAppDomainCore();
	}

	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(LanguageSupport* a)
	{
		// Same message-first pattern: a failure during registration is reported with this text.
		Module1.GcRoot_Assign((GcRoot*)a, "The C++ module failed to load during registration for the unload events.\n");
		// DomainUnload is wrapped in an EventHandler and handed over, so it runs later when the
		// module is unloaded.
		Module1.RegisterModuleUninitializer(new EventHandler(Module1.DomainUnload));
	}

	internal static void AppDomainExit()
	{
		// Runs the per-app-domain exit callbacks; Cleanup reaches them through this method.
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Process-level teardown; the cookie is ignored and 0 is always returned.
	/// </summary>
	internal unsafe static int UninitializeProcess(void* cookie)
	{
		// Exit callbacks run first, while native runtime state is still up.
		Module1._exit_callback();
		Module1.ahu = false;
		// _cexit runs only when runtimeStartedHere is set, so native state that this module did
		// not start is left alone.
		if (Module1.runtimeStartedHere)
		{
			Module1._cexit();
			// Resetting the startup state right after _cexit lets IsInitializationPending see the
			// module as uninitialized again.
			Module1.__native_startup_state = __enative_startup_state.uninitialized;
			Module1.runtimeStartedHere = false;
		}
		// ahx is cleared last, after any native exit work.
		Module1.ahx = false;
		return 0;
	}

	/// <summary>
	/// Marked for ahead-of-time preparation and with a no-corruption reliability contract, as it
	/// runs while the domain is unloading.
	/// </summary>
	[PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// Does nothing until registration is set. Interlocked.Exchange then swaps in 1, so a
		// second or concurrent unload event sees 1 and skips the body.
		if (Module1.domainUnloadRegistered != 0 && Interlocked.Exchange(ref Module1.domainUnloadHandled, 1) == 0)
		{
			// Decrements before the exit callbacks run, so the last-user decision is fixed first.
			// With two domains loaded the count goes 2 → 1 on the first unload, which is not the
			// last user, and 1 → 0 on the second.
			bool lastUser = Interlocked.Decrement(ref Module1.moduleRefCount) == 0;
			Module1._app_exit_callback();
			if (lastUser)
			{
				// Process-wide teardown happens only when this unload dropped the count to zero.
				Module1.TeardownProcess();
			}
		}
	}

	/// <summary>
	/// Undoes Initialize's reference after a failed load, using the same decrement-then-exit order
	/// as DomainUnload.
	/// </summary>
	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(LanguageSupport* a, Exception innerException)
	{
		try
		{
			// Computes the last-user result from the decrement before running exit work, so that
			// work cannot change the decision.
			bool lastUser = Interlocked.Decrement(ref Module1.moduleRefCount) == 0;
			Module1.AppDomainExit();
			if (lastUser)
			{
				Module1.TeardownProcess();
			}
		}
		catch (Exception exception)
		{
			// A failure during cleanup is reported together with the load failure that triggered
			// it, so neither is lost.
			Module1.ThrowNestedModuleLoadException(innerException, exception);
		}
		catch
		{
			// Catches throws that are not Exception objects; the original failure is still passed
			// on, with null standing in for the cleanup error.
			Module1.ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Entry point for loading the module. It takes one reference in moduleRefCount, runs the setup
	/// stages, and on any failure undoes the reference and reports the message current in the GC
	/// root.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough]
	internal unsafe static void Initialize(LanguageSupport* a)
	{
		// Records whether the increment happened, so the catch blocks know whether Cleanup has a
		// reference to give back.
		bool incremented = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The general message stays current unless a later step stores a more specific one
			// before it fails.
			Module1.GcRoot_Assign((GcRoot*)a, "The C++ module failed to load.\n");
			// The empty try with the work in finally is the constrained-region idiom: a finally
			// block is not cut short by a thread abort, so the increment and the flag update
			// happen together or not at all.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.moduleRefCount);
				incremented = true;
			}
			// InitializeStages receives the same LanguageSupport, so messages its steps store land
			// in the root that the catch reads.
			Module1.InitializeStages(a);
		}
		catch (Exception exception)
		{
			// If the failure came before the increment, for example inside GcRoot_Assign, no
			// reference was taken and Cleanup is skipped.
			if (incremented)
			{
				Module1.Cleanup(a, exception);
			}
			// The reported text is whatever the root holds at the moment of failure, which names
			// the step that was running.
			Module1.ThrowModuleLoadException(Module1.GcRoot_GetString((GcRoot*)a), exception);
		}
		catch
		{
			// Same handling for throws that are not Exception objects, with null in place of an
			// exception.
			if (incremented)
			{
				Module1.Cleanup(a, null);
			}
			Module1.ThrowModuleLoadException(Module1.GcRoot_GetString((GcRoot*)a), null);
		}
	}

	/// <summary>
	/// LanguageSupport starts with a GcRoot at offset zero, so construction and destruction forward
	/// to it.
	/// </summary>
	internal unsafe static LanguageSupport* LanguageSupport_Ctor(LanguageSupport* a)
	{
		Module1.GcRoot_Ctor((GcRoot*)a);
		return a;
	}

	internal unsafe static void LanguageSupport_Dtor(LanguageSupport* a)
	{
		Module1.GcRoot_Dtor((GcRoot*)a);
	}

	[DebuggerStepThrough]
	internal unsafe static GcRoot* GcRoot_Ctor(GcRoot* a)
	{
		// Allocates a normal GCHandle with a null target and stores its value in the first 8
		// bytes. That keeps any assigned string reachable even though the root lives in native
		// memory.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = (long)value;
		return a;
	}

	[DebuggerStepThrough]
	internal unsafe static void GcRoot_Dtor(GcRoot* a)
	{
		// Rebuilds the GCHandle from the stored 8 bytes. Each root must be destroyed once for each
		// construction, since a freed handle cannot be used again.
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(long*)a = 0L;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRoot* GcRoot_Assign(GcRoot* a, string t)
	{
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle handle = (GCHandle)value;
		// Swaps the target of the existing handle, so no new handle is allocated and the previous
		// string becomes collectable.
		handle.Target = t;
		return a;
	}

	internal unsafe static string GcRoot_GetString(GcRoot* a)
	{
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle handle = (GCHandle)value;
		// Before any GcRoot_Assign the target is null and null is returned. In this class, only
		// strings are ever assigned, so the cast holds.
		return (string)handle.Target;
	}

	internal unsafe static void _AtModuleExit_m(delegate*<void> pf)
	{
		// A non-zero result from the per-domain registration is treated as fatal and ends the
		// process through abort.
		if (Module1._atexit_m_appdomain(pf) != 0)
		{
			Module1.abort();
		}
	}

	/// <summary>
	/// Frees every node of the _Fac_head list while holding lock id 0. On an empty list, the lock
	/// is taken and released with nothing freed.
	/// </summary>
	internal unsafe static void _Fac_tidy_m()
	{
		int lockId = 0;
		bool locked = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The same constrained-region idiom as Initialize: entering the lock and setting
			// locked happen together, so the outer finally releases only a lock that was really
			// taken.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Module1.LockitEnter(lockId);
				locked = true;
			}
			while (Module1._Fac_head != null)
			{
				// The head is saved first, because it is the node about to be freed.
				std._Fac_node* node = Module1._Fac_head;
				// The next pointer is the node's first field and must be read before the node is
				// freed; reading it after the free would touch released memory.
				Module1._Fac_head = *(std._Fac_node**)Module1._Fac_head;
				// Flag 1 makes the deleting destructor free the node as well as destroy it.
				Module1.FacNode_DeletingDtor(node, 1u);
			}
		}
		finally
		{
			// Leaves the lock only if it was entered, even when the walk throws.
			if (locked)
			{
				Module1.LockitLeave(lockId);
			}
		}
	}

	/// <summary>
	/// Deleting destructor for list nodes: it destroys the node with FacNode_Dtor and frees it when
	/// bit 0 of b is set.
	/// </summary>
	internal unsafe static void* FacNode_DeletingDtor(std._Fac_node* a, uint b)
	{
		Module1.FacNode_Dtor(a);
		if ((b & 1u) != 0u)
		{
			Module1.delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// Like ContainerBaseAux_Assign, this copies nothing and returns the left operand.
	/// </summary>
	[SpecialName]
	internal unsafe static std.cr* StdCr_Assign(std.cr* a, std.cr* b)
	{
		return a;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		// A null lockHandle means no handle; otherwise the raw pointer is turned back into a
		// GCHandle and returned boxed.
		if (Module1.lockHandle != null)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle));
		}
		return null;
	}

	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// Clears the raw handle before StoreLockObject runs, so the old handle value is not kept.
		Module1.lockHandle = null;
		Module1.StoreLockObject(value);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLockObject()
	{
		// The lock object's existence is judged by GetLockObject returning non-null.
		return Module1.GetLockObject() != null;
	}

	[DebuggerStepThrough]
	internal unsafe static void AddLockReference()
	{
		// Only the first user creates the object: a fresh object is stored and the count restarts
		// at 0 before the increment.
		if (!Module1.HasLockObject())
		{
			object value = new object();
			Module1.lockHandle = null;
			Module1.StoreLockObject(value);
			Module1.lockRefCount = 0;
		}
		// After the first call the count is 1; each later call adds one, so three users give 3.
		Module1.lockRefCount += 1;
	}

	[DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		// Releases the object when the count reaches 0. Calling this with the count already at 0
		// leaves it at −1 with nothing released.
		Module1.lockRefCount--;
		if (Module1.lockRefCount == 0)
		{
			Module1.ReleaseLockObject();
		}
	}

	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// Assumes the lock object exists; Monitor.Enter throws ArgumentNullException if
		// GetLockObject returns null.
		Monitor.Enter(Module1.GetLockObject());
	}

	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		// Must be paired with an earlier EnterLock on the same thread, as Monitor.Exit throws if
		// the caller does not own the monitor.
		Monitor.Exit(Module1.GetLockObject());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool TryEnterLock()
	{
		bool result = false;
		// Enters only if the object exists, and returns whether the monitor was taken so the
		// caller knows to call TryExitLock.
		if (Module1.HasLockObject())
		{
			Monitor.Enter(Module1.GetLockObject());
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (Module1.HasLockObject())
		{
			// Exits only when the object exists, and reports whether it did.
			Monitor.Exit(Module1.GetLockObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Adds this caller's reference, creating the object on the first call, then reports
		// whether the object exists afterwards.
		Module1.AddLockReference();
		return Module1.HasLockObject();
	}

	[DebuggerStepThrough]
	internal static void DropLockReference()
	{
		// Same decrement-and-release-at-zero rule as RemoveLockReference.
		Module1.lockRefCount--;
		if (Module1.lockRefCount == 0)
		{
			Module1.ReleaseLockObject();
		}
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool expected = true;
		int result = 0;
		// The exit list is set up only when a lock object is available; otherwise 0 is returned
		// and the list fields are untouched.
		if (Module1.InitializeLock() == expected)
		{
			// Allocates 256 bytes of unmanaged memory, room for 32 function pointers of 8 bytes
			// each.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// The start is stored in encoded form, not as a raw address.
			Module1.__onexitbegin_m = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
			// Begin equals end, so the new list starts empty.
			Module1.__onexitend_m = Module1.__onexitbegin_m;
			// Capacity in entries: 256 / 8 = 32.
			Module1.__exit_list_size_m = 32uL;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool expected = true;
		// Same setup as _initatexit_m, but for the per-domain list fields.
		if (Module1.InitializeLock() == expected)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32uL;
		}
		// Returns 1 even when the lock could not be set up and the list was left unallocated.
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// The module is found through the ThisModule type, so handles resolve against the module
		// that contains this code.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
		// The pointer value is used as a metadata method token, with only its low 32 bits passed
		// to ResolveMethodHandle.
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		// The resolved method's entry address is returned as an unmanaged function pointer.
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
