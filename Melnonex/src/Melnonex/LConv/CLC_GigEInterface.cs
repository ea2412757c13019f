/*
 * Owns a native GigEInterfaceWrap object and forwards no operations on it; the class only manages
 * the object's release. Dispose and the finalizer both free the pointer and leave it null, so
 * later Dispose calls do nothing.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_GigEInterface : IDisposable
    {
        /// <summary>
        /// Native interface object owned by this wrapper. It is null once disposed.
        /// </summary>
        private unsafe GigEInterfaceWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as a GigEInterfacePtr for the destructor and then
            // freed. When m_impl is already null this only re-clears it.
            GigEInterfaceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.GigEInterfacePtr_Dtor((Melnonex.Memory.GigEInterfacePtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            GigEInterfaceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.GigEInterfacePtr_Dtor((Melnonex.Memory.GigEInterfacePtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// Disposing calls GigEInterfaceWrap_Dtor before delete, while the finalizer uses ReleaseImpl; nulling m_impl
        /// makes repeated calls no-ops.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                GigEInterfaceWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.GigEInterfaceWrap_Dtor(pwrap);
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
            // Finalization is suppressed because the native object is already gone and m_impl is
            // null.
            GC.SuppressFinalize(this);
        }

        ~CLC_GigEInterface()
        {
            this.Dispose(false);
        }
    }
}
