/*
 * Exposes the format settings of a native ImageFormatControlWrap as managed node wrappers. height,
 * width, offsetX and offsetY are integer nodes, pixelFormat is an enum node, and reverseX and
 * reverseY are bool nodes. Each getter fetches a native node pointer and returns null if there is
 * none. Otherwise it wraps the pointer and calls the matching Release function. Nothing is cached,
 * so every call makes a new wrapper, and the control's own native object is freed by Dispose or by
 * the finalizer.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_ImageFormatControl : IDisposable
    {
        /// <summary>
        /// Native control object owned by this wrapper. It is null after disposal and is passed
        /// unchecked to each native getter.
        /// </summary>
        private unsafe ImageFormatControlWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as an ImageFormatControlPtr for the destructor and then
            // freed. A null pointer skips both steps.
            ImageFormatControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.ImageFormatControlPtr_Dtor((Melnonex.Memory.ImageFormatControlPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            ImageFormatControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.ImageFormatControlPtr_Dtor((Melnonex.Memory.ImageFormatControlPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        public unsafe CLC_IntNode height()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            // node starts as null and only receives a value once wrapping succeeds. The null
            // branch returns before IntNode_Release, so a release never happens on a null pointer.
            CLC_IntNode node = null;
            pNode = Module1.ImageFormatControlWrap_GetHeight(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                // The wrapper is built first, then IntNode_Release is called on the native pointer. The same
                // order appears in every node getter here.
                node2 = new CLC_IntNode(pNode);
                Module1.IntNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Integer node for width, fetched separately from height. Reading both takes two native
        /// lookups and gives two independent wrappers.
        /// </summary>
        public unsafe CLC_IntNode width()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ImageFormatControlWrap_GetWidth(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(pNode);
                Module1.IntNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Integer node for offsetX. Like the other getters, it returns null instead of throwing
        /// when the native side gives no node.
        /// </summary>
        public unsafe CLC_IntNode offsetX()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ImageFormatControlWrap_GetOffsetX(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(pNode);
                Module1.IntNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Integer node for offsetY, following the same fetch, null check, wrap and release order
        /// as offsetX.
        /// </summary>
        public unsafe CLC_IntNode offsetY()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ImageFormatControlWrap_GetOffsetY(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(pNode);
                Module1.IntNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Same pattern as the integer nodes, but for an enum node, using EnumNode_Release on the native
        /// pointer.
        /// </summary>
        public unsafe CLC_EnumNode pixelFormat()
        {
            EnumNode* pNode;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            pNode = Module1.ImageFormatControlWrap_GetPixelFormat(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                node2 = new CLC_EnumNode(pNode);
                Module1.EnumNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Bool node getter; BoolNode_Release is called after wrapping, and null is returned when the node is
        /// absent.
        /// </summary>
        public unsafe CLC_BoolNode reverseX()
        {
            BoolNode* pNode;
            CLC_BoolNode node2;
            CLC_BoolNode node = null;
            pNode = Module1.ImageFormatControlWrap_GetReverseX(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                node2 = new CLC_BoolNode(pNode);
                Module1.BoolNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Bool node for reverseY, fetched apart from reverseX. Either one may be null while the
        /// other is present.
        /// </summary>
        public unsafe CLC_BoolNode reverseY()
        {
            BoolNode* pNode;
            CLC_BoolNode node2;
            CLC_BoolNode node = null;
            pNode = Module1.ImageFormatControlWrap_GetReverseY(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                node2 = new CLC_BoolNode(pNode);
                Module1.BoolNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        /// <summary>
        /// Disposing calls ImageFormatControlWrap_Dtor before delete, while the finalizer path uses ReleaseImpl; m_impl is
        /// null afterwards.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                ImageFormatControlWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.ImageFormatControlWrap_Dtor(pwrap);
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
            // The finalizer is suppressed because Dispose(true) has already freed the native
            // object and cleared m_impl.
            GC.SuppressFinalize(this);
        }

        ~CLC_ImageFormatControl()
        {
            this.Dispose(false);
        }
    }
}
