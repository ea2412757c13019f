using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Writes a bitmap: the 14-byte file header when fileHeader is set, the 40-byte info header,
	/// the grey palette for depth 8, then the rows bottom-up, unpadded, as HR_BmpEncodeLength and
	/// HR_DIBEncodeLength count them. Without convert each raw row is copied as it is; with it,
	/// every pixel is turned into grey (depth 8) or BGR (depth 24 and 32). Nothing is written when
	/// either buffer is too small.
	/// </summary>
	internal unsafe static void EncodeBitmap(byte* src, int nLen, RawPixelType pixelType, int width, int height, int depth, byte* dst, int nSize, [MarshalAs(UnmanagedType.U1)] bool fileHeader, [MarshalAs(UnmanagedType.U1)] bool convert)
	{
		int palette = Module1.PaletteSize(depth);
		int offset = (fileHeader ? 14 : 0) + 40 + palette;
		int rowBytes = Module1.RowBytesByDepth(width, depth);
		int srcRow = convert ? Module1.RawRowBytes(width, pixelType) : rowBytes;
		if (src == null || dst == null || height <= 0 || rowBytes <= 0 || (convert && depth != 8 && depth != 24 && depth != 32)
			|| (long)srcRow * height > nLen || offset + (long)rowBytes * height > nSize)
		{
			return;
		}
		if (fileHeader)
		{
			*(ushort*)dst = 0x4D42;
			*(int*)(dst + 2) = offset + rowBytes * height;
			*(int*)(dst + 6) = 0;
			*(int*)(dst + 10) = offset;
		}
		tagBITMAPINFOHEADER* info = (tagBITMAPINFOHEADER*)(dst + (fileHeader ? 14 : 0));
		info->biSize = 40;
		info->biWidth = width;
		info->biHeight = height;
		info->biPlanes = 1;
		info->biBitCount = (ushort)depth;
		info->biCompression = 0;
		info->biSizeImage = (uint)(rowBytes * height);
		info->biXPelsPerMeter = 0;
		info->biYPelsPerMeter = 0;
		info->biClrUsed = (uint)(palette / 4);
		info->biClrImportant = 0;
		uint* colors = (uint*)(info + 1);
		for (int i = 0; i < palette / 4; i++)
		{
			colors[i] = Module1.MakeArgb(0, (byte)i, (byte)i, (byte)i);
		}
		byte* bits = dst + offset;
		byte* rgb = stackalloc byte[3];
		for (int y = 0; y < height; y++)
		{
			byte* line = bits + (height - 1 - y) * rowBytes;
			if (!convert)
			{
				Buffer.MemoryCopy(src + y * rowBytes, line, rowBytes, rowBytes);
				continue;
			}
			for (int x = 0; x < width; x++)
			{
				Module1.RawPixelToRgb(src, pixelType, width, height, x, y, rgb);
				byte* p = line + x * (depth >> 3);
				if (depth == 8)
				{
					*p = (byte)(rgb[0] * 77 + rgb[1] * 150 + rgb[2] * 29 >> 8);
					continue;
				}
				p[0] = rgb[2];
				p[1] = rgb[1];
				p[2] = rgb[0];
				if (depth == 32)
				{
					p[3] = 255;
				}
			}
		}
	}

	/// <summary>
	/// A raw row's size: RowBytesByPixelType's, but three bytes a pixel for the RGB and BGR formats
	/// it leaves to its one-byte fallback.
	/// </summary>
	internal static int RawRowBytes(int width, RawPixelType pt)
	{
		return (pt == RawPixelType.PixelType_RGB8_Packed || pt == RawPixelType.PixelType_BGR8_Packed) ? Module1.RowBytesByDepth(width, 24) : Module1.RowBytesByPixelType(width, pt);
	}

	/// <summary>
	/// The red, green and blue of the raw pixel at (x, y), rows RawRowBytes apart. Mono
	/// and any format not handled below give grey.
	/// </summary>
	internal unsafe static void RawPixelToRgb(byte* src, RawPixelType pt, int width, int height, int x, int y, byte* rgb)
	{
		int stride = Module1.RawRowBytes(width, pt);
		byte* row = src + y * stride;
		switch (Module1.ScanTypeOf(pt))
		{
		case tPixelScanType.PixelType_Scan_Three:
			Module1.Demosaic(src, stride, pt, width, height, x, y, rgb);
			return;
		case tPixelScanType.PixelType_Scan_Two:
			switch (pt)
			{
			case RawPixelType.PixelType_YUV422_Packed:
				row += (x >> 1) * 4;
				Module1.YuvToRgb(row[1 + (x & 1) * 2], row[0], row[2], rgb, rgb + 1, rgb + 2);
				return;
			case RawPixelType.PixelType_YUV422_YUYV_Packed:
				row += (x >> 1) * 4;
				Module1.YuvToRgb(row[(x & 1) * 2], row[1], row[3], rgb, rgb + 1, rgb + 2);
				return;
			case RawPixelType.PixelType_YUV411_Packed:
				row += (x >> 2) * 6;
				Module1.YuvToRgb(row[(x & 3) + ((x & 3) >> 1) + 1], row[0], row[3], rgb, rgb + 1, rgb + 2);
				return;
			case RawPixelType.PixelType_YUV444_Packed:
				row += x * 3;
				Module1.YuvToRgb(row[1], row[0], row[2], rgb, rgb + 1, rgb + 2);
				return;
			}
			break;
		default:
			if (pt == RawPixelType.PixelType_RGB8_Packed || pt == RawPixelType.PixelType_BGR8_Packed)
			{
				int r = (pt == RawPixelType.PixelType_RGB8_Packed) ? 0 : 2;
				rgb[0] = row[x * 3 + r];
				rgb[1] = row[x * 3 + 1];
				rgb[2] = row[x * 3 + 2 - r];
				return;
			}
			break;
		}
		rgb[0] = rgb[1] = rgb[2] = (byte)Module1.Sample8(row, pt, x);
	}

	/// <summary>
	/// The 8-bit value of a mono or Bayer sample: the byte itself, the top eight of 10, 12 or 16
	/// bits held in two little-endian bytes, or the high byte of a packed pair (two pixels in three
	/// bytes, the low bits sharing the middle one).
	/// </summary>
	internal unsafe static int Sample8(byte* row, RawPixelType pt, int x)
	{
		switch (pt)
		{
		case RawPixelType.PixelType_Mono10:
		case RawPixelType.PixelType_BayerGR10:
		case RawPixelType.PixelType_BayerRG10:
		case RawPixelType.PixelType_BayerGB10:
		case RawPixelType.PixelType_BayerBG10:
			return *(ushort*)(row + x * 2) >> 2;
		case RawPixelType.PixelType_Mono12:
		case RawPixelType.PixelType_BayerGR12:
		case RawPixelType.PixelType_BayerRG12:
		case RawPixelType.PixelType_BayerGB12:
		case RawPixelType.PixelType_BayerBG12:
			return *(ushort*)(row + x * 2) >> 4;
		case RawPixelType.PixelType_Mono16:
			return row[x * 2 + 1];
		}
		// The packed formats are those that hold two pixels in three bytes.
		if (Module1.RowBytesByPixelType(2, pt) == 3)
		{
			return row[(x >> 1) * 3 + (x & 1) * 2];
		}
		return row[x];
	}

	/// <summary>
	/// The colour (0 red, 1 green, 2 blue) of the Bayer site at (x, y). In every Bayer group the
	/// codes run GR, RG, GB, BG; the packed groups start at 0x26, the others at 0x08.
	/// </summary>
	internal static int BayerChannel(RawPixelType pt, int x, int y)
	{
		int code = (int)pt & 0xFF;
		int order = code - ((code >= 0x26) ? 0x26 : 0x08) & 3;
		return "RGB".IndexOf("GRBGRGGBGBRGBGGR"[order * 4 + (y & 1) * 2 + (x & 1)]);
	}

	/// <summary>
	/// Bilinear demosaicing: each colour a site does not hold is the mean of the samples of that
	/// colour in its 3x3 neighbourhood, within the image.
	/// </summary>
	internal unsafe static void Demosaic(byte* src, int stride, RawPixelType pt, int width, int height, int x, int y, byte* rgb)
	{
		int* sum = stackalloc int[3];
		int* count = stackalloc int[3];
		for (int ny = Math.Max(y - 1, 0); ny <= Math.Min(y + 1, height - 1); ny++)
		{
			for (int nx = Math.Max(x - 1, 0); nx <= Math.Min(x + 1, width - 1); nx++)
			{
				int c = Module1.BayerChannel(pt, nx, ny);
				sum[c] += Module1.Sample8(src + ny * stride, pt, nx);
				count[c]++;
			}
		}
		int own = Module1.BayerChannel(pt, x, y);
		for (int c = 0; c < 3; c++)
		{
			rgb[c] = (byte)((c == own) ? Module1.Sample8(src + y * stride, pt, x) : (count[c] > 0) ? sum[c] / count[c] : 0);
		}
	}
}
