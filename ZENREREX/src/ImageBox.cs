using ThridLibray;

namespace ZENREREX
{
    static class ImageBox
    {
        /// <summary>
        /// Bayer formats, and those whose code has 0x02 (colour) in its high byte.
        /// </summary>
        public static bool IsColor(GvspPixelFormatType pt)
        {
            return Module1.ScanTypeOf((RawPixelType)pt) == tPixelScanType.PixelType_Scan_Three || ((int)pt >> 24) == 0x02;
        }
    }
}
