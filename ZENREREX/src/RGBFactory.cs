using System;

namespace ZENREREX
{
    static class RGBFactory
    {
        /// <summary>
        /// Bytes of a 24-bit RGB image, or of an 8-bit grey one when color is false.
        /// </summary>
        public static int EncodeLen(int width, int height, bool color)
        {
            return Module1.HR_RGBEncodeLength(width, height, color ? 24 : 8);
        }

        /// <summary>
        /// format names a raw format without the "PixelType_" of RawPixelType, e.g. "Mono8",
        /// "BayerRG8", "BGR8_Packed" or "YUV422_Packed". Writes red, green and blue for each pixel
        /// (grey when color is false), rows top-down; nothing when either buffer is too small.
        /// </summary>
        public static unsafe void ToRGB(IntPtr raw, int nRaw, int width, int height, bool color, string format, IntPtr rgb, int nRGB)
        {
            RawPixelType pt = (RawPixelType)Enum.Parse(typeof(RawPixelType), "PixelType_" + format, true);
            if (raw == IntPtr.Zero || rgb == IntPtr.Zero || nRaw < (long)Module1.RawRowBytes(width, pt) * height || nRGB < EncodeLen(width, height, color))
            {
                return;
            }
            byte* dst = (byte*)rgb;
            byte* px = stackalloc byte[3];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Module1.RawPixelToRgb((byte*)raw, pt, width, height, x, y, color ? dst : px);
                    if (color)
                    {
                        dst += 3;
                    }
                    else
                    {
                        *dst++ = (byte)(px[0] * 77 + px[1] * 150 + px[2] * 29 >> 8);
                    }
                }
            }
        }
    }
}
