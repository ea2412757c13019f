/*
 * Wraps a native GigECameraWrap and exposes two operations on it: forcing a new IP address, subnet
 * mask and gateway, and reading the access permission. String arguments are converted into
 * unmanaged ANSI copies for the native call and freed as soon as it returns. The native object is
 * released by Dispose or by the finalizer, which leaves the pointer null.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_GigECamera : IDisposable
    {
        /// <summary>
        /// Native camera object owned by this wrapper. It is null after disposal.
        /// </summary>
        private unsafe GigECameraWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as a GigECameraPtr for the destructor and then freed.
            // The null check makes repeated calls do nothing.
            GigECameraWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.GigECameraPtr_Dtor((Melnonex.Memory.GigECameraPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            GigECameraWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.GigECameraPtr_Dtor((Melnonex.Memory.GigECameraPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// Each string gets its own allocation from StringToHGlobalAnsi, and a null argument
        /// becomes a zero pointer. All three copies stay alive until GigECameraWrap_ForceIp
        /// returns, and each is then freed with FreeHGlobal, the release that matches that
        /// allocator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool forceIpAddress(string newIpAddress, string newSubnetMask, string newGateway)
        {
            sbyte* numPtr;
            sbyte* numPtr2;
            sbyte* numPtr3;
            bool flag;
            IntPtr ptr;
            IntPtr ptr2;
            IntPtr ptr3 = Marshal.StringToHGlobalAnsi(newIpAddress);
            numPtr3 = (sbyte*) ptr3.ToPointer();
            ptr = Marshal.StringToHGlobalAnsi(newSubnetMask);
            numPtr2 = (sbyte*) ptr.ToPointer();
            ptr2 = Marshal.StringToHGlobalAnsi(newGateway);
            numPtr = (sbyte*) ptr2.ToPointer();
            // The result is stored before any string is freed, so the native call never sees
            // released memory.
            flag = Module1.GigECameraWrap_ForceIp(this.m_impl, numPtr3, numPtr2, numPtr);
            IntPtr ptr4 = new IntPtr((void*) numPtr3);
            Marshal.FreeHGlobal(ptr4);
            IntPtr ptr5 = new IntPtr((void*) numPtr2);
            Marshal.FreeHGlobal(ptr5);
            IntPtr ptr6 = new IntPtr((void*) numPtr);
            Marshal.FreeHGlobal(ptr6);
            return flag;
        }

        public unsafe int getAccessPermission()
        {
            // The native value is returned as an int with no mapping, so its meaning is decided
            // entirely on the native side.
            return (int) Module1.GigECameraWrap_GetAccessPermission(this.m_impl);
        }

        /// <summary>
        /// Disposing calls GigECameraWrap_Dtor before delete; the finalizer path goes through ReleaseImpl. m_impl
        /// is null afterwards either way.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                GigECameraWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.GigECameraWrap_Dtor(pwrap);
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
            GC.SuppressFinalize(this);
        }

        ~CLC_GigECamera()
        {
            this.Dispose(false);
        }
    }
}
