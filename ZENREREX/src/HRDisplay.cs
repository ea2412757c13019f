/*
 * Turns raw camera frames into BMP or DIB bytes and draws them into a window for COM clients. The
 * Mono8 and Bayer display methods each fix a pixel format and pass it to RawDisplay, which sizes
 * this instance's own buffer, encodes into it and renders it to the given window handle. The
 * Create, RGB and Rotate methods write into memory the caller owns instead, so the caller must
 * first get the size from the matching Len method. Dispose releases the shared display buffer.
 */
using System;
using ThridLibray;
using System.Runtime.InteropServices;

namespace ZENREREX
{
    [Guid("1FE090C0-1539-493A-8A4F-4B2E13664E5E")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [System.Security.SecurityCritical]
    public class HRDisplay : ActiveXControl
    {
        static int HR_BmpEncodeLength(int width, int height, int depth) => Module1.HR_BmpEncodeLength(width, height, depth);
        /// <summary>
        /// Both casts carry only raw values: the IntPtr becomes a byte pointer, and the
        /// GvspPixelFormatType becomes the RawPixelType with the same number, so the two enums must
        /// agree member by member.
        /// </summary>
        static unsafe void HR_EncodeRawToBmp(System.IntPtr pRaw, int nRaw, GvspPixelFormatType format, int width, int height, int depth, System.IntPtr pBmp, int nBmp) => Module1.HR_EncodeRawToBmp((byte*)pRaw, nRaw, (RawPixelType)format, width, height, depth, (byte*)pBmp, nBmp);
        static int HR_DIBEncodeLength(int width, int height, int depth) => Module1.HR_DIBEncodeLength(width, height, depth);
        static unsafe void HR_EncodeRawToDIB(System.IntPtr pRaw, int nRaw, GvspPixelFormatType format, int width, int height, int depth, System.IntPtr pBmp, int nBmp) => Module1.HR_EncodeRawToDIB((byte*)pRaw, nRaw, (RawPixelType)format, width, height, depth, (byte*)pBmp, nBmp);
        static unsafe void HR_BmpRender(System.IntPtr pBmp, int nBmp, System.IntPtr pWnd) => Module1.HR_BmpRender((byte*)pBmp, nBmp, (HWND__*)pWnd);
       
        /// <summary>
        /// Every RawDisplay call on this instance uses this one buffer, so calls on one instance
        /// should not overlap; each call overwrites the buffer before rendering it.
        /// </summary>
        ImageBuffer _Buffer = new ImageBuffer();
        public void Mono8Display(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pWnd)
        {
            RawDisplay(pRaw, nRaw, width, height, GvspPixelFormatType.PixelType_Gvsp_Mono8, pWnd);
        }

        public void BayerRG8Display(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pWnd)
        {
            RawDisplay(pRaw, nRaw, width, height, GvspPixelFormatType.PixelType_Gvsp_BayerRG8, pWnd);
        }

        public void BayerBG8Display(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pWnd)
        {
            RawDisplay(pRaw, nRaw, width, height, GvspPixelFormatType.PixelType_Gvsp_BayerBG8, pWnd);
        }

        public void BayerGB8Display(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pWnd)
        {
            RawDisplay(pRaw, nRaw, width, height, GvspPixelFormatType.PixelType_Gvsp_BayerGB8, pWnd);
        }

        /// <summary>
        /// Depth comes from ImageBox.IsColor: 24 bits per pixel for a type it reports as color, 8
        /// otherwise. The BMP length for that depth sizes the buffer. If preparing the buffer
        /// leaves it invalid, nothing is encoded or drawn and the call returns without error.
        /// </summary>
        void RawDisplay(System.IntPtr pRaw, int nRaw, int width, int height, GvspPixelFormatType pt, System.IntPtr pWnd)
        {
            int depth = ImageBox.IsColor(pt) ? 24 : 8;
            int nWant = HR_BmpEncodeLength(width, height, depth);

            _Buffer.PrepareBuffer(nWant);
            if (_Buffer.Valid)
            {
                // Encoding finishes before rendering because the render reads the finished bitmap
                // from the same buffer.
                HR_EncodeRawToBmp(pRaw, nRaw, pt, width, height, depth, _Buffer.Buffer, _Buffer.Size);
                HR_BmpRender(_Buffer.Buffer, _Buffer.Size, pWnd);
            }
        }

        /// <summary>
        /// A true color flag selects 24 bits per pixel and false selects 8; use false to size the
        /// pDIB buffer for CreateDIBFromMono8.
        /// </summary>
        public int DIBEncodeLen(int width, int height, bool color)
        {
            return HR_DIBEncodeLength(width, height, color ? 24 : 8);
        }

        /// <summary>
        /// Use false for CreateBmpFromMono8 and true for the Bayer variants, so the length matches
        /// the depth those methods pass to the encoder.
        /// </summary>
        public int BmpEncodeLen(int width, int height, bool color)
        {
            return HR_BmpEncodeLength(width, height, color ? 24 : 8);
        }

        /// <summary>
        /// The caller owns pDIB, and nDIB tells the encoder how much room it has.
        /// </summary>
        public void CreateDIBFromMono8(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pDIB, int nDIB)
        {
            HR_EncodeRawToDIB(pRaw, nRaw, GvspPixelFormatType.PixelType_Gvsp_Mono8, width, height, 8, pDIB, nDIB);
        }

        public void CreateBmpFromMono8(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pBmp, int nBmp)
        {
            HR_EncodeRawToBmp(pRaw, nRaw, GvspPixelFormatType.PixelType_Gvsp_Mono8, width, height, 8, pBmp, nBmp);
        }

        /// <summary>
        /// The three Bayer variants differ only in the pattern passed to the encoder, and each one
        /// requests 24-bit output.
        /// </summary>
        public void CreateBmpFromBayerRG8(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pBmp, int nBmp)
        {
            HR_EncodeRawToBmp(pRaw, nRaw, GvspPixelFormatType.PixelType_Gvsp_BayerRG8, width, height, 24, pBmp, nBmp);
        }

        public void CreateBmpFromBayerGB8(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pBmp, int nBmp)
        {
            HR_EncodeRawToBmp(pRaw, nRaw, GvspPixelFormatType.PixelType_Gvsp_BayerGB8, width, height, 24, pBmp, nBmp);
        }

        public void CreateBmpFromBayerBG8(System.IntPtr pRaw, int nRaw, int width, int height, System.IntPtr pBmp, int nBmp)
        {
            HR_EncodeRawToBmp(pRaw, nRaw, GvspPixelFormatType.PixelType_Gvsp_BayerBG8, width, height, 24, pBmp, nBmp);
        }
        #region RGB/lut
        /// <summary>
        /// Passes true, the same flag RGBEncode passes, so this length fits RGBEncode's output.
        /// </summary>
        public int RGBEncodeLen(int width, int height)
        {
            return RGBFactory.EncodeLen(width, height, true);
        }
        public void RGBEncode(System.IntPtr pRaw, int nRaw, int width, int height, string format, System.IntPtr pRGB, int nRGB)
        {
            RGBFactory.ToRGB(pRaw, nRaw, width, height, true, format, pRGB, nRGB);
        }
        #endregion
        #region Rotate
        public int RotateRawToRawLen(int width, int height, float angle)
        {
            return RotateFactory.RawToRawLen(width, height, angle);
        }

        /// <summary>
        /// No destination length is passed, so dst must already hold RotateRawToRawLen bytes for
        /// the same width, height and angle.
        /// </summary>
        public void RotateRawToRaw(System.IntPtr raw, int width, int height, float angle, System.IntPtr dst)
        {
            RotateFactory.RawToRaw(raw, width, height, angle, dst);
        }

        /// <summary>
        /// Passes false, the same flag RotateRawToDIB passes, so the result is the size to allocate
        /// for its dst.
        /// </summary>
        public int RotateRawToDIBLen(int width, int height, float angle)
        {
            return RotateFactory.RawToDIBLen(width, height, false, angle);
        }

        public void RotateRawToDIB(System.IntPtr raw, int widht, int height, float angle, System.IntPtr dst)
        {
            RotateFactory.RawToDIB(raw, widht, height, false, angle, dst);
        }

        /// <summary>
        /// The size is read from the source DIB itself rather than from a separate width and
        /// height.
        /// </summary>
        public int RotateDIBToDIBLen(System.IntPtr dib, int nDIB, float angle)
        {
            return RotateFactory.DIBToDIBLen(dib, nDIB, angle);
        }

        /// <summary>
        /// Size dst with RotateDIBToDIBLen for the same source and angle, because no destination
        /// length is passed.
        /// </summary>
        public void RotateDIBToDIB(System.IntPtr src, int nSrc, float angle, System.IntPtr dst)
        {
            RotateFactory.DIBToDIB(src, nSrc, angle, dst);
        }
        #endregion

        /// <summary>
        /// Frees the buffer that RawDisplay encodes into, so call this only after the instance is
        /// no longer used for display.
        /// </summary>
        public virtual void Dispose()
        {
            _Buffer.Dispose();
        }
    }
}
