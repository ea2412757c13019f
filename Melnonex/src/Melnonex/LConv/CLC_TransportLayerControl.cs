/*
 * Exposes a camera's transport-layer settings as managed node wrappers, each fetched from the
 * native object held in m_impl. Every getter asks the native side for one node and returns null
 * when the pointer is null. Otherwise it wraps the node and then releases the native reference it
 * was handed. Disposal from either Dispose or the finalizer goes through ReleaseNative.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnonex.LConv
{
    public partial class CLC_TransportLayerControl : IDisposable
    {
        /// <summary>
        /// Native transport-layer object that every getter passes to Module1.
        /// </summary>
        private unsafe TransportLayerControlWrap* m_impl;

        ~CLC_TransportLayerControl()
        {
          this.Dispose(false);
        }

        /// <summary>
        /// Forwards to ReleaseNative, so both names tear down the native object the same way.
        /// </summary>
        private void DestroyNative()
        {
          this.ReleaseNative();
        }

        public unsafe CLC_IntNode gevSCPD()
        {
          // A null pointer means no such node came back, and the method returns null, so callers
          // must check the result before using it.
          IntNodeWrap* pNode = Module1.TransportLayerControl_gevSCPD(this.m_impl);
          if (pNode == null)
            return (CLC_IntNode) null;
          // The wrapper is built before the release call below, so this method does not use the
          // pointer after releasing it.
          CLC_IntNode clcIntNode = new CLC_IntNode(pNode);
          Module1.IntNodeWrap_Release(pNode);
          return clcIntNode;
        }

        public unsafe CLC_BoolNode gevCurrentIPConfigurationDHCP()
        {
          // Same null check, wrap, then release order as gevSCPD, here yielding a boolean node.
          BoolNodeWrap* pNode = Module1.TransportLayerControl_gevCurrentIPConfigurationDHCP(this.m_impl);
          if (pNode == null)
            return (CLC_BoolNode) null;
          CLC_BoolNode clcBoolNode = new CLC_BoolNode(pNode);
          Module1.BoolNodeWrap_Release(pNode);
          return clcBoolNode;
        }

        public unsafe CLC_BoolNode gevCurrentIPConfigurationPersistentIP()
        {
          BoolNodeWrap* pNode = Module1.TransportLayerControl_gevCurrentIPConfigurationPersistentIP(this.m_impl);
          if (pNode == null)
            return (CLC_BoolNode) null;
          CLC_BoolNode clcBoolNode = new CLC_BoolNode(pNode);
          Module1.BoolNodeWrap_Release(pNode);
          return clcBoolNode;
        }

        public unsafe CLC_StringNode gevPersistentIPAddress()
        {
          // String nodes follow the same sequence, with StringNodeWrap_Release dropping the native
          // reference after wrapping.
          StringNodeWrap* pNode = Module1.TransportLayerControl_gevPersistentIPAddress(this.m_impl);
          if (pNode == null)
            return (CLC_StringNode) null;
          CLC_StringNode clcStringNode = new CLC_StringNode(pNode);
          Module1.StringNodeWrap_Release(pNode);
          return clcStringNode;
        }

        public unsafe CLC_StringNode gevPersistentSubnetMask()
        {
          StringNodeWrap* pNode = Module1.TransportLayerControl_gevPersistentSubnetMask(this.m_impl);
          if (pNode == null)
            return (CLC_StringNode) null;
          CLC_StringNode clcStringNode = new CLC_StringNode(pNode);
          Module1.StringNodeWrap_Release(pNode);
          return clcStringNode;
        }

        public unsafe CLC_StringNode gevPersistentDefaultGateway()
        {
          StringNodeWrap* pNode = Module1.TransportLayerControl_gevPersistentDefaultGateway(this.m_impl);
          if (pNode == null)
            return (CLC_StringNode) null;
          CLC_StringNode clcStringNode = new CLC_StringNode(pNode);
          Module1.StringNodeWrap_Release(pNode);
          return clcStringNode;
        }

        public unsafe CLC_BoolNode gevGVCPHeartbeatDisable()
        {
          BoolNodeWrap* pNode = Module1.TransportLayerControl_gevGVCPHeartbeatDisable(this.m_impl);
          if (pNode == null)
            return (CLC_BoolNode) null;
          CLC_BoolNode clcBoolNode = new CLC_BoolNode(pNode);
          Module1.BoolNodeWrap_Release(pNode);
          return clcBoolNode;
        }

        public unsafe CLC_IntNode gevSCPSPacketSize()
        {
          // A null pointer again yields null rather than a wrapper around nothing.
          IntNodeWrap* pNode = Module1.TransportLayerControl_gevSCPSPacketSize(this.m_impl);
          if (pNode == null)
            return (CLC_IntNode) null;
          CLC_IntNode clcIntNode = new CLC_IntNode(pNode);
          Module1.IntNodeWrap_Release(pNode);
          return clcIntNode;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
          // Both branches call ReleaseNative, so finalization and explicit disposal free the
          // native object the same way.
          if (!disposing)
          {
            this.ReleaseNative();
          }
          else
            this.ReleaseNative();
        }

        public void Dispose()
        {
          this.Dispose(true);
          // Prevents the finalizer from releasing again after an explicit Dispose.
          GC.SuppressFinalize((object) this);
        }
    }
}
