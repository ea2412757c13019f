/*
 * Presents one native frame as a managed disposable object: an image address plus its size,
 * dimensions, padding, timestamp, block id, chunk count and status values. Each getter forwards
 * the stored CFrameWrap pointer to a matching Module1 function. The result is returned unchanged,
 * except that the image address is boxed in an IntPtr and the pixel format is cast to PixelType.
 * CLC_StreamSource creates these wrappers and hands their pointers to StreamSourceWrap_GetFrame
 * and CFrameWrap_Assign. That makes a frame both an output slot for native calls and a read-only
 * view afterwards.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_Frame : IDisposable
    {
        /// <summary>
        /// Native frame owned by this wrapper. It is null after disposal, and every getter passes
        /// it to native code as is.
        /// </summary>
        private unsafe CFrameWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as a CFrame for the destructor and then freed. Because
            // the null check comes first, calling this twice is harmless.
            CFrameWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.CFrame_Dtor((Melnonex.GenICam.CFrame*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            CFrameWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.CFrame_Dtor((Melnonex.GenICam.CFrame*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool valid()
        {
            return Module1.CFrameWrap_IsValid(this.m_impl);
        }

        public unsafe void reset()
        {
            Module1.CFrameWrap_Reset(this.m_impl);
        }

        public unsafe IntPtr getImage()
        {
            // Returns the raw native image address. Use it together with getImageSize,
            // getImageWidth, getImageHeight and the padding getters when reading pixels through
            // unmanaged access.
            return new IntPtr(Module1.CFrameWrap_GetImage(this.m_impl));
        }

        public unsafe uint getFrameStatus()
        {
            return Module1.CFrameWrap_GetFrameStatus(this.m_impl);
        }

        public unsafe uint getImageWidth()
        {
            return Module1.CFrameWrap_GetImageWidth(this.m_impl);
        }

        public unsafe uint getImageHeight()
        {
            return Module1.CFrameWrap_GetImageHeight(this.m_impl);
        }

        public unsafe uint getImageSize()
        {
            return Module1.CFrameWrap_GetImageSize(this.m_impl);
        }

        public unsafe PixelType getImagePixelFormat()
        {
            // The native value is cast straight to PixelType. A code with no matching member still
            // comes through as an unnamed enum value rather than raising an error.
            return (PixelType) Module1.CFrameWrap_GetPixelType(this.m_impl);
        }

        public unsafe ulong getImageTimeStamp()
        {
            // The timestamp and the block id are the only 64-bit values here; every other numeric
            // getter returns a uint.
            return Module1.CFrameWrap_GetImageTimeStamp(this.m_impl);
        }

        public unsafe ulong getBlockId()
        {
            return Module1.CFrameWrap_GetBlockId(this.m_impl);
        }

        public unsafe uint getChunkCount()
        {
            return Module1.CFrameWrap_GetChunkCount(this.m_impl);
        }

        public unsafe uint getImagePaddingX()
        {
            return Module1.CFrameWrap_GetImagePaddingX(this.m_impl);
        }

        public unsafe uint getImagePaddingY()
        {
            return Module1.CFrameWrap_GetImagePaddingY(this.m_impl);
        }

        public unsafe uint getImageRecvFrameTime()
        {
            return Module1.CFrameWrap_GetImageRecvFrameTime(this.m_impl);
        }

        public unsafe CFrameWrap* implement
        {
            // CLC_StreamSource passes this pointer to native calls so they can act on this frame.
            // After Dispose it returns null.
            get
            {
                return this.m_impl;
            }
        }

        /// <summary>
        /// Disposing calls CFrameWrap_Dtor before delete; the finalizer path uses ReleaseImpl instead. Both
        /// leave m_impl null so repeated calls are harmless.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                CFrameWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.CFrameWrap_Dtor(pwrap);
                    Module1.delete((void*) pwrap);
                }
                this.m_impl = null;
            } else {
                this.ReleaseImpl();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Once Dispose(true) has run, the finalizer has no native work left, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        ~CLC_Frame()
        {
            this.Dispose(false);
        }
    }
}
