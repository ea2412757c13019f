/*
 * Gives COM clients a read-only view of one grabbed frame. Each property reads from the wrapped
 * IGrabbedRawData when it is accessed and converts the value to an int or a string.
 */
using System;
using System.Runtime.InteropServices;

namespace ZENREREX
{
    [Guid("6AA8ABF1-4142-403F-8D48-F49D599F932D")]
    [ClassInterface(ClassInterfaceType.AutoDual), System.Security.SecurityCritical]
    public class HRFrame : ActiveXControl
    {
        private ThridLibray.IGrabbedRawData _RawData;

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates frames; it keeps the
        /// given object and copies nothing.
        /// </summary>
        internal HRFrame(ThridLibray.IGrabbedRawData rawData)
        {
            _RawData = rawData;
        }

        public int Width
        {
            get
            {
                return _RawData.Width;
            }
        }

        public int Height
        {
            get
            {
                return _RawData.Height;
            }
        }

        public IntPtr Image
        {
            get
            {
                // Returns the raw data's own pixel pointer, so no copy of the pixels is made here.
                return _RawData.Raw;
            }
        }

        public int ImagePaddingX
        {
            get
            {
                // The cast is unchecked by default, so a value beyond the int range wraps instead
                // of throwing.
                return (int)_RawData.ImagePaddingX;
            }
        }

        public int ImagePaddingY
        {
            get
            {
                return (int)_RawData.ImagePaddingY;
            }
        }

        public int ImageSize
        {
            get
            {
                return _RawData.ImageSize;
            }
        }

        public int PixelFmt
        {
            get
            {
                // Returns the pixel format's numeric value, not its name.
                return (int)_RawData.PixelFmt;
            }
        }

        public string BlockID
        {
            get
            {
                // BlockID and TimeStamp are returned as the text that ToString produces.
                return _RawData.BlockID.ToString();
            }
        }

        public string TimeStamp
        {
            get
            {
                return _RawData.TimeStamp.ToString();
            }
        }

    }
}
