using System;
using System.Runtime.InteropServices;

namespace ZENREREX
{
    /// <summary>
    /// Turns a Mono8 image, or a DIB of 8 or 24 bits, by angle degrees (counter-clockwise as seen)
    /// about its centre into the size HR_RotateRawToRawLen gives. What the source does not cover is
    /// black.
    /// </summary>
    static class RotateFactory
    {
        static unsafe void TurnedSize(int width, int height, float angle, out int newWidth, out int newHeight)
        {
            int w = 0, h = 0;
            Module1.HR_RotateRawToRawLen(width, height, angle, &w, &h);
            newWidth = w;
            newHeight = h;
        }

        /// <summary>
        /// Each target pixel takes the source pixel its centre falls on, turned back.
        /// </summary>
        static unsafe void Turn(byte* src, int width, int height, int bytes, float angle, byte* dst, int newWidth, int newHeight)
        {
            double sin = Module1.SinDegrees(angle), cos = Module1.CosDegrees(angle);
            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    double dx = x + 0.5 - newWidth / 2.0, dy = y + 0.5 - newHeight / 2.0;
                    int sx = (int)Math.Floor(width / 2.0 + dx * cos - dy * sin);
                    int sy = (int)Math.Floor(height / 2.0 + dx * sin + dy * cos);
                    bool inside = sx >= 0 && sx < width && sy >= 0 && sy < height;
                    for (int c = 0; c < bytes; c++)
                    {
                        dst[((long)y * newWidth + x) * bytes + c] = inside ? src[((long)sy * width + sx) * bytes + c] : (byte)0;
                    }
                }
            }
        }

        public static int RawToRawLen(int width, int height, float angle)
        {
            TurnedSize(width, height, angle, out int w, out int h);
            return w * h;
        }

        public static unsafe void RawToRaw(IntPtr raw, int width, int height, float angle, IntPtr dst)
        {
            TurnedSize(width, height, angle, out int w, out int h);
            Turn((byte*)raw, width, height, 1, angle, (byte*)dst, w, h);
        }

        public static int RawToDIBLen(int width, int height, bool color, float angle)
        {
            TurnedSize(width, height, angle, out int w, out int h);
            return Module1.HR_DIBEncodeLength(w, h, color ? 24 : 8);
        }

        public static unsafe void RawToDIB(IntPtr raw, int width, int height, bool color, float angle, IntPtr dst)
        {
            TurnedSize(width, height, angle, out int w, out int h);
            IntPtr turned = Marshal.AllocHGlobal(Math.Max(w * h, 1));
            try
            {
                RawToRaw(raw, width, height, angle, turned);
                Module1.HR_EncodeRawToDIB((byte*)turned, w * h, RawPixelType.PixelType_Mono8, w, h, color ? 24 : 8, (byte*)dst, RawToDIBLen(width, height, color, angle));
            }
            finally
            {
                Marshal.FreeHGlobal(turned);
            }
        }

        /// <summary>
        /// 0 when nDIB cannot hold the info header.
        /// </summary>
        public static unsafe int DIBToDIBLen(IntPtr dib, int nDIB, float angle)
        {
            if (dib == IntPtr.Zero || nDIB < 40)
            {
                return 0;
            }
            tagBITMAPINFOHEADER* info = (tagBITMAPINFOHEADER*)dib;
            TurnedSize(info->biWidth, Math.Abs(info->biHeight), angle, out int w, out int h);
            return Module1.HR_DIBEncodeLength(w, h, info->biBitCount);
        }

        /// <summary>
        /// Keeps the source's headers and palette with the new size; nothing is written when nSrc
        /// cannot hold the source or its depth is neither 8 nor 24.
        /// </summary>
        public static unsafe void DIBToDIB(IntPtr src, int nSrc, float angle, IntPtr dst)
        {
            if (src == IntPtr.Zero || dst == IntPtr.Zero || nSrc < 40)
            {
                return;
            }
            tagBITMAPINFOHEADER* info = (tagBITMAPINFOHEADER*)src;
            int width = info->biWidth, height = Math.Abs(info->biHeight), depth = info->biBitCount;
            int header = (int)info->biSize + Module1.PaletteSize(depth);
            if ((depth != 8 && depth != 24) || nSrc < header + (long)Module1.HR_RGBEncodeLength(width, height, depth))
            {
                return;
            }
            TurnedSize(width, height, angle, out int w, out int h);
            Buffer.MemoryCopy((void*)src, (void*)dst, header, header);
            tagBITMAPINFOHEADER* turned = (tagBITMAPINFOHEADER*)dst;
            turned->biWidth = w;
            turned->biHeight = (info->biHeight < 0) ? -h : h;
            turned->biSizeImage = (uint)Module1.HR_RGBEncodeLength(w, h, depth);
            // Rows stored bottom-up see the turn mirrored, so they are turned the other way.
            Turn((byte*)src + header, width, height, depth >> 3, (info->biHeight > 0) ? -angle : angle, (byte*)dst + header, w, h);
        }
    }
}
