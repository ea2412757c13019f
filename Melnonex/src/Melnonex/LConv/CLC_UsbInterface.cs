namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps a native USB interface object; this class only handles its release.
    /// </summary>
    public class CLC_UsbInterface : IDisposable
    {
        private unsafe UsbInterfaceWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            UsbInterfaceWrap* wrapPtr;
            UsbInterfaceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bdz((Melnonex.Memory.ie*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            UsbInterfaceWrap* wrapPtr;
            UsbInterfaceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bdz((Melnonex.Memory.ie*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// Disposing calls arb before delete, while the finalizer goes through ReleaseImpl;
        /// clearing m_impl guards against a second delete.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                UsbInterfaceWrap* wrapPtr;
                UsbInterfaceWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    wrapPtr = pwrap;
                    Module1.arb(wrapPtr);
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
            // Prevents the finalizer from running on an already freed object.
            GC.SuppressFinalize(this);
        }

        ~CLC_UsbInterface()
        {
            this.Dispose(false);
        }
    }
}
