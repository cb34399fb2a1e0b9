/*
 * Keeps managed callbacks alive while native code holds them, and routes native RTP packets back
 * to them. Each callback and its user object go into an entry held by a GCHandle, and the handle's
 * pointer value is the key that native code passes back. RtpStreamer hands native code the static
 * trampoline OnPacket together with such a key. On each packet, OnPacket turns the key back into
 * the entry and calls the user's handler. connectVideo uses RcpClient's response trampoline
 * instead.
 */
using System;
using System.Runtime.InteropServices;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper.Detail
{
	/// <summary>
	/// Pairs a response handler with the user object and keep flag it was created with.
	/// </summary>
	public class CallbackListEntry
	{
		public ResponseHandler callback;
		public object @object;
		public bool keep;
		public CallbackListEntry(ResponseHandler cb, object o, [MarshalAs(UnmanagedType.U1)] bool k)
		{
			this.callback = cb;
			this.@object = o;
			this.keep = k;
		}
	}
	/// <summary>
	/// The object that RtpSystem.pushCallback keeps reachable behind a handle key and that
	/// popCallback reads back.
	/// </summary>
	public class RtpCallbackListEntry
	{
		public RtpHandler callback;
		public object @object;
		public RtpCallbackListEntry(RtpHandler cb, object o)
		{
			this.callback = cb;
			this.@object = o;
		}
	}
}

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
	public class RtpSystem
	{
		/// <summary>
		/// The handle is a normal, unpinned one, so the entry cannot be collected while native code
		/// holds the key. The IntPtr is an opaque handle, not the entry's address. Every key must
		/// be released once by freeCallback, or the entry stays alive for good.
		/// </summary>
		public static IntPtr pushCallback(RtpHandler cb, object @object)
		{
			GCHandle gcHandle = GCHandle.Alloc(new Detail.RtpCallbackListEntry(cb, @object));
			return (IntPtr)gcHandle;
		}

		/// <summary>
		/// The handle is not freed here, so the same key can be popped for every packet. If the
		/// target is null, cb and object keep their incoming values, so callers start them at null.
		/// A zero key makes GCHandle.FromIntPtr throw InvalidOperationException.
		/// </summary>
		public static void popCallback(IntPtr key, ref RtpHandler cb, ref object @object)
		{
			GCHandle gcHandle = GCHandle.FromIntPtr(key);
			Detail.RtpCallbackListEntry entry = (Detail.RtpCallbackListEntry)gcHandle.Target;
			if (entry != null)
			{
				cb = entry.callback;
				@object = entry.@object;
			}
		}

		/// <summary>
		/// After Free the key is invalid, and any later pop or free of it fails.
		/// </summary>
		public static void freeCallback(IntPtr key)
		{
			GCHandle gcHandle = GCHandle.FromIntPtr(key);
			gcHandle.Free();
		}
	}

	public partial class RtpStreamer : RcpClient, IRtpStreamer
	{
		/// <summary>
		/// Passed to every streamer call. The inherited pClient points at the client member inside
		/// this block.
		/// </summary>
		private unsafe rcpplus.RtpStreamer* pStreamer;

		/// <summary>
		/// The native streamer holds its client first, so pClient points into the same block and
		/// the client's teardown frees it.
		/// </summary>
		public unsafe RtpStreamer(string url, uint sessionId, ushort num)
		{
			// The ANSI copy of the URL lives only for the duration of the native constructor call.
			IntPtr pUrl = Marshal.StringToHGlobalAnsi(url);
			this.pStreamer = RCPLibNativeMethods.RtpStreamer_RtpStreamer((IntPtr)RCPLibNativeMethods.new__1p_v((UIntPtr)sizeof(rcpplus.RtpStreamer)),
				(sbyte*)pUrl, null, null, sessionId, num);
			Marshal.FreeHGlobal(pUrl);
			// Sets the base pointer to the embedded client, so the inherited RcpClient methods act
			// on this streamer's connection.
			this.setClient(&this.pStreamer->client);
		}

		/// <summary>
		/// The static field keeps the delegate reachable, so the function pointer taken from it in
		/// subscribeReceiverCallback stays valid. If the delegate were collected, native code would
		/// call into freed memory.
		/// </summary>
		private static readonly unsafe rcpplus.RtpCallback s_onPacket = OnPacket;

		private static unsafe void OnPacket(IntPtr key, int payloadType, rcpplus.RcpInputStream* payload)
		{
			RtpHandler cb = null;
			object obj = null;
			// Reads the entry without freeing it, so one subscription serves every packet until it
			// is unsubscribed.
			RtpSystem.popCallback(key, ref cb, ref obj);
			if (cb != null)
			{
				// The payload type is cast to the enum unchecked. The stream wraps the native
				// pointer for this call only.
				cb(obj, (RtpPayloadType)payloadType, new RcpInputStream(payload));
			}
		}

		unsafe public virtual void connectVideo(int timeout, ConnectFlags flags, byte coder, ConnectChannels transmitChannels, ConnectChannels receiveChannels, ResponseHandler callback, object obj)
		{
			// The key is pushed with keep false, and the response arrives through RcpClient's
			// shared trampoline.
			MarshalInterop_connectVideo.connectVideo(this.pStreamer, timeout, (ushort)flags, coder, (uint)transmitChannels, (uint)receiveChannels,
				RcpClient.s_responseHandler, (long)RcpSystem.pushCallback(callback, obj, false));
			// Keeps this object reachable until the native call returns, so the finalizer cannot
			// free the native memory during the call.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The returned id is the handle key of the callback, freed by unsubscribeReceiverCallback.
		/// </summary>
		unsafe public virtual long subscribeReceiverCallback(RtpHandler callback, object callbackPtr, [MarshalAs(UnmanagedType.U1)] bool raw)
		{
			// Hands native code OnPacket's function pointer together with a fresh handle key for
			// the user's handler and object.
			long __Result = MarshalInterop_subscribeReceiverCallback.subscribeReceiverCallback(this.pStreamer, raw,
				(long)Marshal.GetFunctionPointerForDelegate(s_onPacket), (long)RtpSystem.pushCallback(callback, callbackPtr));
			GC.KeepAlive(this);
			return __Result;
		}

		public void connectVideo(int timeout, ConnectFlags flags, byte coder, ConnectChannels transmitChannels, ConnectChannels receiveChannels, RcpCallback cb, object obj)
		{
			// Adapts the RcpCallback shape to a ResponseHandler and forwards to the virtual
			// overload.
			this.connectVideo(timeout, flags, coder, transmitChannels, receiveChannels, CallbackAdapter.GetResponseHandler(cb), obj);
			GC.KeepAlive(this);
		}
		unsafe public virtual void setVideoTimeout(int timeout)
		{
			MarshalInterop_setVideoTimeout.setVideoTimeout(this.pStreamer, timeout);
			GC.KeepAlive(this);
		}
		unsafe public virtual void disconnectVideo()
		{
			MarshalInterop_disconnectVideo.disconnectVideo(this.pStreamer);
			GC.KeepAlive(this);
		}
		public long subscribeReceiverCallback(RtpCallback cb, object cbPtr, [MarshalAs(UnmanagedType.U1)] bool raw)
		{
			long __Result = this.subscribeReceiverCallback(CallbackAdapter.GetRtpHandler(cb), cbPtr, raw);
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual void unsubscribeReceiverCallback(long id)
		{
			// The native side is unsubscribed first, so no packet arriving afterwards can pop a
			// key that is already freed.
			MarshalInterop_unsubscribeReceiverCallback.unsubscribeReceiverCallback(this.pStreamer, false, 0L, 0L);
			RtpSystem.freeCallback(new IntPtr(id));
			GC.KeepAlive(this);
		}
	}
}
