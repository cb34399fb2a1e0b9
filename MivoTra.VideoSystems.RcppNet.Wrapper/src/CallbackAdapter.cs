/*
 * Turns callbacks written against the concrete RcpHeader and RcpInputStream into ResponseHandler
 * and RtpHandler delegates that take the interfaces. It does this by wrapping each callback in its
 * own adapter instance, whose instance method becomes the delegate.
 */
using System;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public unsafe class CallbackAdapter
    {
        RcpCallback         originalCallback;
        RtpCallback         originalRtpCallback;
        private CallbackAdapter(RtpCallback cb)
        {
            this.originalRtpCallback = cb;
        }
        private CallbackAdapter(RcpCallback cb)
        {
            this.originalCallback = cb;
        }


        /// <summary>
        /// The interface arguments are cast back to the concrete wrapper types, so any other
        /// IRcpHeader or IRcpInputStream implementation throws InvalidCastException here.
        /// </summary>
        private void AdaptedCallback(object obj, IRcpHeader hdr, IRcpInputStream payload)
        {
            RcpCallback tmp = this.originalCallback;
            if (tmp == null)
            {
                // GC.KeepAlive holds the adapter reachable until the wrapped call has returned.
                GC.KeepAlive(this);
                return;
            }

            tmp(obj, (RcpHeader)hdr, (RcpInputStream)payload);
            GC.KeepAlive(this);
        }

        private void AdaptedRtpCallback(object obj, RtpPayloadType type, IRcpInputStream payload)
        {
            RtpCallback tmp = this.originalRtpCallback;
            if (tmp == null)
            {
                GC.KeepAlive(this);
                return;
            }

            tmp(obj, type, (RcpInputStream)payload);
            GC.KeepAlive(this);
        }


        /// <summary>
        /// A null callback gives a null handler. Otherwise the returned delegate is the only
        /// reference to its new adapter, which stays alive as long as the delegate does.
        /// </summary>
        public static RtpHandler GetRtpHandler(RtpCallback cb)
        {
            if (cb == null)
                return null;            
            return (new CallbackAdapter(cb)).AdaptedRtpCallback;
        }

        public static ResponseHandler GetResponseHandler(RcpCallback cb)
        {
            if (cb == null)
                return null;
            return (new CallbackAdapter(cb)).AdaptedCallback;
        }
    }
}
