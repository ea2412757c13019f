/*
 * Controls acquisition on a native StreamSourceWrap: starting and stopping grabbing, pulling
 * single frames with a timeout, tuning buffer and packet settings, and pushing frames out to
 * managed subscribers. Frames, whether pulled or pushed, arrive as new CLC_Frame wrappers whose
 * native pointers are handed to Module1 calls. Every control method returns the native bool result
 * unchanged.
 */
namespace Melnonex.LConv
{
    using Melnonex.GenICam;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public class CLC_StreamSource : IDisposable
    {
        /// <summary>
        /// Native stream object owned by this wrapper. It is null after disposal.
        /// </summary>
        private unsafe StreamSourceWrap* m_impl;
        private GrabbingDelegateImpl m_delegate;
        /// <summary>
        /// Subscribers that onGrabbingProc calls, in list order, for each pushed frame.
        /// </summary>
        private List<GrabbingDelegate> m_list;
        private unsafe void ReleaseImpl()
        {
            // Unlike the other wrappers, this destroys through StreamSourceWrap_Dtor directly,
            // with no cast to another pointer type.
            StreamSourceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.StreamSourceWrap_Dtor(pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        private unsafe void DestroyImpl()
        {
            StreamSourceWrap* pwrap = this.m_impl;
            if (pwrap != null) {
                Module1.StreamSourceWrap_Dtor(pwrap);
                Module1.delete((void*) pwrap);
            }
            this.m_impl = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool startGrabbing(uint maxImagesGrabbed, GrabStrategy strategy)
        {
            // strategy is cast by its numeric value to IStreamSource.EGrabStrategy, so each
            // GrabStrategy member must keep the same number as its native counterpart.
            return Module1.StreamSourceWrap_StartGrabbing(this.m_impl, maxImagesGrabbed, (IStreamSource.EGrabStrategy) strategy);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool stopGrabbing()
        {
            return Module1.StreamSourceWrap_StopGrabbing(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isGrabbing()
        {
            return Module1.StreamSourceWrap_IsGrabbing(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getFrame(out CLC_Frame frame, uint timeout)
        {
            // The out frame is created and assigned before the native call. The caller always
            // receives a wrapper, even when the result is false, and should dispose it in both
            // cases.
            CLC_Frame frame2 = new CLC_Frame();
            frame = frame2;
            return Module1.StreamSourceWrap_GetFrame(this.m_impl, frame2.implement, timeout);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setBufferCount(uint nSize)
        {
            // The value goes to native code unchanged, and the returned bool is the only sign of
            // whether it was accepted. The other setters below work the same way.
            return Module1.StreamSourceWrap_SetBufferCount(this.m_impl, nSize);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setInterPacketTimeout(uint nTimeout)
        {
            return Module1.StreamSourceWrap_SetInterPacketTimeout(this.m_impl, nTimeout);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setSingleResendMaxPacketNum(uint maxPacketNum)
        {
            return Module1.StreamSourceWrap_SetSingleResendMaxPacketNum(this.m_impl, maxPacketNum);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setMaxLostPacketNum(uint maxLostPacketNum)
        {
            return Module1.StreamSourceWrap_SetMaxLostPacketNum(this.m_impl, maxLostPacketNum);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool resetStatisticsInfo()
        {
            return Module1.StreamSourceWrap_ResetStatisticsInfo(this.m_impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool clearFrameBuffer()
        {
            return Module1.StreamSourceWrap_ClearFrameBuffer(this.m_impl);
        }

        /// <summary>
        /// Called with a native frame pointer. CFrameWrap_Assign fills a new wrapper from it, and that wrapper is
        /// then shared by every subscriber in list order.
        /// </summary>
        public unsafe void onGrabbingProc(IntPtr arg)
        {
            // arg must hold a native CFrame address. A zero arg reaches CFrameWrap_Assign as a
            // null pointer.
            CFrame* pointer = (CFrame*) arg.ToPointer();
            CLC_Frame frame = null;
            frame = new CLC_Frame();
            Module1.CFrameWrap_Assign(frame.implement, pointer);
            // frame is passed by ref, so a subscriber that replaces it changes the frame every
            // later subscriber receives. If a subscriber throws, the loop stops and the remaining
            // subscribers are skipped.
            List<GrabbingDelegate>.Enumerator enumerator = this.m_list.GetEnumerator();
            if (enumerator.MoveNext()) {
                do {
                    enumerator.Current.Invoke(ref frame);
                }
                while (enumerator.MoveNext());
            }
        }

        /// <summary>
        /// Both branches call StreamSourceWrap_Dtor before delete, and m_impl is null afterwards.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                StreamSourceWrap* pwrap = this.m_impl;
                if (pwrap != null) {
                    Module1.StreamSourceWrap_Dtor(pwrap);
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
            // Finalization is suppressed after the native stream has been freed and m_impl
            // cleared.
            GC.SuppressFinalize(this);
        }

        ~CLC_StreamSource()
        {
            this.Dispose(false);
        }
    }
}
