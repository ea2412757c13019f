/*
 * Paints an in-memory BMP file onto a window. HR_BmpRender checks the header and builds a bitmap
 * from the info header and pixel bits. It selects that bitmap into a memory device context,
 * stretches it over the client rectangle, then puts back and frees each GDI object. The extern
 * declarations and structs below give the native calls and layouts it reads through pointers.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Draws a BMP (file header first) stretched over the window's whole client area.
	/// </summary>
	internal unsafe static void HR_BmpRender(byte* pBmp, int nSize, HWND__* hWnd)
	{
		// 54 is the 14-byte file header plus the 40-byte info header; the first two bytes must be
		// the ASCII "BM" signature, which reads little-endian as 0x4D42.
		if (pBmp == null || nSize < 54 || *(ushort*)pBmp != 0x4D42)
		{
			return;
		}
		// The info header follows the file header; the pixel bits start at the offset stored at
		// byte 10 of the file header, which the CreateDIBitmap call adds to pBmp.
		tagBITMAPINFOHEADER* info = (tagBITMAPINFOHEADER*)(pBmp + 14);
		tagRECT rect;
		// This window DC is handed back with ReleaseDC as the last step.
		HDC__* hdc = Module1.GetDC(hWnd);
		Module1.GetClientRect(hWnd, &rect);
		// CBM_INIT: take the bits; DIB_RGB_COLORS: the palette holds colours.
		HBITMAP__* bitmap = Module1.CreateDIBitmap(hdc, info, 4u, (void*)(pBmp + *(int*)(pBmp + 10)), (tagBITMAPINFO*)info, 0u);
		HDC__* memory = Module1.CreateCompatibleDC(hdc);
		// The previous object is kept so it can be selected back before the bitmap is deleted,
		// since GDI does not delete a bitmap still selected into a DC.
		void* old = Module1.SelectObject(memory, (void*)bitmap);
		// COLORONCOLOR, and SRCCOPY below.
		Module1.SetStretchBltMode(hdc, 3);
		// The source height uses the absolute value because a negative biHeight marks top-down
		// rows; a 640 by -480 image is read as 640x480 and stretched to the client size.
		Module1.StretchBlt(hdc, 0, 0, rect.right - rect.left, rect.bottom - rect.top, memory, 0, 0, info->biWidth, Math.Abs(info->biHeight), 0x00CC0020u);
		Module1.SelectObject(memory, old);
		Module1.DeleteObject((void*)bitmap);
		Module1.DeleteDC(memory);
		Module1.ReleaseDC(hWnd, hdc);
	}

	[DllImport("gdi32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteDC(HDC__* p0);

	[DllImport("gdi32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteObject(void* p0);

	[DllImport("gdi32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StretchBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, uint p10);

	[DllImport("user32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetClientRect(HWND__* p0, tagRECT* p1);

	[DllImport("gdi32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetStretchBltMode(HDC__* p0, int p1);

	[DllImport("gdi32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* SelectObject(HDC__* p0, void* p1);

	[DllImport("gdi32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBITMAP__* CreateDIBitmap(HDC__* p0, tagBITMAPINFOHEADER* p1, uint p2, void* p3, tagBITMAPINFO* p4, uint p5);

	[DllImport("user32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReleaseDC(HWND__* p0, HDC__* p1);

	[DllImport("gdi32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

	[DllImport("user32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* GetDC(HWND__* p0);
}

/// <summary>A device context handle; only its address is used.</summary>
internal struct HDC__
{
	public int unused;
}

/// <summary>A window handle; only its address is used.</summary>
internal struct HWND__
{
	public int unused;
}

/// <summary>A bitmap handle; only its address is used.</summary>
internal struct HBITMAP__
{
	public int unused;
}

/// <summary>
/// GetClientRect fills this with left and top at zero, so right and bottom are the client width and
/// height.
/// </summary>
internal struct tagRECT
{
	public int left;
	public int top;
	public int right;
	public int bottom;
}

/// <summary>
/// The field order and sizes add up to the 40 bytes that the 54-byte check and the 14-byte offset
/// rely on.
/// </summary>
internal struct tagBITMAPINFOHEADER
{
	public uint biSize;
	public int biWidth;
	public int biHeight;
	public ushort biPlanes;
	public ushort biBitCount;
	public uint biCompression;
	public uint biSizeImage;
	public int biXPelsPerMeter;
	public int biYPelsPerMeter;
	public uint biClrUsed;
	public uint biClrImportant;
}

/// <summary>The info header, followed by the palette's first entry (blue, green, red, reserved).</summary>
internal struct tagBITMAPINFO
{
	public tagBITMAPINFOHEADER bmiHeader;
	/// <summary>
	/// Only the first palette entry is declared; for an 8-bit image the other entries follow it in
	/// memory and are read from there.
	/// </summary>
	public uint bmiColors;
}
