/*
 * Reserves an opaque 16-byte block for a native C++ type; the Size setting pads beyond the single
 * 8-byte field.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[MiscellaneousBits(65)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct _Fac_node
	{
		private long _storage;
	}
}
