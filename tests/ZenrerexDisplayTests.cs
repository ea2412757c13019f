/*
 * Tests check HRDisplay's conversions on tiny 4x2 frames: BMP and DIB buffer sizes, Bayer and
 * Mono8 encoding, stretched drawing into a GDI window read back through GdiWindow, RGB encoding
 * and rotation. Run pins a source array and a new n-byte destination and passes both addresses to
 * the call under test. The Bayer mosaics give every pixel the same colour after demosaicing, so
 * one expected BGR array serves every layout.
 */
using System;
using System.Linq;
using Xunit;
using ZENREREX;

[Collection("gdi")]
public unsafe class ZenrerexDisplayTests
{
    // 4x2 frames.
    static readonly byte[] Mono = { 10, 20, 30, 40, 50, 60, 70, 80 };

    /// <summary>A 4x2 mosaic of the tile's layout, red 200, green 100, blue 50.</summary>
    static byte[] Bayer(string tile) =>
        Enumerable.Range(0, 8).Select(i => (byte)(tile[(i / 4 & 1) * 2 + (i & 1)] switch { 'R' => 200, 'G' => 100, _ => 50 })).ToArray();

    static readonly byte[] BgrOfBayer = Enumerable.Repeat(new byte[] { 50, 100, 200 }, 8).SelectMany(p => p).ToArray();

    static byte[] Run(byte[] src, int n, Action<IntPtr, IntPtr> call)
    {
        var dst = new byte[n];
        fixed (byte* s = src, d = dst)
            call((IntPtr)s, (IntPtr)d);
        return dst;
    }

    [Fact]
    public void EncodeLen_CountsPixelsHeadersAndThe8BitPalette()
    {
        var d = new HRDisplay();
        // The 54 bytes are a 14-byte file header plus a 40-byte info header; 8-bit images add a
        // 256-entry, 4-byte palette, giving 1078, and a DIB omits the 14-byte file header, giving
        // 40 and 1064.
        Assert.Equal(640 * 480 * 3 + 54, d.BmpEncodeLen(640, 480, true));
        Assert.Equal(640 * 480 + 1078, d.BmpEncodeLen(640, 480, false));
        Assert.Equal(640 * 480 * 3 + 40, d.DIBEncodeLen(640, 480, true));
        Assert.Equal(640 * 480 + 1064, d.DIBEncodeLen(640, 480, false));
    }

    [Fact]
    public void CreateBmp_TakesEachBayerLayout_AndTheMono8DIBIsTheBmpWithoutFileHeader()
    {
        var d = new HRDisplay();
        int n = d.BmpEncodeLen(4, 2, true);
        var creates = new (string, Action<IntPtr, int, int, int, IntPtr, int>)[]
        {
            ("RGGB", d.CreateBmpFromBayerRG8), ("GBRG", d.CreateBmpFromBayerGB8), ("BGGR", d.CreateBmpFromBayerBG8),
        };
        foreach (var (tile, create) in creates)
            Assert.Equal(BgrOfBayer, Run(Bayer(tile), n, (s, b) => create(s, 8, 4, 2, b, n))[54..]);

        // 1086 and 1072 are the 8 pixel bytes plus 1078 and 1064.
        byte[] bmp = Run(Mono, 1086, (s, b) => d.CreateBmpFromMono8(s, 8, 4, 2, b, 1086));
        byte[] dib = Run(Mono, 1072, (s, b) => d.CreateDIBFromMono8(s, 8, 4, 2, b, 1072));
        Assert.Equal(0x4D42, BitConverter.ToUInt16(bmp, 0));
        // The DIB must equal the BMP with its 14-byte file header removed, after the BMP begins
        // with "BM".
        Assert.Equal(bmp[14..], dib);
    }

