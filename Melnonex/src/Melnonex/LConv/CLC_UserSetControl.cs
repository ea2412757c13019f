/*
 * Wraps a camera's native user-set control: it reports availability, reads and selects the current
 * set, saves a set and restores defaults, each by passing m_impl to Module1. Results come back as
 * one-byte booleans. Disposal destructs and deletes the native object once and clears m_impl. The
 * finalizer path destructs it as a shared object, and the explicit path uses its wrapper
 * destructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnonex.LConv
{
    public partial class CLC_UserSetControl : IDisposable
    {
        private unsafe UserSetControlWrap* m_impl;

        ~CLC_UserSetControl()
        {
          this.Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
          UserSetControlWrap* impl;
          if ((impl = this.m_impl) != null)
          {
            // On the finalizer path the object is destructed through its RefCountedBase view
            // before its memory is deleted.
            Module1.SharedObject_Destruct((Melnonex.Memory.RefCountedBase*) impl);
            Module1.delete((void*) impl);
          }
          this.m_impl = null;
        }

        private unsafe void DestroyNative()
        {
          UserSetControlWrap* impl;
          if ((impl = this.m_impl) != null)
          {
            Module1.SharedObject_Destruct((Melnonex.Memory.RefCountedBase*) impl);
            Module1.delete((void*) impl);
          }
          this.m_impl = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool restoreDefault()
        {
          return Module1.UserSetControl_restoreDefault(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setCurrentUserSet(CLC_UserSetControl.ConfigSet configSet)
        {
          // The enum cast keeps the numeric value, so each ConfigSet member must equal the
          // matching EConfigSet member.
          return Module1.UserSetControl_setCurrentUserSet(this.m_impl, (Melnonex.GenICam.IUserSetControl.EConfigSet) configSet);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool saveUserSet(CLC_UserSetControl.ConfigSet configSet)
        {
          return Module1.UserSetControl_saveUserSet(this.m_impl, (Melnonex.GenICam.IUserSetControl.EConfigSet) configSet);
        }

        public unsafe CLC_UserSetControl.ConfigSet getCurrentUserSet()
        {
          // The reverse cast maps the native value back by number, with no check that it names a
          // defined ConfigSet member.
          return (CLC_UserSetControl.ConfigSet) Module1.UserSetControl_getCurrentUserSet(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isAvailable()
        {
          return Module1.UserSetControl_isAvailable(this.m_impl);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
          if (!disposing)
          {
            this.ReleaseNative();
          }
          else
          {
            UserSetControlWrap* impl;
            if ((impl = this.m_impl) != null)
            {
              // Explicit disposal runs UserSetControlWrap_Destruct instead of
              // SharedObject_Destruct before deleting.
              Module1.UserSetControlWrap_Destruct(impl);
              Module1.delete((void*) impl);
            }
            this.m_impl = null;
          }
        }

        public void Dispose()
        {
          this.Dispose(true);
          GC.SuppressFinalize((object) this);
        }
    }
}
