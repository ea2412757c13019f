/*
 * Reserves an opaque 8-byte block standing for a native C++ type, so managed code can hold it
 * without seeing inside.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct _Iterator_base_secure
	{
		private long _storage;
	}
}
