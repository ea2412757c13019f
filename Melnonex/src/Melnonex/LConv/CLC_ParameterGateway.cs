/*
 * Looks up parameters by name through a native ParameterGatewayWrap and returns them as typed
 * managed nodes: bool, integer, double, enum, string or command. Each lookup converts the name
 * with a StringGuard and asks Module1 for a node of the requested type. It returns null when
 * nothing comes back; otherwise it wraps the pointer and calls the matching Release function. The
 * caller has to choose the lookup method that matches the parameter's type, because this class
 * does no type detection of its own.
 */
namespace Melnonex.LConv
{
    using System;
    using System.Runtime.InteropServices;

    public class CLC_ParameterGateway : IDisposable
    {
        /// <summary>
        /// Native gateway object owned by this wrapper. It is null after disposal, and every lookup
        /// passes it to native code unchecked.
        /// </summary>
        private unsafe ParameterGatewayWrap* m_impl;
        private unsafe void ReleaseImpl()
        {
            // The pointer is reinterpreted as a ParameterPtr for the destructor and then freed.
            // The null check makes a repeated call a no-op.
            ParameterGatewayWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.ParameterPtr_Dtor((Melnonex.Memory.ParameterPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            ParameterGatewayWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.ParameterPtr_Dtor((Melnonex.Memory.ParameterPtr*) pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        public unsafe CLC_BoolNode BooleanParamter(string name)
        {
            // The using block disposes the guard on every exit, including the early null return.
            // guard.UnsafePtr therefore stays usable for the whole native lookup.
            using (StringGuard guard = new StringGuard(name)) {
                BoolNode* pvar = Module1.ParameterGatewayWrap_GetBoolNode(this.m_impl, guard.UnsafePtr);
                // Null means the native side returned no bool node for this name. The method
                // returns null without calling BoolNode_Release.
                if (pvar == null) {
                    return null;
                }
                // The wrapper is built before BoolNode_Release is called on the native pointer, as in the other
                // getters here.
                CLC_BoolNode node = new CLC_BoolNode(pvar);
                Module1.BoolNode_Release(pvar);
                return node;
            }
        }

        /// <summary>
        /// Follows the same path as the bool lookup but for integer nodes. A null pointer maps
        /// straight to a null result.
        /// </summary>
        public unsafe CLC_IntNode IntegerParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                IntNode* pvar = Module1.ParameterGatewayWrap_GetIntNode(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_IntNode node = new CLC_IntNode(pvar);
                Module1.IntNode_Release(pvar);
                return node;
            }
        }

        /// <summary>
        /// Double-node lookup. If the node comes back null, the using block still disposes the
        /// guard on the way out.
        /// </summary>
        public unsafe CLC_DoubleNode DoubleParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                DoubleNode* pvar = Module1.ParameterGatewayWrap_GetDoubleNode(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_DoubleNode node = new CLC_DoubleNode(pvar);
                Module1.DoubleNode_Release(pvar);
                return node;
            }
        }

        /// <summary>
        /// Enum-node lookup. Each call returns a new CLC_EnumNode, even when the same name is asked
        /// for twice.
        /// </summary>
        public unsafe CLC_EnumNode EnumeratorParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                EnumNode* pvar = Module1.ParameterGatewayWrap_GetEnumNode(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_EnumNode node = new CLC_EnumNode(pvar);
                Module1.EnumNode_Release(pvar);
                return node;
            }
        }

        /// <summary>
        /// String-node lookup. The name is converted once by the guard and passed as a pointer, and
        /// StringNode_Release runs only after the wrapper exists.
        /// </summary>
        public unsafe CLC_StringNode StringParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                StringNode* pvar = Module1.ParameterGatewayWrap_GetStringNode(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_StringNode node = new CLC_StringNode(pvar);
                Module1.StringNode_Release(pvar);
                return node;
            }
        }

        /// <summary>
        /// Command node lookup; CmdNode_Release is called after wrapping.
        /// </summary>
        public unsafe CLC_CmdNode CommandParameter(string name)
        {
            using (StringGuard guard = new StringGuard(name)) {
                CmdNode* pvar = Module1.ParameterGatewayWrap_GetCmdNode(this.m_impl, guard.UnsafePtr);
                if (pvar == null) {
                    return null;
                }
                CLC_CmdNode node = new CLC_CmdNode(pvar);
                Module1.CmdNode_Release(pvar);
                return node;
            }
        }

        /// <summary>
        /// Disposing calls ParameterGatewayWrap_Dtor before delete, while the finalizer goes through ReleaseImpl; m_impl
        /// ends up null either way.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                ParameterGatewayWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.ParameterGatewayWrap_Dtor(pwrap);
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
            // Finalization is suppressed because the native gateway has already been freed and
            // m_impl is null.
            GC.SuppressFinalize(this);
        }

        ~CLC_ParameterGateway()
        {
            this.Dispose(false);
        }
    }
}
