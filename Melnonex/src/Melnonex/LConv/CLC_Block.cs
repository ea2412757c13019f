/*
 * Wraps one native BlockWrap object in a managed IDisposable class and forwards each accessor to a
 * Module1 function that takes the stored pointer. The main data region and the extra region are
 * each handed out as a raw IntPtr plus a uint size, so callers read them with unmanaged access.
 * reset and clone work with a second wrapper's pointer alongside this one. The native object is
 * freed by Dispose or by the finalizer.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_Block : IDisposable
    {
        /// <summary>
        /// Native object owned by this wrapper. It is null after disposal, and every accessor
        /// passes it to native code without checking it first.
        /// </summary>
        private unsafe BlockWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as a CBlock for the destructor call and then freed. The
            // null check makes a second call do nothing.
            BlockWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.CBlock_Dtor((Melnonex.Memory.CBlock*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            BlockWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.CBlock_Dtor((Melnonex.Memory.CBlock*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// Pairs with extraSize: this is the start address of the extra region and extraSize is its
        /// size as the native side reports it.
        /// </summary>
        public unsafe IntPtr extraData()
        {
            return new IntPtr((void*) Module1.BlockWrap_GetExtraData(this.m_impl));
        }

        public unsafe uint extraSize()
        {
            return Module1.BlockWrap_GetExtraSize(this.m_impl);
        }

        public unsafe IntPtr data()
        {
            return new IntPtr((void*) Module1.BlockWrap_GetData(this.m_impl));
        }

        public unsafe uint size()
        {
            return Module1.BlockWrap_GetSize(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool valid()
        {
            return Module1.BlockWrap_IsValid(this.m_impl);
        }

        public unsafe void reset(CLC_Block r)
        {
            // Reads r.m_impl directly, so a null r throws NullReferenceException before any native
            // call is made.
            Module1.BlockWrap_Reset(this.m_impl, r.m_impl);
        }

        public unsafe void reset()
        {
            Module1.BlockWrap_Reset(this.m_impl);
        }

        public unsafe CLC_Block clone()
        {
            // Builds a wrapper with the parameterless constructor, then passes this block's
            // pointer first and the new block's pointer second to BlockWrap_Clone. The caller owns
            // the result and should dispose it.
            CLC_Block block = new CLC_Block();
            Module1.BlockWrap_Clone(this.m_impl, block.m_impl);
            return block;
        }

        /// <summary>
        /// Exposes the raw pointer so other code can pass it to native calls. It reads null once
        /// the block is disposed.
        /// </summary>
        public unsafe BlockWrap* implement
        {
            get
            {
                return this.m_impl;
            }
        }

        /// <summary>
        /// The disposing path calls BlockWrap_Dtor before delete, while the finalizer path goes through
        /// ReleaseImpl and CBlock_Dtor; either way m_impl ends as null.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                BlockWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.BlockWrap_Dtor(pwrap);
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
            // Finalization is suppressed after the native object is gone. m_impl is already null,
            // so the finalizer would have nothing left to release.
            GC.SuppressFinalize(this);
        }

        ~CLC_Block()
        {
            this.Dispose(false);
        }
    }
}
