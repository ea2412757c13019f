using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

/// <summary>Windows of the stubs/gdi stand-in, and the surface file it writes for each.</summary>
static class GdiWindow
{
    [DllImport("user32.dll")]
    static extern IntPtr CreateMemoryWindow(int width, int height);

    [DllImport("libc.so.6")]
    static extern int setenv(string name, string value, int overwrite);

    /// <summary>A window with the given client size; its surface goes to a fresh folder.</summary>
    public static IntPtr Create(int width, int height, out string dir)
    {
        dir = Directory.CreateTempSubdirectory("gdi").FullName;
        // The variable is set before CreateMemoryWindow so the new window writes here; overwrite 1
        // replaces the folder an earlier call set.
        setenv("GDI_WINDOW_DIR", dir, 1);
        return CreateMemoryWindow(width, height);
    }

    /// <summary>The surface file's pixels, [y, x] top row first, as blue, green, red.</summary>
    public static byte[,][] Read(string dir)
    {
        // Single throws unless exactly one window*.bmp is present, so each Create call needs its
        // own folder.
        byte[] f = File.ReadAllBytes(Directory.GetFiles(dir, "window*.bmp").Single());
        // Offsets 10, 18 and 22 are the BMP fields for the pixel-data offset, the width and the
        // height.
        int offset = BitConverter.ToInt32(f, 10), w = BitConverter.ToInt32(f, 18), h = BitConverter.ToInt32(f, 22);
        var px = new byte[h, w][];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                px[y, x] = f.Skip(offset + (h - 1 - y) * ((w * 3 + 3) & ~3) + x * 3).Take(3).ToArray();
        return px;
    }
}

/// <summary>
/// The class is unsafe because its tests pin arrays with fixed to pass byte pointers.
/// </summary>
[Collection("gdi")]
public unsafe class CLIDelegateTests
{
    // BayerRG8, 4x2: R G R G over G B G B.
    static readonly byte[] Bayer = { 200, 100, 220, 100, 120, 40, 120, 60 };

    /// <summary>
    /// The encoder's return value is ignored, so a test judges only the buffer. The buffer starts
    /// zeroed, so any byte the encoder does not write reads as 0.
    /// </summary>
    static byte[] Encode(byte[] raw, RawPixelType pt, int width, int height, int depth, bool header, int size)
    {
        var dst = new byte[size];
        fixed (byte* r = raw, d = dst)
        {
            if (header)
                Module1.HR_EncodeRawToBmp(r, raw.Length, pt, width, height, depth, d, size);
            else
                Module1.HR_EncodeRawToDIB(r, raw.Length, pt, width, height, depth, d, size);
        }
        return dst;
    }

