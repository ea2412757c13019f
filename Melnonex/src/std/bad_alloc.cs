/*
 * Reserves an opaque 24-byte block for a native C++ type; the Size setting pads beyond the single
 * 8-byte field.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct bad_alloc
	{
		private long _storage;
	}
}
