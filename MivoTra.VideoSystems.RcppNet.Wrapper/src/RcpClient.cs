/*
 * Wraps one native RCP client pointer. Constructors allocate and construct it through native
 * calls, the methods forward to native interop, and Dispose or the finalizer destroys it once.
 * Every callback goes through one static trampoline, OnResponse, whose function pointer is sent
 * along with a GCHandle key from RcpSystem.pushCallback. The native side hands that key back, and
 * OnResponse turns it into the handler. Subscriptions push keys with true and keep them until
 * unsubscribeMessageCallback frees them, while one-shot requests push with false. Most native
 * calls are followed by GC.KeepAlive(this), so the finalizer cannot free pClient in the middle of
 * a call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
	public partial class RcpClient : IRcpClient
	{
		/// <summary>
		/// Null until setClient runs. The destructor path checks for null, so a client that was
		/// never constructed is skipped.
		/// </summary>
		protected unsafe rcpplus.RcpClient* pClient = default;

		/// <summary>
		/// For derived types such as RtpStreamer, which allocate their own native object and then
		/// call setClient.
		/// </summary>
		protected RcpClient()
        {
        }

		/// <summary>
		/// No credentials, with session and num both 0.
		/// </summary>
		public RcpClient(string url) : this(url, null, 0, 0)
		{
		}

		public RcpClient(string url, uint sessionId, ushort num) : this(url, null, sessionId, num)
		{
		}

		/// <summary>
		/// The URL and credentials are marshalled as ANSI for the native constructor and freed right
		/// after it. Nothing connects until the first request.
		/// </summary>
		public unsafe RcpClient(string url, NetworkCredential credentials, uint sessionId, ushort num)
		{
			IntPtr pUrl = Marshal.StringToHGlobalAnsi(url);
			// For null credentials, StringToHGlobalAnsi returns IntPtr.Zero, so native code gets
			// null user and password pointers. FreeHGlobal on IntPtr.Zero does nothing.
			IntPtr pUser = Marshal.StringToHGlobalAnsi(credentials?.UserName);
			IntPtr pPassword = Marshal.StringToHGlobalAnsi(credentials?.Password);
			this.setClient(RCPLibNativeMethods.RcpClient_RcpClient((IntPtr)RCPLibNativeMethods.new__1p_v((UIntPtr)sizeof(rcpplus.RcpClient)),
				(sbyte*)pUrl, (sbyte*)pUser, (sbyte*)pPassword, sessionId, num));
			Marshal.FreeHGlobal(pUrl);
			Marshal.FreeHGlobal(pUser);
			Marshal.FreeHGlobal(pPassword);
		}

		/// <summary>
		/// Builds a new native client from another client's native pointer.
		/// </summary>
		public unsafe RcpClient(RcpClient source, uint sessionId, ushort num)
		{
			this.setClient(RCPLibNativeMethods.RcpClient_RcpClient((IntPtr)RCPLibNativeMethods.new__1p_v((UIntPtr)sizeof(rcpplus.RcpClient)),
				source.pClient, sessionId, num));
			// Keeps source reachable until the native constructor has read source.pClient.
			// Otherwise its finalizer could destroy that client first.
			GC.KeepAlive(source);
		}

		~RcpClient()
		{
			this.__DtorImpl();
		}

        private void __DtorImpl()
        {
            __EncDstrImpl();
        }

		/// <summary>
		/// Runs the native destructor and frees the client; pClient is cleared, so a second call
		/// does nothing.
		/// </summary>
		private unsafe void __EncDstrImpl()
		{
			// The pointer is read once, and the field is cleared at the end whichever branch is
			// taken.
			rcpplus.RcpClient* tmp = this.pClient;
			if (tmp != null)
			{
				RCPLibNativeMethods.RcpClient_RcpClient_destructor(tmp);
				RCPLibNativeMethods.delete__1p_v((IntPtr)tmp, (UIntPtr)sizeof(rcpplus.RcpClient));
			}
			this.pClient = null;
		}

		/// <summary>
		/// The native library calls back through this pointer with the key from
		/// RcpSystem.pushCallback; the payload stream is borrowed for the call.
		/// </summary>
		internal static readonly unsafe rcpplus.ResponseCallback s_onResponse = OnResponse;
		/// <summary>
		/// The function pointer is computed once. s_onResponse is declared above it, so it is
		/// initialized first. With the order reversed, GetFunctionPointerForDelegate would get null
		/// and throw.
		/// </summary>
		internal static readonly long s_responseHandler = (long)Marshal.GetFunctionPointerForDelegate(s_onResponse);

		private static unsafe void OnResponse(IntPtr key, uint opCode, byte action, int status, int transactionId,
			ushort clientId, ushort num, uint sessionId, rcpplus.RcpInputStream* payload)
		{
			ResponseHandler cb = null;
			object obj = null;
			// cb stays null when no entry is found, and the response is then dropped.
			RcpSystem.popCallback(key, ref cb, ref obj, false);
			if (cb != null)
			{
				// Each native number is cast to its enum unchecked. The header is built fresh for
				// each call.
				cb(obj, new RcpHeader((OpCode)opCode, (MessageAction)action, (MessageStatus)status, transactionId, clientId, num, sessionId),
					new RcpInputStream(payload));
			}
		}

		public virtual void registerMessageCallback(ResponseHandler callback, object callbackPtr)
		{
			// A null message list goes on to subscribe to every command.
			this.registerMessageCallback(callback, callbackPtr, null);
		}

		public virtual void registerMessageCallback(ResponseHandler callback, object callbackPtr, OpCode[] messages)
		{
			this.subscribeMessageCallback(callback, callbackPtr, messages);
		}

		/// <summary>
		/// The returned id is the callback's key, kept until unsubscribeMessageCallback. No
		/// messages, or null, subscribes to every command.
		/// </summary>
		public unsafe virtual long subscribeMessageCallback(ResponseHandler callback, object callbackPtr, OpCode[] messages)
		{
			// For example, null gives an empty uint array of length 0, and two op codes give two
			// uint values in the same order.
			uint[] codes = Array.ConvertAll(messages ?? new OpCode[0], m => (uint)m);
			// keep is true, so the entry outlives single responses until it is unsubscribed.
			long key = (long)RcpSystem.pushCallback(callback, callbackPtr, true);
			// The array is pinned only while the native call runs.
			fixed (uint* pCodes = codes)
			{
				MarshalInterop_subscribeMessageCallback.subscribeMessageCallback(this.pClient, s_responseHandler, key, pCodes, codes.Length);
			}
			GC.KeepAlive(this);
			// The key itself is returned, so unsubscribeMessageCallback can pass it both to native
			// code and to freeCallback.
			return key;
		}

		public void registerMessageCallback(RcpCallback cb, object cbPtr, OpCode[] messages)
		{
			this.registerMessageCallback(CallbackAdapter.GetResponseHandler(cb), cbPtr, messages);
			GC.KeepAlive(this);
		}

		public void registerMessageCallback(RcpCallback cb, object cbPtr)
		{
			this.registerMessageCallback(CallbackAdapter.GetResponseHandler(cb), cbPtr);
			GC.KeepAlive(this);
		}
		public long subscribeMessageCallback(RcpCallback cb, object cbPtr, OpCode[] messages)
		{
			long __Result = this.subscribeMessageCallback(CallbackAdapter.GetResponseHandler(cb), cbPtr, messages);
			GC.KeepAlive(this);
			return __Result;
		}
		public unsafe virtual void unsubscribeMessageCallback(long id)
		{
			// Native code stops delivering first, then the handle is freed, so no later response
			// can look up a freed key.
			MarshalInterop_unsubscribeMessageCallback.unsubscribeMessageCallback(this.pClient, 0, id);
			RcpSystem.freeCallback(new IntPtr(id));
			GC.KeepAlive(this);
		}
		public unsafe virtual void disconnect()
		{
			MarshalInterop_disconnect.disconnect(this.pClient);
			GC.KeepAlive(this);
		}

		public int sendRequest(int timeout, OpCode opCode, uint sessionId, ushort num, RcpCallback cb, object obj)
		{
			int __Result = this.sendRequest(timeout, opCode, sessionId, num, CallbackAdapter.GetResponseHandler(cb), obj);
			GC.KeepAlive(this);
			return __Result;
		}
		public int sendRequest(int timeout, OpCode opCode, uint sessionId, ushort num, IRcpOutputStream payload, RcpCallback cb, object obj)
		{
			int __Result = this.sendRequest(timeout, opCode, sessionId, num, payload, CallbackAdapter.GetResponseHandler(cb), obj);
			GC.KeepAlive(this);
			return __Result;
		}
		public int sendRequest(int timeout, OpCode opCode, IRcpOutputStream payload, RcpCallback cb, object obj)
		{
			int __Result = this.sendRequest(timeout, opCode, payload, CallbackAdapter.GetResponseHandler(cb), obj);
			GC.KeepAlive(this);
			return __Result;
		}
		public int sendRequest(int timeout, OpCode opCode, RcpCallback cb, object obj)
		{
			int __Result = this.sendRequest(timeout, opCode, CallbackAdapter.GetResponseHandler(cb), obj);
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual int sendRequest(int timeout, OpCode opCode, IRcpOutputStream payload, IRcpInputStream response)
		{
			// Both streams are cast to the concrete wrapper types. Any other implementation throws
			// InvalidCastException.
			int __Result = MarshalInterop_sendRequest.sendRequest(this.pClient, timeout, (uint)opCode, ((RcpOutputStream)payload).getNative(), ((RcpInputStream)response).getNative());
			GC.KeepAlive(this);
			return __Result;
		}

		unsafe public virtual int sendRequest(int timeout, OpCode opCode, IRcpInputStream response)
		{
			int __Result = MarshalInterop_sendRequest.sendRequest(this.pClient, timeout, (uint)opCode, ((RcpInputStream)response).getNative());
			GC.KeepAlive(this);
			return __Result;
		}

		/// <summary>
		/// The callback is held behind a GCHandle key that the native side hands back with the
		/// answer; OnResponse frees it then.
		/// </summary>
		unsafe public virtual int sendRequest(int timeout, OpCode opCode, IRcpOutputStream payload, ResponseHandler callback, object obj)
		{
			int __Result = MarshalInterop_sendRequest.sendRequest(this.pClient, timeout, (uint)opCode, ((RcpOutputStream)payload).getNative(), s_responseHandler, (long)RcpSystem.pushCallback(callback, obj, false));
			GC.KeepAlive(this);
			return __Result;
		}

		public virtual int sendRequest(int timeout, OpCode opCode, ResponseHandler callback, object obj)
		{
			// Sends an empty payload stream created for this request.
			return this.sendRequest(timeout, opCode, new RcpOutputStream(), callback, obj);
		}

		unsafe public virtual int sendRequest(int timeout, OpCode opCode, uint sessionId, ushort num, IRcpOutputStream payload, ResponseHandler callback, object obj)
		{
			int __Result = MarshalInterop_sendRequest.sendRequest(this.pClient, timeout, (uint)opCode, sessionId, num, ((RcpOutputStream)payload).getNative(), s_responseHandler, (long)RcpSystem.pushCallback(callback, obj, false));
			GC.KeepAlive(this);
			return __Result;
		}

		public virtual int sendRequest(int timeout, OpCode opCode, uint sessionId, ushort num, ResponseHandler callback, object obj)
		{
			return this.sendRequest(timeout, opCode, sessionId, num, new RcpOutputStream(), callback, obj);
		}

		unsafe public virtual int sendRequest(int timeout, OpCode opCode, IRcpOutputStream payload)
		{
			// The two zero values send the request with no response callback.
			int __Result = MarshalInterop_sendRequest.sendRequest(this.pClient, timeout, (uint)opCode, ((RcpOutputStream)payload).getNative(), 0L, 0L);
			GC.KeepAlive(this);
			return __Result;
		}

		unsafe public virtual int sendRequest(int timeout, OpCode opCode)
		{
			RcpOutputStream payload = new RcpOutputStream();
			int __Result = MarshalInterop_sendRequest.sendRequest(this.pClient, timeout, (uint)opCode, payload.getNative(), 0L, 0L);
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual int startFirmwareUpload(string path)
		{
			// The ANSI path is freed right after the native call returns.
			sbyte* pPath = (sbyte*)Marshal.StringToHGlobalAnsi(path).ToPointer();
			int __Result = MarshalInterop_startFirmwareUpload.startFirmwareUpload(this.pClient, pPath);
			Marshal.FreeHGlobal(new IntPtr(pPath));
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual void abortFirmwareUpload()
		{
			// Abort is requested by passing a zero path pointer to the start call.
			MarshalInterop_startFirmwareUpload.startFirmwareUpload(this.pClient, 0L);
			GC.KeepAlive(this);
		}
		unsafe public virtual ushort getNum()
		{
			ushort __Result = MarshalInterop_getNum.getNum(this.pClient);
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual uint getSessionId()
		{
			uint __Result = MarshalInterop_getSessionId.getSessionId(this.pClient);
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual void setNum(ushort value)
		{
			MarshalInterop_setNum.setNum(this.pClient, value);
		}
		unsafe public virtual void setSessionId(uint value)
		{
			MarshalInterop_setSessionId.setSessionId(this.pClient, value);
		}
		unsafe public virtual int getPrivilegeLevel()
		{
			int __Result = MarshalInterop_getPrivilegeLevel.getPrivilegeLevel(this.pClient);
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual ushort getClientId()
		{
			ushort __Result = MarshalInterop_getClientId.getClientId(this.pClient);
			GC.KeepAlive(this);
			return __Result;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public virtual bool isEncrypted()
		{
			bool __Result = MarshalInterop_isEncrypted.isEncrypted(this.pClient);
			GC.KeepAlive(this);
			return __Result;
		}
		public virtual uint getOwnAddress()
		{
			// Takes no client pointer, so the value does not depend on this instance.
			uint __Result = MarshalInterop_getOwnAddress.getOwnAddress();
			GC.KeepAlive(this);
			return __Result;
		}
		unsafe public virtual string getOwnUrl()
		{
			// PtrToStringAnsi copies the native string, and a null pointer yields null.
			string __Result = Marshal.PtrToStringAnsi((IntPtr)MarshalInterop_getOwnUrl.getOwnUrl());
			GC.KeepAlive(this);
			return __Result;
		}
		public virtual void setConnectTimeout(int time)
		{
			// Takes no client pointer, so it is not tied to this instance's native client.
			MarshalInterop_setConnectTimeout.setConnectTimeout(time);
		}
		unsafe public virtual void setLiveCheckInterval(int interval)
		{
			MarshalInterop_setLiveCheckInterval.setLiveCheckInterval(this.pClient, interval);
		}
		public virtual int getInfo(int info, ref byte[] buffer)
		{
			// The int is cast to ClientInfo unchecked.
			return this.getInfo((ClientInfo)info, out buffer);
		}
		public virtual int getInfo(int info)
		{
			return this.getInfo((ClientInfo)info);
		}
		unsafe public virtual int getInfo(ClientInfo info)
		{
			// A zero buffer and length 0 ask only for the info's value.
			int __Result = MarshalInterop_getInfo.getInfo(this.pClient, info, 0L, 0);
			GC.KeepAlive(this);
			return __Result;
		}
		/// <summary>
		/// The result is the info's value; for CertificateInfo it is the number of bytes, which are
		/// read into buffer by a second call.
		/// </summary>
		unsafe public virtual int getInfo(ClientInfo info, out byte[] buffer)
		{
			int __Result = MarshalInterop_getInfo.getInfo(this.pClient, info, 0L, 0);
			// Example: CertificateInfo returning 1200 gives a 1200-byte array, which the second
			// call fills. Any other info, or a result of 0 or less, gives an empty array and no
			// second call.
			buffer = new byte[info == ClientInfo.CertificateInfo && __Result > 0 ? __Result : 0];
			fixed (byte* pBuffer = buffer)
			{
				// Pinning an empty array yields a null pointer, which is why the length is checked
				// first.
				if (buffer.Length > 0) MarshalInterop_getInfo.getInfo(this.pClient, info, (long)pBuffer, buffer.Length);
			}
			GC.KeepAlive(this);
			return __Result;
		}

		public virtual IList<byte[]> getRemoteCertificate()
		{
			byte[] buffer;
			List<byte[]> result = new List<byte[]>();
			// The list holds at most one certificate.
			if (this.getInfo(ClientInfo.CertificateInfo, out buffer) > 0) result.Add(buffer);
			return result;
		}

		unsafe protected void setClient(rcpplus.RcpClient* client)
		{
			// Overwrites the pointer without destroying any earlier one.
			this.pClient = client;
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths destroy the native client, since it is unmanaged memory that is released
			// either way.
			if(disposing)
			{
                this.__EncDstrImpl();
			}
			else
			{
                this.__EncDstrImpl();
			}
		}
        public void Dispose()
        {
            this.Dispose(true);
            // The finalizer is suppressed after destruction, though __EncDstrImpl would do nothing
            // on a second run anyway.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
	}
}
