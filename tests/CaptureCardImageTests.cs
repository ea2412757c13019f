/*
 * Checks the card's image calls (pixel conversion, flipping, rotation and saving to file) on tiny
 * hand-made images whose expected output can be worked out by hand. Helpers pin the byte arrays,
 * fill the matching parameter struct from the array lengths, make the call and return the raw
 * code; on success they also assert the output length the card reports. Every test but the last
 * opens interface 0 first. Dispose closes the card only when it holds a handle, and deletes the
 * temporary directory that saving may have created.
 */
using System;
using System.IO;
using CaptureCard_Net;
using Xunit;
using static CaptureCard_Net.IMVFGDefine;

// The image calls a caller makes on an open card.
[Collection("MVSDKmd")]
public unsafe class CaptureCardImageTests : IDisposable
{
    const IMV_FG_EPixelType Mono8 = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_Mono8, RGB8 = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_RGB8,
        BGR8 = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BGR8, BayRG8 = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BayRG8;
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with an unopened card and a
    /// directory name of its own.
    /// </summary>
    readonly CardDev card = new CardDev();
    readonly string dir = Path.Combine(Path.GetTempPath(), "capimg-" + Guid.NewGuid().ToString("N"));

    void Open() => Assert.Equal(IMV_FG_OK, card.IMV_FG_OpenInterface(0));

    /// <summary>
    /// Runs after each test, even one that failed an assertion. The handle check skips the close
    /// for a card that was never opened.
    /// </summary>
    public void Dispose()
    {
        if (card.getHandle() != IntPtr.Zero) card.IMV_FG_CloseInterface();
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    int Convert(byte[] src, uint w, uint h, IMV_FG_EPixelType from, IMV_FG_EPixelType to, byte[] dst,
        IMV_FG_EBayerDemosaic m = IMV_FG_EBayerDemosaic.IMV_FG_DEMOSAIC_BILINEAR)
    {
        // The arrays stay pinned while native code reads and writes through these pointers. The
        // pointers are valid only inside this block, so the call has to happen here.
        fixed (byte* s = src, d = dst)
        {
            // Buffer sizes come straight from the array lengths, which is how the error test hands
            // in a short buffer.
            var p = new IMV_FG_PixelConvertParam { nWidth = w, nHeight = h, ePixelFormat = from, pSrcData = (IntPtr)s,
                nSrcDataLen = (uint)src.Length, eBayerDemosaic = m, eDstPixelFormat = to, pDstBuf = (IntPtr)d,
                nDstBufSize = (uint)dst.Length, nReserved = new uint[8] };
            int ret = card.IMV_FG_PixelConvert(ref p);
            // Width times height times bytes per pixel: for example, 4 x 4 to RGB8 must report 48.
            // Failed calls skip this check, because the error tests compare only the code.
            if (ret == IMV_FG_OK) Assert.Equal(w * h * (to == Mono8 ? 1u : 3u), p.nDstDataLen);
            return ret;
        }
    }

    /// <summary>
    /// A flip keeps the image size, so a successful call must report exactly the source length.
    /// </summary>
    int Flip(byte[] src, uint w, uint h, IMV_FG_EPixelType fmt, IMV_FG_EFlipType type, byte[] dst)
    {
        fixed (byte* s = src, d = dst)
        {
            var p = new IMV_FG_FlipImageParam { nWidth = w, nHeight = h, ePixelFormat = fmt, eFlipType = type, pSrcData = (IntPtr)s,
                nSrcDataLen = (uint)src.Length, pDstBuf = (IntPtr)d, nDstBufSize = (uint)dst.Length, nReserved = new uint[8] };
            int ret = card.IMV_FG_FlipImage(ref p);
            if (ret == IMV_FG_OK) Assert.Equal((uint)src.Length, p.nDstDataLen);
            return ret;
        }
    }

    /// <summary>
    /// A quarter turn swaps width and height but keeps the byte count, so success again means an
    /// output length equal to the source length.
    /// </summary>
    int Rotate(byte[] src, uint w, uint h, IMV_FG_EPixelType fmt, IMV_FG_ERotationAngle angle, byte[] dst)
    {
        fixed (byte* s = src, d = dst)
        {
            var p = new IMV_FG_RotateImageParam { nWidth = w, nHeight = h, ePixelFormat = fmt, eRotationAngle = angle, pSrcData = (IntPtr)s,
                nSrcDataLen = (uint)src.Length, pDstBuf = (IntPtr)d, nDstBufSize = (uint)dst.Length, nReserved = new uint[8] };
            int ret = card.IMV_FG_RotateImage(ref p);
            if (ret == IMV_FG_OK) Assert.Equal((uint)src.Length, p.nDstDataLen);
            return ret;
        }
    }

    (int ret, byte[] file) Save(byte[] src, uint w, uint h, IMV_FG_EPixelType fmt, IMV_FG_ESaveFileType type, uint quality = 90)
    {
        // The file is named from the enum name and the quality, such as IMV_FG_TYPE_SAVE_JPEG-95,
        // so two qualities of one type land in different files. The result holds the file's bytes,
        // or null if no file was written.
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, type + "-" + quality);
        fixed (byte* s = src)
        {
            var p = new IMV_FG_SaveImageToFileParam { nWidth = w, nHeight = h, ePixelFormat = fmt, pSrcData = (IntPtr)s,
                nSrcDataLen = (uint)src.Length, eImageType = type, pImagePath = path, nQuality = quality,
                eBayerDemosaic = IMV_FG_EBayerDemosaic.IMV_FG_DEMOSAIC_BILINEAR, nReserved = new uint[8] };
            int ret = card.IMV_FG_SaveImageToFile(ref p);
            return (ret, File.Exists(path) ? File.ReadAllBytes(path) : null);
        }
    }

