/*
 * Sends one grabbed frame through the card's image calls in a chain: convert to BGR8 into bgr,
 * flip bgr vertically into flipped, turn flipped by 90 degrees into turned, then save turned as
 * BMP and JPEG in outDir. Each step reads the previous step's buffer, so the order is fixed.
 * Return codes are only printed, so later steps run even after one fails.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using CaptureCard_Net;
using static CaptureCard_Net.IMVFGDefine;

// The grabbed frame converted to BGR8, flipped, turned 90 degrees and saved as BMP and JPEG.
static class ImageSteps
{
    public static void Run(CardDev card, IMV_FG_Frame frame, string outDir)
    {
        IMV_FG_FrameInfo info = frame.frameInfo;
        // BGR8 takes 3 bytes a pixel, so 640x480 gives 921,600 bytes. Flipping and turning keep
        // the pixel count, so one len sizes all three buffers.
        uint w = info.width, h = info.height, len = w * h * 3;
        IntPtr bgr = Marshal.AllocHGlobal((int)len), flipped = Marshal.AllocHGlobal((int)len), turned = Marshal.AllocHGlobal((int)len);
        try
        {
            var convert = new IMV_FG_PixelConvertParam { nWidth = w, nHeight = h, ePixelFormat = info.pixelFormat, pSrcData = frame.pData,
                nSrcDataLen = info.size, nPaddingX = info.paddingX, nPaddingY = info.paddingY,
                eBayerDemosaic = IMV_FG_EBayerDemosaic.IMV_FG_DEMOSAIC_BILINEAR, eDstPixelFormat = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BGR8,
                pDstBuf = bgr, nDstBufSize = len, nReserved = new uint[8] };
            int ret = card.IMV_FG_PixelConvert(ref convert);
            Console.WriteLine("IMV_FG_PixelConvert " + info.pixelFormat + " -> BGR8: " + ret + ", " + convert.nDstDataLen + " bytes");

            var flip = new IMV_FG_FlipImageParam { nWidth = w, nHeight = h, ePixelFormat = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BGR8,
                eFlipType = IMV_FG_EFlipType.IMV_FG_TYPE_FLIP_VERTICAL, pSrcData = bgr, nSrcDataLen = len, pDstBuf = flipped, nDstBufSize = len,
                nReserved = new uint[8] };
            Console.WriteLine("IMV_FG_FlipImage vertical: " + card.IMV_FG_FlipImage(ref flip));

            var rotate = new IMV_FG_RotateImageParam { nWidth = w, nHeight = h, ePixelFormat = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BGR8,
                eRotationAngle = IMV_FG_ERotationAngle.IMV_FG_ROTATION_ANGLE90, pSrcData = flipped, nSrcDataLen = len, pDstBuf = turned,
                nDstBufSize = len, nReserved = new uint[8] };
            Console.WriteLine("IMV_FG_RotateImage 90: " + card.IMV_FG_RotateImage(ref rotate) + ", now " + h + "x" + w);

            Directory.CreateDirectory(outDir);
            foreach (var (type, ext) in new[] { (IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_BMP, "bmp"), (IMV_FG_ESaveFileType.IMV_FG_TYPE_SAVE_JPEG, "jpg") })
            {
                // The 90 degree turn swaps the sides, so the files are h wide and w high: a
                // 640x480 frame is saved as 480x640.
                var save = new IMV_FG_SaveImageToFileParam { nWidth = h, nHeight = w, ePixelFormat = IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BGR8,
                    pSrcData = turned, nSrcDataLen = len, eImageType = type, pImagePath = Path.Combine(outDir, "frame." + ext), nQuality = 90,
                    nReserved = new uint[8] };
                Console.WriteLine("IMV_FG_SaveImageToFile " + save.pImagePath + ": " + card.IMV_FG_SaveImageToFile(ref save));
            }
        }
        finally
        {
            // Freed in finally so an exception from a card call cannot leak them. The frame's own
            // data is not freed here and stays the caller's.
            Marshal.FreeHGlobal(bgr);
            Marshal.FreeHGlobal(flipped);
            Marshal.FreeHGlobal(turned);
        }
    }
}
