using System;
using System.Runtime.InteropServices;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper.Detail
{
	/// <summary>
	/// The state a native message callback carries, kept alive through a GCHandle while it is
	/// registered.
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
		/// Allocates a normal GCHandle that roots the entry until freeCallback, and returns its
		/// IntPtr as the native key.
		/// </summary>
		public static IntPtr pushCallback(RtpHandler cb, object @object)
		{
			GCHandle gcHandle = GCHandle.Alloc(new Detail.RtpCallbackListEntry(cb, @object));
			return (IntPtr)gcHandle;
		}

		/// <summary>
		/// The out parameters are left unchanged if the handle has no target.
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

		public static void freeCallback(IntPtr key)
		{
			// The key must come from pushCallback and be freed once only; a second Free on the
			// same key throws.
			GCHandle gcHandle = GCHandle.FromIntPtr(key);
			gcHandle.Free();
		}
	}

	public partial class RtpStreamer : RcpClient, IRtpStreamer
	{
		private unsafe rcpplus.RtpStreamer* pStreamer;

		public void connectVideo(int timeout, ConnectFlags flags, byte coder, ConnectChannels transmitChannels, ConnectChannels receiveChannels, RcpCallback cb, object obj)
		{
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
		/// <summary>
		/// The id is not passed to the native side, only used to free the managed handle.
		/// </summary>
		unsafe public virtual void unsubscribeReceiverCallback(long id)
		{
			MarshalInterop_unsubscribeReceiverCallback.unsubscribeReceiverCallback(this.pStreamer, false, 0L, 0L);
			RtpSystem.freeCallback(new IntPtr(id));
			GC.KeepAlive(this);
		}
	}
}
