namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps a native frame object; all getters read through m_impl and must not be called after
    /// Dispose, when it is null.
    /// </summary>
    public class CLC_Frame : IDisposable
    {
        private unsafe CFrameWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            CFrameWrap* wrapPtr;
            CFrameWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bck((Melnonex.GenICam.CFrame*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            CFrameWrap* wrapPtr;
            CFrameWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bck((Melnonex.GenICam.CFrame*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool valid()
        {
            return Module1.bbv(this.m_impl);
        }

        public unsafe void reset()
        {
            Module1.bbu(this.m_impl);
        }

        public unsafe IntPtr getImage()
        {
            // The image pointer belongs to the native frame and is only usable while this wrapper
            // is alive.
            IntPtr local1 = new IntPtr(Module1.bbw(this.m_impl));
            return local1;
        }

        public unsafe uint getFrameStatus()
        {
            return Module1.bbx(this.m_impl);
        }

        public unsafe uint getImageWidth()
        {
            return Module1.bby(this.m_impl);
        }

        public unsafe uint getImageHeight()
        {
            return Module1.bbz(this.m_impl);
        }

        public unsafe uint getImageSize()
        {
            return Module1.bca(this.m_impl);
        }

        public unsafe PixelType getImagePixelFormat()
        {
            // Casts the native pixel format value straight to PixelType, so both sides must keep
            // the same numbering.
            return (PixelType) Module1.bcb(this.m_impl);
        }

        public unsafe ulong getImageTimeStamp()
        {
            return Module1.bcc(this.m_impl);
        }

        public unsafe ulong getBlockId()
        {
            return Module1.bcd(this.m_impl);
        }

        public unsafe uint getChunkCount()
        {
            return Module1.bcf(this.m_impl);
        }

        public unsafe uint getImagePaddingX()
        {
            return Module1.bcg(this.m_impl);
        }

        public unsafe uint getImagePaddingY()
        {
            return Module1.bch(this.m_impl);
        }

        public unsafe uint getImageRecvFrameTime()
        {
            return Module1.bci(this.m_impl);
        }

        public unsafe CFrameWrap* implement
        {
            get
            {
                return this.m_impl;
            }
        }

        /// <summary>
        /// Disposing calls apw before delete; the finalizer path uses ReleaseImpl instead. Both
        /// leave m_impl null so repeated calls are harmless.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                CFrameWrap* wrapPtr;
                CFrameWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    wrapPtr = pwrap;
                    Module1.apw(wrapPtr);
                    Module1.delete((void*) wrapPtr);
                }
                this.m_impl = null;
            } else {
                this.ReleaseImpl();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The native frame is gone, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        ~CLC_Frame()
        {
            this.Dispose(false);
        }
    }
}
