namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hands out wrappers for image processing parameters. Each getter returns null when the native
    /// side gives no node.
    /// </summary>
    public class CLC_ISPControl : IDisposable
    {
        private unsafe ISPControlWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            ISPControlWrap* wrapPtr;
            ISPControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bew((Melnonex.Memory.il*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            ISPControlWrap* wrapPtr;
            ISPControlWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.bew((Melnonex.Memory.il*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// The wrapper is built before azc is called on the native pointer; every integer getter in
        /// this class keeps this order.
        /// </summary>
        public unsafe CLC_IntNode brightness()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bek(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode sharpness()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bel(this.m_impl);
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
        /// Bool node getter; ayu is called after wrapping.
        /// </summary>
        public unsafe CLC_BoolNode sharpnessAuto()
        {
            ac* voidPtr;
            CLC_BoolNode node2;
            CLC_BoolNode node = null;
            voidPtr = Module1.bem(this.m_impl);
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
        /// Returned as an enum node, not a bool, as this getter declares.
        /// </summary>
        public unsafe CLC_EnumNode sharpnessEnable()
        {
            af* voidPtr;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            voidPtr = Module1.ben(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_EnumNode(voidPtr);
                Module1.aza(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode contrast()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.beo(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode hue()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bep(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode saturation()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.beq(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode digitalshift()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.ber(this.m_impl);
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
        /// Enum node getter; aza is called after wrapping. contrastMode follows the same pattern.
        /// </summary>
        public unsafe CLC_EnumNode denoisingMode()
        {
            af* voidPtr;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            voidPtr = Module1.bes(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_EnumNode(voidPtr);
                Module1.aza(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode denoising()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bet(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_IntNode(voidPtr);
                Module1.azc(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_EnumNode contrastMode()
        {
            af* voidPtr;
            CLC_EnumNode node2;
            CLC_EnumNode node = null;
            voidPtr = Module1.beu(this.m_impl);
            if (voidPtr == null) {
                return null;
            } else {
                node2 = new CLC_EnumNode(voidPtr);
                Module1.aza(voidPtr);
                node = node2;
            }
            return node;
        }

        public unsafe CLC_IntNode contrastThreshold()
        {
            ag* voidPtr;
            CLC_IntNode node2;
            CLC_IntNode node = null;
            voidPtr = Module1.bev(this.m_impl);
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
        /// Disposing calls ari before delete, while the finalizer uses ReleaseImpl; clearing m_impl
        /// prevents a double delete.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                ISPControlWrap* wrapPtr;
                ISPControlWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    wrapPtr = pwrap;
                    Module1.ari(wrapPtr);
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

        ~CLC_ISPControl()
        {
            this.Dispose(false);
        }
    }
}
