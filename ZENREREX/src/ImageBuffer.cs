using System;
using System.Runtime.InteropServices;

namespace ZENREREX
{
    /// <summary>
    /// An unmanaged buffer kept between calls and grown when a larger one is asked for. Size is
    /// what is allocated, which may be more than the last request.
    /// </summary>
    class ImageBuffer : IDisposable
    {
        IntPtr _Buffer = IntPtr.Zero;
        int _Size = 0;

        public void PrepareBuffer(int size)
        {
            if (size > _Size)
            {
                Dispose();
                _Buffer = Marshal.AllocHGlobal(size);
                _Size = size;
            }
        }

        public bool Valid
        {
            get { return _Buffer != IntPtr.Zero; }
        }

        public IntPtr Buffer
        {
            get { return _Buffer; }
        }

        public int Size
        {
            get { return _Size; }
        }

        public void Dispose()
        {
            if (_Buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_Buffer);
                _Buffer = IntPtr.Zero;
                _Size = 0;
            }
        }
    }
}
