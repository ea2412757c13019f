/*
 * Owns a native UsbInterfaceWrap and exposes no operations on it; the class only handles its
 * release. Dispose and the finalizer both free the native object and set the pointer to null, so
 * later calls find nothing left to free.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_UsbInterface : IDisposable
    {
        /// <summary>
        /// Native interface object owned by this wrapper. It is null once disposed.
        /// </summary>
        private unsafe UsbInterfaceWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as a UsbInterfacePtr for the destructor and then freed.
            // A null pointer skips both steps.
            UsbInterfaceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.UsbInterfacePtr_Dtor((Melnonex.Memory.UsbInterfacePtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            UsbInterfaceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.UsbInterfacePtr_Dtor((Melnonex.Memory.UsbInterfacePtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// Disposing calls UsbInterfaceWrap_Dtor before delete, while the finalizer goes through ReleaseImpl;
        /// clearing m_impl guards against a second delete.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                UsbInterfaceWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.UsbInterfaceWrap_Dtor(pwrap);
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
            // Suppressing finalization avoids a second pass over a pointer that Dispose(true) has
            // already cleared.
            GC.SuppressFinalize(this);
        }

        ~CLC_UsbInterface()
        {
            this.Dispose(false);
        }
    }
}
