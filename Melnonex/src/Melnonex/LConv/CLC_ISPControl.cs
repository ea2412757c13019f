/*
 * Hands out managed node wrappers for the settings of a native ISPControlWrap object, such as
 * brightness, sharpness, contrast, hue, saturation, digitalshift and denoising. Each getter asks
 * Module1 for a native node pointer and returns null when none comes back. Otherwise it wraps the
 * pointer in a CLC_IntNode, CLC_BoolNode or CLC_EnumNode and then calls the matching Release
 * function on it. Every call builds a fresh wrapper, so two calls return two distinct objects. The
 * control's own native object is freed by Dispose or by the finalizer.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_ISPControl : IDisposable
    {
        /// <summary>
        /// Native control object owned by this wrapper. It is null after disposal, and each getter
        /// passes it to native code unchecked.
        /// </summary>
        private unsafe ISPControlWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as an ISPControlPtr for the destructor and then freed.
            // The null check keeps a second call from freeing anything.
            ISPControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.ISPControlPtr_Dtor((Melnonex.Memory.ISPControlPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            ISPControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.ISPControlPtr_Dtor((Melnonex.Memory.ISPControlPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// The wrapper is built before IntNode_Release is called on the native pointer; every integer getter in
        /// this class keeps this order.
        /// </summary>
        public unsafe CLC_IntNode brightness()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            // node stays null until a wrapper is built, so it is the result on any path that skips
            // wrapping.
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetBrightness(this.m_impl);
            // A null pointer means no node was returned. The method then exits at once, and
            // IntNode_Release is only ever called on a pointer that was wrapped.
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
        /// This is an integer node and is separate from sharpnessAuto (a bool node) and
        /// sharpnessEnable (an enum node). Each of the three is fetched by its own native call and
        /// may be null on its own.
        /// </summary>
        public unsafe CLC_IntNode sharpness()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetSharpness(this.m_impl);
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
        /// Bool node getter; BoolNode_Release is called after wrapping.
        /// </summary>
        public unsafe CLC_BoolNode sharpnessAuto()
        {
            BoolNode* pNode;
            CLC_BoolNode node2;
            CLC_BoolNode node = null;
            pNode = Module1.ISPControlWrap_GetSharpnessAuto(this.m_impl);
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
        /// Returns an enum node rather than a bool node, so callers work with it through
        /// CLC_EnumNode and the release goes through EnumNode_Release.
        /// </summary>
        public unsafe CLC_EnumNode sharpnessEnable()
        {
            EnumNode* pNode;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            pNode = Module1.ISPControlWrap_GetSharpnessEnable(this.m_impl);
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
        /// Integer node. contrastMode and contrastThreshold are fetched by their own calls, so
        /// reading all three costs three native lookups and gives three wrappers.
        /// </summary>
        public unsafe CLC_IntNode contrast()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetContrast(this.m_impl);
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
        /// Same integer-node path, through ISPControlWrap_GetHue. A null pointer gives a null
        /// result with no release call.
        /// </summary>
        public unsafe CLC_IntNode hue()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetHue(this.m_impl);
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
        /// Same integer-node path, through ISPControlWrap_GetSaturation. The result is a new
        /// wrapper on every call.
        /// </summary>
        public unsafe CLC_IntNode saturation()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetSaturation(this.m_impl);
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
        /// Integer node fetched through ISPControlWrap_GetDigitalshift. Nothing is cached, so every
        /// call goes back to native code.
        /// </summary>
        public unsafe CLC_IntNode digitalshift()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetDigitalshift(this.m_impl);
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
        /// Enum node getter; EnumNode_Release is called after wrapping. contrastMode follows the same pattern.
        /// </summary>
        public unsafe CLC_EnumNode denoisingMode()
        {
            EnumNode* pNode;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            pNode = Module1.ISPControlWrap_GetDenoisingMode(this.m_impl);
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
        /// Integer node that sits beside the enum node from denoisingMode. The two are looked up
        /// separately, and either one can be null while the other is not.
        /// </summary>
        public unsafe CLC_IntNode denoising()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetDenoising(this.m_impl);
            if (pNode == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(pNode);
                Module1.IntNode_Release(pNode);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_EnumNode contrastMode()
        {
            EnumNode* pNode;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            pNode = Module1.ISPControlWrap_GetContrastMode(this.m_impl);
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
        /// Integer node. The threshold and contrastMode come back as separate wrappers, so setting
        /// one does not go through the other.
        /// </summary>
        public unsafe CLC_IntNode contrastThreshold()
        {
            IntNode* pNode;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            pNode = Module1.ISPControlWrap_GetContrastThreshold(this.m_impl);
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
        /// Disposing calls ISPControlWrap_Dtor before delete, while the finalizer uses ReleaseImpl; clearing m_impl
        /// prevents a double delete.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                ISPControlWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.ISPControlWrap_Dtor(pwrap);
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
            // Finalization is suppressed after the native object has been freed, since m_impl is
            // already null.
            GC.SuppressFinalize(this);
        }

        ~CLC_ISPControl()
        {
            this.Dispose(false);
        }
    }
}
