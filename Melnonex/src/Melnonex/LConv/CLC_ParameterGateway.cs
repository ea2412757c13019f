namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Looks up device parameters by name. Each getter returns null when the native lookup finds
    /// nothing.
    /// </summary>
    public class CLC_ParameterGateway : IDisposable
    {
        private unsafe ParameterGatewayWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            ParameterGatewayWrap* wrapPtr;
            ParameterGatewayWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.ayo((Melnonex.Memory.bl*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            ParameterGatewayWrap* wrapPtr;
            ParameterGatewayWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                wrapPtr = pwrap;
                Module1.ayo((Melnonex.Memory.bl*) wrapPtr);
                Module1.delete((void*) wrapPtr);
            }
            this.m_impl = null;
        }

        /// <summary>
        /// StringGuard keeps the native copy of name alive only inside the using block, so the
        /// lookup must happen inside it.
        /// </summary>
        public unsafe CLC_BoolNode BooleanParamter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                ac* pvar = Module1.bey(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                // The wrapper is built before ayu is called on the native pointer, as in the other
                // getters here.
                CLC_BoolNode node = new CLC_BoolNode(pvar);
                Module1.ayu(pvar);
                return node;
            }
        }

        public unsafe CLC_IntNode IntegerParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                ag* pvar = Module1.bez(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_IntNode node = new CLC_IntNode(pvar);
                Module1.azc(pvar);
                return node;
            }
        }

        public unsafe CLC_DoubleNode DoubleParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                ae* pvar = Module1.bfa(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_DoubleNode node = new CLC_DoubleNode(pvar);
                Module1.ayy(pvar);
                return node;
            }
        }

        public unsafe CLC_EnumNode EnumeratorParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                af* pvar = Module1.bfc(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_EnumNode node = new CLC_EnumNode(pvar);
                Module1.aza(pvar);
                return node;
            }
        }

        public unsafe CLC_StringNode StringParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                ah* pvar = Module1.bfd(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_StringNode node = new CLC_StringNode(pvar);
                Module1.baj(pvar);
                return node;
            }
        }

        /// <summary>
        /// Command node lookup; ayw is called after wrapping.
        /// </summary>
        public unsafe CLC_CmdNode CommandParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                ad* pvar = Module1.bfb(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_CmdNode node = new CLC_CmdNode(pvar);
                Module1.ayw(pvar);
                return node;
            }
        }

        /// <summary>
        /// Disposing calls ark before delete, while the finalizer goes through ReleaseImpl; m_impl
        /// ends up null either way.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                ParameterGatewayWrap* wrapPtr;
                ParameterGatewayWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    wrapPtr = pwrap;
                    Module1.ark(wrapPtr);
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

        ~CLC_ParameterGateway()
        {
            this.Dispose(false);
        }
    }
}