    [Fact]
    public void Display_DrawsEachFormatStretchedIntoTheWindow()
    {
        var d = new HRDisplay();
        IntPtr wnd = GdiWindow.Create(8, 4, out string dir);
        // Mono8 second, so that the buffer grows and is then kept for the smaller colour bitmaps.
        var shows = new (string, Action<IntPtr, int, int, int, IntPtr>)[]
        {
            ("RGGB", d.BayerRG8Display), (null, d.Mono8Display), ("BGGR", d.BayerBG8Display), ("GBRG", d.BayerGB8Display),
        };
        foreach (var (tile, show) in shows)
        {
            fixed (byte* s = tile == null ? Mono : Bayer(tile))
                show((IntPtr)s, 8, 4, 2, wnd);
            byte[,][] px = GdiWindow.Read(dir);
            // The 8x4 window doubles each source pixel; for example x = 5, y = 3 maps to Mono[1 *
            // 4 + 2] = 70, drawn as grey.
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 8; x++)
                    Assert.Equal(tile == null ? Enumerable.Repeat(Mono[y / 2 * 4 + x / 2], 3).ToArray() : BgrOfBayer[..3], px[y, x]);
        }
        d.Dispose();
    }

    [Fact]
    public void RGBEncode_WritesRedGreenBlueOfTheNamedFormat()
    {
        var d = new HRDisplay();
        int n = d.RGBEncodeLen(2, 2);
        byte[] rgb = Run(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }, n, (s, r) => d.RGBEncode(s, 12, 2, 2, "BGR8_Packed", r, n));
        Assert.Equal(12, n);
        // BGR8_Packed is swapped into RGB order, so 1, 2, 3 becomes 3, 2, 1.
        Assert.Equal(new byte[] { 3, 2, 1, 6, 5, 4, 9, 8, 7, 12, 11, 10 }, rgb);

        // YUYV holds two bytes a pixel: Y=100, U=V=128 is grey 100.
        n = d.RGBEncodeLen(4, 2);
        byte[] yuyv = Enumerable.Repeat(new byte[] { 100, 128 }, 8).SelectMany(p => p).ToArray();
        Assert.Equal(Enumerable.Repeat((byte)100, 24), Run(yuyv, n, (s, r) => d.RGBEncode(s, 16, 4, 2, "YUV422_YUYV_Packed", r, n)));
    }

    [Fact]
    public void Rotate_TurnsRawAndDIBAboutTheCentre_AndBackAgain()
    {
        var d = new HRDisplay();
        byte[] raw = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray(); // 8x4
        int n = d.RotateRawToRawLen(8, 4, 90);
        byte[] turned = Run(raw, n, (s, t) => d.RotateRawToRaw(s, 8, 4, 90, t));
        Assert.Equal(32, n);
        // 4 wide and 8 high: the right-hand column becomes the top row.
        Assert.Equal(Enumerable.Range(0, 32).Select(i => raw[i % 4 * 8 + 7 - i / 4]), turned);

        int nDib = d.RotateRawToDIBLen(8, 4, 90);
        byte[] dib = Run(raw, nDib, (s, t) => d.RotateRawToDIB(s, 8, 4, 90, t));
        Assert.Equal(32 + 1064, nDib);
        // In the DIB header, the width at offset 4 and the height at offset 8 show the turned 4x8
        // size.
        Assert.Equal(new[] { 4, 8 }, new[] { BitConverter.ToInt32(dib, 4), BitConverter.ToInt32(dib, 8) });

        int nBack;
        fixed (byte* p = dib)
            nBack = d.RotateDIBToDIBLen((IntPtr)p, nDib, -90);
        byte[] back = Run(dib, nBack, (s, t) => d.RotateDIBToDIB(s, nDib, -90, t));
        Assert.Equal(nDib, nBack);
        Assert.Equal(new[] { 8, 4 }, new[] { BitConverter.ToInt32(back, 4), BitConverter.ToInt32(back, 8) });
        // Turning back by -90 restores 8x4, but the pixel rows appear in reverse, with row r taken
        // from raw row 3 - r, as in a bottom-up DIB.
        Assert.Equal(Enumerable.Range(0, 4).SelectMany(r => raw.Skip((3 - r) * 8).Take(8)), back[1064..]);
    }
}
