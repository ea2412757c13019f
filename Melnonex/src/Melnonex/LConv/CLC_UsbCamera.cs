/*
 * Wraps a native UsbCameraWrap and answers capability queries about it: which of four speeds it
 * reports as supported, and whether its driver is installed. Each query forwards the stored
 * pointer to a Module1 function and returns the native bool, marshaled as one byte. The native
 * object is released by Dispose or by the finalizer, which leaves the pointer null.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_UsbCamera : IDisposable
    {
        /// <summary>
        /// Native camera object owned by this wrapper. It is null after disposal, and every query
        /// passes it on unchecked.
        /// </summary>
        private unsafe UsbCameraWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as a UsbCameraPtr for the destructor and then freed.
            // The null check keeps a second call harmless.
            UsbCameraWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.UsbCameraPtr_Dtor((Melnonex.Memory.UsbCameraPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            UsbCameraWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.UsbCameraPtr_Dtor((Melnonex.Memory.UsbCameraPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// The four speed queries are separate native calls. The class keeps no result between
        /// calls and does not merge them into one speed value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLowSpeedSupported()
        {
            return Module1.UsbCameraWrap_IsLowSpeedSupported(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isFullSupported()
        {
            return Module1.UsbCameraWrap_IsFullSupported(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isHighSpeedSupported()
        {
            return Module1.UsbCameraWrap_IsHighSpeedSupported(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isSuperSpeedSupported()
        {
            return Module1.UsbCameraWrap_IsSuperSpeedSupported(this.m_impl);
        }

        /// <summary>
        /// Queried anew on each call, so the answer reflects whatever the native side reports at
        /// that moment.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isDriverInstalled()
        {
            return Module1.UsbCameraWrap_IsDriverInstalled(this.m_impl);
        }

        /// <summary>
        /// Disposing calls UsbCameraWrap_Dtor before delete, while the finalizer path uses ReleaseImpl; m_impl is
        /// cleared so a later call does nothing.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                UsbCameraWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.UsbCameraWrap_Dtor(pwrap);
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
            // Finalization is suppressed because the native camera object has already been
            // released.
            GC.SuppressFinalize(this);
        }

        ~CLC_UsbCamera()
        {
            this.Dispose(false);
        }
    }
}