    /// <summary>
    /// Reads four bytes in the machine's byte order, which matches BMP's little-endian header
    /// fields on a little-endian host.
    /// </summary>
    static int LE32(byte[] b, int i) => BitConverter.ToInt32(b, i);
    /// <summary>
    /// Big-endian read as used by PNG and JPEG: bytes 0x00 0x30 give 48.
    /// </summary>
    static int BE16(byte[] b, int i) => b[i] << 8 | b[i + 1];
    static int BE32(byte[] b, int i) => BE16(b, i) << 16 | BE16(b, i + 2);

    /// <summary>
    /// In a constant-colour field, every pixel must come out as the same colour. A wrongly mapped
    /// Bayer pattern therefore shows up as swapped channels.
    /// </summary>
    [Fact]
    public void PixelConvert_EachBayerPattern_PutsRedGreenBlueWhereItsNameSays()
    {
        Open();
        foreach (var (fmt, name) in new[] { (IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BayGR8, "GRBG"), (BayRG8, "RGGB"),
            (IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BayGB8, "GBRG"), (IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BayBG8, "BGGR") })
        {
            var src = new byte[16];
            // The tile letter is chosen by row parity and column parity in the 4-wide image. For
            // example, i = 5 is row 1, column 1, which is tile position 3, so in RGGB it gets B,
            // which is 50.
            for (int i = 0; i < 16; i++)
                src[i] = name[(i / 4 % 2) * 2 + i % 2] switch { 'R' => 200, 'G' => 100, _ => 50 };
            byte[] rgb = new byte[48], bgr = new byte[48], mono = new byte[16];
            Assert.Equal(IMV_FG_OK, Convert(src, 4, 4, fmt, RGB8, rgb));
            Assert.Equal(IMV_FG_OK, Convert(src, 4, 4, fmt, BGR8, bgr));
            Assert.Equal(IMV_FG_OK, Convert(src, 4, 4, fmt, Mono8, mono));
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(new byte[] { 200, 100, 50 }, rgb[(i * 3)..(i * 3 + 3)]);
                Assert.Equal(new byte[] { 50, 100, 200 }, bgr[(i * 3)..(i * 3 + 3)]);
                // Worked through: 77 x 200 + 150 x 100 + 29 x 50 = 31850, which divided by 256
                // truncates to 124.
                Assert.Equal(124, mono[i]); // (77 R + 150 G + 29 B) / 256
            }
        }
        // Mono8 to BGR8 copies each grey byte into all three channels, so the 3 x 2 image needs 18
        // bytes.
        var grey = new byte[3 * 2 * 3];
        Assert.Equal(IMV_FG_OK, Convert(new byte[] { 1, 2, 3, 4, 5, 6 }, 3, 2, Mono8, BGR8, grey));
        Assert.Equal(new byte[] { 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6 }, grey);
    }

    [Fact]
    public void PixelConvert_EachDemosaicMethod_FillsTheBlueSiteItsOwnWay()
    {
        Open();
        // BayerRG8 with a dark left half and a bright right half; pixel (1,1) is a blue site on the dark side.
        var src = new byte[] { 20, 30, 220, 230, 30, 40, 230, 240, 20, 30, 220, 230, 30, 40, 230, 240 };
        var rgb = new byte[48];
        Assert.Equal(IMV_FG_OK, Convert(src, 4, 4, BayRG8, RGB8, rgb, IMV_FG_EBayerDemosaic.IMV_FG_DEMOSAIC_NEAREST_NEIGHBOR));
        Assert.Equal(new byte[] { 220, 230, 40 }, rgb[15..18]);   // copied from the right and below-right neighbours
        // Bilinear: (20 + 220 + 20 + 220) / 4 = 120 for red, and (30 + 30 + 230 + 30) / 4 = 80 for
        // green.
        Assert.Equal(IMV_FG_OK, Convert(src, 4, 4, BayRG8, RGB8, rgb, IMV_FG_EBayerDemosaic.IMV_FG_DEMOSAIC_BILINEAR));
        Assert.Equal(new byte[] { 120, 80, 40 }, rgb[15..18]);    // means of the 4 diagonal reds and 4 greens
        // The expected green 30 is the mean of the vertical neighbours 30 and 30, which differ by
        // 0. The horizontal pair 30 and 230 lies across the edge and is not used.
        Assert.Equal(IMV_FG_OK, Convert(src, 4, 4, BayRG8, RGB8, rgb, IMV_FG_EBayerDemosaic.IMV_FG_DEMOSAIC_EDGE_SENSING));
        Assert.Equal(new byte[] { 37, 30, 40 }, rgb[15..18]);     // green along the edge, red from colour differences
    }

    [Fact]
    public void FlipImage_MovesRowsOrColumnsAndKeepsPixelsWhole()
    {
        Open();
        var dst = new byte[6];
        Assert.Equal(IMV_FG_OK, Flip(new byte[] { 1, 2, 3, 4, 5, 6 }, 3, 2, Mono8, IMV_FG_EFlipType.IMV_FG_TYPE_FLIP_VERTICAL, dst));
        Assert.Equal(new byte[] { 4, 5, 6, 1, 2, 3 }, dst);
        Assert.Equal(IMV_FG_OK, Flip(new byte[] { 1, 2, 3, 4, 5, 6 }, 3, 2, Mono8, IMV_FG_EFlipType.IMV_FG_TYPE_FLIP_HORIZONTAL, dst));
        Assert.Equal(new byte[] { 3, 2, 1, 6, 5, 4 }, dst);
        // With three-byte pixels the flip moves whole pixels, so 1 2 3 and 4 5 6 trade places
        // rather than every byte reversing.
        Assert.Equal(IMV_FG_OK, Flip(new byte[] { 1, 2, 3, 4, 5, 6 }, 2, 1, BGR8, IMV_FG_EFlipType.IMV_FG_TYPE_FLIP_HORIZONTAL, dst));
        Assert.Equal(new byte[] { 4, 5, 6, 1, 2, 3 }, dst);
    }

    [Fact]
    public void RotateImage_TurnsClockwiseBy90_180_270()
    {
        Open();
        var src = new byte[] { 1, 2, 3, 4, 5, 6 }; // 3 wide, 2 high
        var dst = new byte[6];
        // The result is 2 wide and 3 high. Its first row is the old first column read bottom to
        // top, giving 4 then 1; at 270 degrees the first row is the old last column top to bottom,
        // giving 3 then 6.
        Assert.Equal(IMV_FG_OK, Rotate(src, 3, 2, Mono8, IMV_FG_ERotationAngle.IMV_FG_ROTATION_ANGLE90, dst));
        Assert.Equal(new byte[] { 4, 1, 5, 2, 6, 3 }, dst);
        Assert.Equal(IMV_FG_OK, Rotate(src, 3, 2, Mono8, IMV_FG_ERotationAngle.IMV_FG_ROTATION_ANGLE180, dst));
        Assert.Equal(new byte[] { 6, 5, 4, 3, 2, 1 }, dst);
        Assert.Equal(IMV_FG_OK, Rotate(src, 3, 2, Mono8, IMV_FG_ERotationAngle.IMV_FG_ROTATION_ANGLE270, dst));
        Assert.Equal(new byte[] { 3, 6, 2, 5, 1, 4 }, dst);
        Assert.Equal(IMV_FG_OK, Rotate(src, 2, 1, RGB8, IMV_FG_ERotationAngle.IMV_FG_ROTATION_ANGLE180, dst));
        Assert.Equal(new byte[] { 4, 5, 6, 1, 2, 3 }, dst); // 2 RGB pixels keep their bytes together
    }

    [Fact]
    public void SaveImageToFile_WritesFilesThatReadBackWithTheImageSize()
    {
        Open();
        var bayer = new byte[5 * 3];
        // Offsets 18, 22 and 28 are the BMP info header's width, height and bits per pixel. The
        // Bayer source is saved as 24-bit colour.
        var (ret, bmp) = Save(bayer, 5, 3, BayRG8, IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_BMP);
        Assert.Equal(IMV_FG_OK, ret);
        Assert.Equal((byte)'B', bmp[0]);
        Assert.Equal((5, 3, 24), (LE32(bmp, 18), LE32(bmp, 22), (int)bmp[28]));
        // 54 header bytes plus 3 rows of 16 gives 102.
        Assert.Equal(54 + 16 * 3, bmp.Length); // 15-byte rows padded to 16
        (ret, bmp) = Save(bayer, 5, 3, Mono8, IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_BMP);
        // Mono8 stays 8-bit. A 256-entry palette of 4 bytes each adds 1024, and 5-byte rows pad to
        // 8, giving 54 + 1024 + 24 = 1102.
        Assert.Equal((IMV_FG_OK, 8, 54 + 1024 + 8 * 3), (ret, (int)bmp[28], bmp.Length));

        var (pret, png) = Save(bayer, 5, 3, BayRG8, IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_PNG);
        // After the 8-byte signature and the 4-byte chunk length, the IHDR type sits at offset 12.
        // The big-endian width and height follow at 16 and 20.
        Assert.Equal((IMV_FG_OK, 0x89, "IHDR"), (pret, (int)png[0], System.Text.Encoding.ASCII.GetString(png, 12, 4)));
        Assert.Equal((5, 3), (BE32(png, 16), BE32(png, 20)));

        var (tret, tif) = Save(bayer, 5, 3, Mono8, IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_TIFF);
        // II marks a little-endian TIFF, and the star is the low byte of the value 42 that follows
        // it.
        Assert.Equal((IMV_FG_OK, "II*"), (tret, System.Text.Encoding.ASCII.GetString(tif, 0, 3)));

        // Seeded noise is repeatable and compresses poorly, so the quality setting visibly changes
        // the file size.
        var noise = new byte[64 * 48];
        new Random(1).NextBytes(noise);
        var (jret, jpg) = Save(noise, 64, 48, Mono8, IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_JPEG, 95);
        Assert.Equal((IMV_FG_OK, 0xFF, 0xD8), (jret, (int)jpg[0], (int)jpg[1]));
        // At each marker, i + 1 holds the code and i + 2 the segment length, which counts its own
        // two bytes. The next marker is therefore 2 + length further on; the loop stops at SOF0 to
        // SOF2.
        int i = 2;
        while (jpg[i + 1] < 0xC0 || jpg[i + 1] > 0xC2) i += 2 + BE16(jpg, i + 2); // skip to the start-of-frame segment
        // The precision byte follows the length, so height is at i + 5 and width at i + 7.
        Assert.Equal((48, 64), (BE16(jpg, i + 5), BE16(jpg, i + 7)));
        Assert.True(Save(noise, 64, 48, Mono8, IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_JPEG, 10).file.Length < jpg.Length);
    }

    [Fact]
    public void ImageCalls_RefuseSmallBuffersAndFormatsTheyDoNotHandle()
    {
        Open();
        var src = new byte[16];
        Assert.Equal(IMV_FG_INVALID_PARAM, Convert(src, 4, 4, BayRG8, RGB8, new byte[47]));
        Assert.Equal(IMV_FG_INVALID_PARAM, Convert(src, 4, 5, Mono8, Mono8, new byte[20])); // source shorter than 4x5
        Assert.Equal(IMV_FG_INVALID_PARAM, Flip(src, 4, 4, Mono8, IMV_FG_EFlipType.IMV_FG_TYPE_FLIP_VERTICAL, new byte[15]));
        Assert.Equal(IMV_FG_INVALID_PARAM, Rotate(src, 4, 4, Mono8, IMV_FG_ERotationAngle.IMV_FG_ROTATION_ANGLE90, new byte[15]));
        Assert.Equal(IMV_FG_NOT_SUPPORT, Convert(src, 4, 4, Mono8, IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_RGBA8, new byte[64]));
        // A 4 x 2 Mono16 source needs 16 bytes, exactly the array's length, so this refusal is
        // about the format, not the size.
        Assert.Equal(IMV_FG_NOT_SUPPORT, Convert(src, 4, 2, IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_Mono16, Mono8, new byte[8]));
        Assert.Equal(IMV_FG_NOT_SUPPORT, Save(src, 4, 4, Mono8, IMV_FG_ESaveFileType.IMV_FG_TYPE_UNDEFINED).ret);
    }

    [Fact]
    public void ImageCalls_OnACardNotOpened_ReturnInvalidHandle()
    {
        var src = new byte[16];
        Assert.Equal(IMV_FG_INVALID_HANDLE, Convert(src, 4, 4, Mono8, RGB8, new byte[48]));
        Assert.Equal(IMV_FG_INVALID_HANDLE, Flip(src, 4, 4, Mono8, IMV_FG_EFlipType.IMV_FG_TYPE_FLIP_VERTICAL, new byte[16]));
        Assert.Equal(IMV_FG_INVALID_HANDLE, Rotate(src, 4, 4, Mono8, IMV_FG_ERotationAngle.IMV_FG_ROTATION_ANGLE90, new byte[16]));
        Assert.Equal(IMV_FG_INVALID_HANDLE, Save(src, 4, 4, Mono8, IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_BMP).ret);
        // Save creates the directory before the card call, so an empty directory is allowed; only
        // a written file fails.
        Assert.False(Directory.Exists(dir) && Directory.GetFiles(dir).Length > 0);
    }
}
