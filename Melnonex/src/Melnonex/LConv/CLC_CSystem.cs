/*
 * Owns one native system object through m_impl and hands out managed wrappers for a camera and its
 * stream, event and control objects. Callers get a CLC_Camera from a key string and pass it to the
 * create methods, each of which builds a new wrapper on every call. Disposal deletes the native
 * object once and clears the pointer, from either Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnonex.LConv
{
    public class CLC_CSystem : IDisposable
    {
        /// <summary>
        /// Holds the native object until disposal; it is null once released, and that null is what
        /// makes a second release skip the delete.
        /// </summary>
        private unsafe CSystemWrap* m_impl;

        ~CLC_CSystem()
        {
          this.Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
          CSystemWrap* impl = this.m_impl;
          if (impl != null)
            Module1.delete((void*) impl);
          this.m_impl = null;
        }

        private unsafe void DestroyNative()
        {
          CSystemWrap* impl = this.m_impl;
          if (impl != null)
            Module1.delete((void*) impl);
          this.m_impl = null;
        }

        public CLC_Camera getCameraPtr(string pCameraKey)
        {
          return new CLC_Camera(pCameraKey);
        }

        public CLC_StreamSource createStreamSource(CLC_Camera camera, ushort channelId)
        {
          return new CLC_StreamSource(camera, channelId);
        }

        public CLC_EventSubscribe createEventSubscribe(CLC_Camera camera)
        {
          return new CLC_EventSubscribe(camera);
        }

        public CLC_AcquisitionControl createAcquisitionControl(CLC_Camera camera)
        {
          return new CLC_AcquisitionControl(camera);
        }

        public CLC_AnalogControl createAnalogControl(CLC_Camera camera)
        {
          return new CLC_AnalogControl(camera);
        }

        public CLC_ISPControl createISPControl(CLC_Camera camera)
        {
          return new CLC_ISPControl(camera);
        }

        public CLC_ImageFormatControl createImageFormatControl(CLC_Camera camera)
        {
          return new CLC_ImageFormatControl(camera);
        }

        public CLC_UserSetControl createUserSetControl(CLC_Camera camera)
        {
          return new CLC_UserSetControl(camera);
        }

        /// <summary>
        /// new string copies the native characters into a managed string, so the result does not
        /// depend on the native buffer afterwards.
        /// </summary>
        public unsafe string getVersion()
        {
          return new string(Module1.CSystem_getVersion(this.m_impl));
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
          if (!disposing)
          {
            this.ReleaseNative();
          }
          else
          {
            CSystemWrap* impl;
            // Same delete-and-clear as ReleaseNative: after one Dispose call m_impl is null, so a
            // second call finds null and deletes nothing.
            if ((impl = this.m_impl) != null)
              Module1.delete((void*) impl);
            this.m_impl = null;
          }
        }

        public void Dispose()
        {
          this.Dispose(true);
          // Stops the finalizer from running Dispose(false) on an object that has already been
          // released.
          GC.SuppressFinalize((object) this);
        }
    }
}
