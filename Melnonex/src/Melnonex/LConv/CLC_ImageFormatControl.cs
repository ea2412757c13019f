namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hands out wrappers for the image format parameters: size, offset, pixel format and
    /// mirroring.
    /// </summary>
    public class CLC_ImageFormatControl : IDisposable
    {
        private unsafe ImageFormatControlWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            ImageFormatControlWrap* wrapPtr;
            ImageFormatControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bei((Melnonex.Memory.ii*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            ImageFormatControlWrap* wrapPtr;
            ImageFormatControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bei((Melnonex.Memory.ii*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// Returns null when the native side has no such node, so callers must check before use.
        /// </summary>
        public unsafe CLC_IntNode height()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.beb(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                // The wrapper is built first, then azc is called on the native pointer. The same
                // order appears in every node getter here.
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode width()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bec(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode offsetX()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bed(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode offsetY()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bee(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Same pattern as the integer nodes, but for an enum node, using aza on the native
        /// pointer.
        /// </summary>
        public unsafe CLC_EnumNode pixelFormat()
        {
            af* voidPtr;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            voidPtr = Module1.bef(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_EnumNode(voidPtr);
                Module1.aza(voidPtr);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Bool node getter; ayu is called after wrapping, and null is returned when the node is
        /// absent.
        /// </summary>
        public unsafe CLC_BoolNode reverseX()
        {
            ac* voidPtr;
            CLC_BoolNode node2;
            CLC_BoolNode node = null;
            voidPtr = Module1.beg(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_BoolNode(voidPtr);
                Module1.ayu(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_BoolNode reverseY()
        {
            ac* voidPtr;
            CLC_BoolNode node2;
            CLC_BoolNode node = null;
            voidPtr = Module1.beh(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_BoolNode(voidPtr);
                Module1.ayu(voidPtr);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Disposing calls arf before delete, while the finalizer path uses ReleaseImpl; m_impl is
        /// null afterwards.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                ImageFormatControlWrap* wrapPtr;
                ImageFormatControlWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    wrapPtr = pwrap;
                    Module1.arf(wrapPtr);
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
            GC.SuppressFinalize(this);
        }

        ~CLC_ImageFormatControl()
        {
            this.Dispose(false);
        }
    }
}