    [Fact]
    public void EncodeRawToBmp_Mono8_CopiesRowsBottomUpAfterFileHeaderInfoHeaderAndGreyPalette()
    {
        int n = Module1.HR_BmpEncodeLength(4, 2, 8);
        byte[] bmp = Encode(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, RawPixelType.PixelType_Mono8, 4, 2, 8, true, n);

        // 1086 = 14-byte file header + 40-byte info header + 256 four-byte palette entries (1024)
        // + 8 pixel bytes. Pixels therefore start at 14 + 40 + 1024 = 1078, and rows of four
        // one-byte pixels need no padding.
        Assert.Equal(1086, n);
        Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bmp, 0, 2));
        Assert.Equal(n, BitConverter.ToInt32(bmp, 2));
        Assert.Equal(1078, BitConverter.ToInt32(bmp, 10));
        // Positive height 2 means rows are stored bottom-up, which is why bmp[1078..] starts with
        // the second raw row, 5 6 7 8.
        Assert.Equal(new[] { 40, 4, 2 }, new[] { 14, 18, 22 }.Select(o => BitConverter.ToInt32(bmp, o)));
        Assert.Equal(1, BitConverter.ToInt16(bmp, 26));
        Assert.Equal(8, BitConverter.ToInt16(bmp, 28));
        // Compression 0 (uncompressed), an image size of 8 bytes and 256 colours used. Palette
        // entry i is blue, green and red all equal to i plus a zero byte, which makes a grey ramp.
        Assert.Equal(new[] { 0, 8, 256 }, new[] { 30, 34, 46 }.Select(o => BitConverter.ToInt32(bmp, o)));
        for (int i = 0; i < 256; i++)
            Assert.Equal(new byte[] { (byte)i, (byte)i, (byte)i, 0 }, bmp[(54 + 4 * i)..(58 + 4 * i)]);
        Assert.Equal(new byte[] { 5, 6, 7, 8, 1, 2, 3, 4 }, bmp[1078..]);
    }

    [Fact]
    public void EncodeRawToDIB_StartsAtTheInfoHeader_AndWritesNothingIntoTooSmallABuffer()
    {
        byte[] raw = { 1, 2, 3, 4, 5, 6, 7, 8 };
        int n = Module1.HR_DIBEncodeLength(4, 2, 8);
        byte[] dib = Encode(raw, RawPixelType.PixelType_Mono8, 4, 2, 8, false, n);

        // The DIB drops the 14-byte file header: 1086 - 14 = 1072. The height therefore sits at
        // offset 8 instead of 22, the last palette entry ends at 40 + 1024, and pixels start at
        // 1064.
        Assert.Equal(1072, n);
        Assert.Equal(40, BitConverter.ToInt32(dib, 0));
        Assert.Equal(2, BitConverter.ToInt32(dib, 8));
        Assert.Equal(new byte[] { 255, 255, 255, 0 }, dib[(40 + 1020)..(40 + 1024)]);
        Assert.Equal(new byte[] { 5, 6, 7, 8, 1, 2, 3, 4 }, dib[1064..]);
        // Given a buffer one byte short of the needed length, the DIB encoder writes nothing, so
        // every byte stays 0.
        Assert.All(Encode(raw, RawPixelType.PixelType_Mono8, 4, 2, 8, false, n - 1), b => Assert.Equal(0, b));
    }

    [Fact]
    public void EncodeRawToBmp_BayerRG8To24_InterpolatesEachMissingColourFromItsNeighbours()
    {
        int n = Module1.HR_BmpEncodeLength(4, 2, 24);
        // Each missing colour is the truncated mean of the in-image neighbours that carry it. For
        // the blue at x = 1, y = 1: green is (120 + 120 + 100) / 3 = 113 and red is (200 + 220) /
        // 2 = 210. For the red at x = 2, y = 0: green is (100 + 100 + 120) / 3 = 106.67, truncated
        // to 106, and blue is (40 + 60) / 2 = 50.
        byte[] bmp = Encode(Bayer, RawPixelType.PixelType_BayerRG8, 4, 2, 24, true, n);

        // A 24-bit row of 4 pixels is 12 bytes, already a multiple of 4, and there is no palette.
        // So 54 + 2 * 12 = 78 bytes, with pixels at 54 and colours-used 0.
        Assert.Equal(54 + 24, n);
        Assert.Equal(54, BitConverter.ToInt32(bmp, 10));
        Assert.Equal(24, BitConverter.ToInt16(bmp, 28));
        Assert.Equal(0, BitConverter.ToInt32(bmp, 46));
        // Blue, green, red; the bottom row (y = 1) first.
        Assert.Equal(new byte[]
        {
            40, 120, 200,  40, 113, 210,  50, 120, 220,  60, 110, 220,
            40, 110, 200,  40, 100, 210,  50, 106, 220,  60, 100, 220,
        }, bmp[54..]);
    }

    [Fact]
    public void BmpRender_StretchesTheBitmapOverTheWindowTopRowUp()
    {
        int n = Module1.HR_BmpEncodeLength(4, 2, 24);
        byte[] bmp = Encode(Bayer, RawPixelType.PixelType_BayerRG8, 4, 2, 24, true, n);
        // The 8 by 4 window is twice the 4 by 2 bitmap in each direction.
        IntPtr wnd = GdiWindow.Create(8, 4, out string dir);

        fixed (byte* b = bmp)
            Module1.HR_BmpRender(b, n, (HWND__*)wnd);

        byte[,][] px = GdiWindow.Read(dir);
        Assert.Equal(new[] { 4, 8 }, new[] { px.GetLength(0), px.GetLength(1) });
        // Each bitmap pixel fills a 2 by 2 block: window pixel (x, y) shows column x / 2 of bitmap
        // row y / 2. Because the file stores row 1 first, that row's bytes start at 54 + (1 - y /
        // 2) * 12. For y = 3, x = 5 the test reads bytes 60 to 62: blue 50, green 120, red 220.
        for (int y = 0; y < 4; y++)
            for (int x = 0; x < 8; x++)
                Assert.Equal(bmp[(54 + (1 - y / 2) * 12 + x / 2 * 3)..(57 + (1 - y / 2) * 12 + x / 2 * 3)], px[y, x]);
    }
}
