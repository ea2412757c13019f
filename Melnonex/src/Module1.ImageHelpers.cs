/*
 * Size arithmetic and per-pixel helpers behind the BMP and DIB encoders. The length functions add
 * header and palette bytes to the unpadded pixel size that HR_RGBEncodeLength gives. The HR_Encode
 * wrappers hand buffers to EncodeBitmap with or without a file header and decide whether pixels
 * need converting. RowBytesByPixelType, ScanTypeOf and YuvToRgb tell the raw decoders a row's
 * width, the sample layout and how YUV becomes colour, and HR_RotateRawToRawLen sizes a turned
 * image's bounding box.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Module1's image helpers, moved out of Module1.cs so that they build on their own.
/// </summary>
internal partial class Module1
{
	internal static int HR_Bayer8EncodeLen(int nSrc)
	{
		// One red, green and blue triple for each byte of 8-bit Bayer input, so 100 bytes give
		// 300.
		return nSrc * 3;
	}

	internal static uint MakeArgb(byte a, byte r, byte g, byte b)
	{
		// a lands in the top byte and b in the lowest; MakeArgb(0, 5, 5, 5) is 0x00050505, the
		// grey palette entry EncodeBitmap writes for index 5.
		return (((uint)a << 8 | (uint)r) << 8 | (uint)g) << 8 | (uint)b;
	}

	internal static int EncodeLengthWithHeader(int nWidth, int nHeight, int depth, [MarshalAs(UnmanagedType.U1)] bool isHeader)
	{
		if (!isHeader)
		{
			// The extra 1024 bytes are the 256 four-byte palette entries of an 8-bit image.
			return Module1.HR_RGBEncodeLength(nWidth, nHeight, depth) + 40 + ((depth == 8) ? 1024 : 0);
		}
		else
		{
			return Module1.HR_RGBEncodeLength(nWidth, nHeight, depth) + 14 + 40 + ((depth == 8) ? 1024 : 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsConversion(RawPixelType pt, int depth)
	{
		// Only Mono8 at depth 8 and BGR8_Packed at depth 24 already match the stored layout, so
		// their rows are copied as they are; the two HR_EncodeRaw wrappers repeat this test
		// inline.
		return !((pt == RawPixelType.PixelType_Mono8 && depth == 8) || (pt == RawPixelType.PixelType_BGR8_Packed && depth == 24));
	}

	internal unsafe static void HR_EncodeRGBToBmp(byte* pRGB, int nLen, int nWidth, int nHeight, int depth, byte* pBmp, int nSize)
	{
		// convert is false, so the RGB rows are copied byte for byte whatever pixel type is named.
		Module1.EncodeBitmap(pRGB, nLen, RawPixelType.PixelType_RGB8_Packed, nWidth, nHeight, depth, pBmp, nSize, true, false);
	}

	internal unsafe static void HR_EncodeRawToBmp(byte* pRaw, int nLen, RawPixelType pt, int nWidth, int nHeight, int depth, byte* pBmp, int nSize)
	{
		Module1.EncodeBitmap(pRaw, nLen, pt, nWidth, nHeight, depth, pBmp, nSize, true, !((pt == RawPixelType.PixelType_Mono8 && depth == 8) || (pt == RawPixelType.PixelType_BGR8_Packed && depth == 24)));
	}

	internal unsafe static void HR_EncodeRawToDIB(byte* pRaw, int nLen, RawPixelType pt, int nWidth, int nHeight, int depth, byte* pBmp, int nSize)
	{
		// As the BMP wrapper, but without the 14-byte file header, so the info header sits at the
		// start of pBmp.
		Module1.EncodeBitmap(pRaw, nLen, pt, nWidth, nHeight, depth, pBmp, nSize, false, !((pt == RawPixelType.PixelType_Mono8 && depth == 8) || (pt == RawPixelType.PixelType_BGR8_Packed && depth == 24)));
	}

	internal static int HR_BmpEncodeLength(int nWidth, int nHeight, int depth)
	{
		// 54 is the file plus info header and 1078 adds the 1024-byte palette; a 10x10 8-bit image
		// needs 100 + 1078 = 1178 bytes.
		return Module1.HR_RGBEncodeLength(nWidth, nHeight, depth) + ((depth == 8) ? 1078 : 54);
	}

	internal static int HR_DIBEncodeLength(int nWidth, int nHeight, int depth)
	{
		return Module1.HR_RGBEncodeLength(nWidth, nHeight, depth) + ((depth == 8) ? 1064 : 40);
	}

	internal static float fabsf(float _X)
	{
		return Math.Abs(_X);
	}

	internal static float fabs(float _X)
	{
		return Math.Abs(_X);
	}

	internal static float SinDegrees(float theta)
	{
		// Degrees become radians with a ten-digit pi, so 90 gives very nearly 1.
		return (float)Math.Sin(theta * 3.1415926535 / 180.0);
	}

	internal static float CosDegrees(float theta)
	{
		return (float)Math.Cos(theta * 3.1415926535 / 180.0);
	}

	internal unsafe static void HR_RotateRawToRawLen(int nWidth, int nHeight, float angle, int* newWidth, int* newHeight)
	{
		// Nothing is written unless both out pointers are set.
		if (newWidth != null && newHeight != null)
		{
			float radian = (float)(angle * 3.1415926535 / 180.0);
			float sin = (float)Math.Sin(radian);
			float cos = (float)Math.Cos(radian);
			// The halves are integers, so an odd side loses half a pixel: 5 >> 1 is 2.
			int halfWidth = nWidth >> 1;
			int halfHeight = nHeight >> 1;
			float fHalfHeight = halfHeight;
			double heightSin = (double)fHalfHeight * (double)sin;
			float fHalfWidth = halfWidth;
			double widthCos = (double)fHalfWidth * (double)cos;
			// x1..y4 are the four corners after turning about the centre, and the box is the
			// larger span between opposite corners on each axis.
			float x1 = (float)(heightSin - widthCos);
			double heightCos = (double)fHalfHeight * (double)cos;
			double negSinWidth = (double)(-sin) * (double)fHalfWidth;
			float y1 = (float)(heightCos - negSinWidth);
			float x2 = (float)(widthCos + heightSin);
			float y2 = (float)(heightCos - (double)fHalfWidth * (double)sin);
			float negHalfHeight = -halfHeight;
			float x3 = (float)((double)negHalfHeight * (double)sin - widthCos);
			float y3 = (float)((double)negHalfHeight * (double)cos - negSinWidth);
			float x4 = (float)(widthCos - heightSin);
			float y4 = (float)(negSinWidth - heightCos);
			float spanX1 = (float)Math.Abs((double)(float)((double)x4 - (double)x1));
			float spanX2 = (float)Math.Abs((double)(float)((double)x3 - (double)x2));
			float maxX = (spanX1 > spanX2) ? spanX1 : spanX2;
			int rotatedWidth = (int)(maxX + 0.5);
			float spanY1 = (float)Math.Abs((double)(float)((double)y4 - (double)y1));
			float spanY2 = (float)Math.Abs((double)(float)((double)y3 - (double)y2));
			// The spans are rounded to the nearest integer, then the width is rounded up to a
			// multiple of four, because (w*8+31)>>3 is w+3 and & -4 clears the low two bits. At 90
			// degrees a 100x50 image has x spans of 50 and y spans of 100, giving 52x100.
			float maxY = (spanY1 > spanY2) ? spanY1 : spanY2;
			*newWidth = rotatedWidth * 8 + 31 >> 3 & -4;
			*newHeight = (int)(maxY + 0.5);
		}
	}

	internal static int PaletteSize(int BitCounts)
	{
		// Bytes of a palette of four-byte entries: 2, 16 or 256 entries for depths 1, 4 and 8; any
		// other depth has none.
		switch (BitCounts)
		{
		case 1:
			return 8;
		case 4:
			return 64;
		case 8:
			return 1024;
		}
		return 0;
	}

	internal static int RowBytesByDepth(int width, int depth)
	{
		// Whole bytes per pixel times width, with no padding to four bytes; depths below 8 give 0,
		// and width 10 at 24 bits gives 30.
		return (depth >> 3) * width;
	}

	internal static int RowBytesByPixelType(int width, RawPixelType pt)
	{
		switch (pt)
		{
		case RawPixelType.PixelType_Mono10_Packed:
		case RawPixelType.PixelType_Mono12_Packed:
		case RawPixelType.PixelType_BayerGR10_Packed:
		case RawPixelType.PixelType_BayerRG10_Packed:
		case RawPixelType.PixelType_BayerGB10_Packed:
		case RawPixelType.PixelType_BayerBG10_Packed:
		case RawPixelType.PixelType_BayerGR12_Packed:
		case RawPixelType.PixelType_BayerRG12_Packed:
		case RawPixelType.PixelType_BayerGB12_Packed:
		case RawPixelType.PixelType_BayerBG12_Packed:
		case RawPixelType.PixelType_YUV411_Packed:
			// Two pixels share three bytes and an odd width rounds down, so 5 pixels give 7 bytes.
			return width * 3 >> 1;
		case RawPixelType.PixelType_Mono10:
		case RawPixelType.PixelType_Mono12:
		case RawPixelType.PixelType_Mono16:
		case RawPixelType.PixelType_BayerGR10:
		case RawPixelType.PixelType_BayerRG10:
		case RawPixelType.PixelType_BayerGB10:
		case RawPixelType.PixelType_BayerBG10:
		case RawPixelType.PixelType_BayerGR12:
		case RawPixelType.PixelType_BayerRG12:
		case RawPixelType.PixelType_BayerGB12:
		case RawPixelType.PixelType_BayerBG12:
		case RawPixelType.PixelType_YUV422_Packed:
		case RawPixelType.PixelType_YUV422_YUYV_Packed:
			return width << 1;
		case RawPixelType.PixelType_YUV444_Packed:
			return width * 3;
		}
		// Mono8, the 8-bit Bayer formats and any format not listed take one byte a pixel,
		// RGB8_Packed and BGR8_Packed included; RawRowBytes widens those two to three.
		return width;
	}

	/// <summary>
	/// Groups formats by scan kind. Every Bayer format, packed or not, maps to Scan_Three. Packed
	/// mono and YUV formats map to Scan_Two. Everything else, including plain mono and RGB, falls
	/// to Scan_Single.
	/// </summary>
	internal static tPixelScanType ScanTypeOf(RawPixelType pt)
	{
		switch (pt)
		{
		case RawPixelType.PixelType_BayerGR8:
		case RawPixelType.PixelType_BayerRG8:
		case RawPixelType.PixelType_BayerGB8:
		case RawPixelType.PixelType_BayerBG8:
		case RawPixelType.PixelType_BayerGR10:
		case RawPixelType.PixelType_BayerRG10:
		case RawPixelType.PixelType_BayerGB10:
		case RawPixelType.PixelType_BayerBG10:
		case RawPixelType.PixelType_BayerGR12:
		case RawPixelType.PixelType_BayerRG12:
		case RawPixelType.PixelType_BayerGB12:
		case RawPixelType.PixelType_BayerBG12:
		case RawPixelType.PixelType_BayerGR10_Packed:
		case RawPixelType.PixelType_BayerRG10_Packed:
		case RawPixelType.PixelType_BayerGB10_Packed:
		case RawPixelType.PixelType_BayerBG10_Packed:
		case RawPixelType.PixelType_BayerGR12_Packed:
		case RawPixelType.PixelType_BayerRG12_Packed:
		case RawPixelType.PixelType_BayerGB12_Packed:
		case RawPixelType.PixelType_BayerBG12_Packed:
			return tPixelScanType.PixelType_Scan_Three;
		case RawPixelType.PixelType_Mono10_Packed:
		case RawPixelType.PixelType_Mono12_Packed:
		case RawPixelType.PixelType_YUV411_Packed:
		case RawPixelType.PixelType_YUV422_Packed:
		case RawPixelType.PixelType_YUV422_YUYV_Packed:
		case RawPixelType.PixelType_YUV444_Packed:
			return tPixelScanType.PixelType_Scan_Two;
		}
		return tPixelScanType.PixelType_Scan_Single;
	}

	internal unsafe static void YuvToRgb(byte y, byte u, byte v, byte* r, byte* g, byte* b)
	{
		// Fixed point with a scale of 128: the factors are 180/128, 92/128, 44/128 and 228/128,
		// and the constants 180, 136 and 228 fold in the offset of 128 on u and v. So y = 100 with
		// u = v = 128 gives 100, 100, 100.
		int red = (v * 180 >> 7) + y - 180;
		// Each channel is clamped to 0..255 before it is stored.
		sbyte clampedRed = (red >= 0) ? ((sbyte)((red > 255) ? 255 : red)) : (sbyte)0;
		*(sbyte*)r = clampedRed;
		int green = y - (v * 92 >> 7) - (u * 44 >> 7) + 136;
		sbyte clampedGreen = (green >= 0) ? ((sbyte)((green > 255) ? 255 : green)) : (sbyte)0;
		*(sbyte*)g = clampedGreen;
		int blue = (u * 228 >> 7) + y - 228;
		sbyte clampedBlue = (blue >= 0) ? ((sbyte)((blue > 255) ? 255 : blue)) : (sbyte)0;
		*(sbyte*)b = clampedBlue;
	}

	internal static int HR_RGBEncodeLength(int nWidth, int nHeight, int depth)
	{
		// Bytes of the pixels alone, unpadded; 640x480 at 24 bits is 921600.
		return (depth >> 3) * nWidth * nHeight;
	}
}
