/*
 * Implements the system interface by forwarding to native RcpSystemImpl functions, copying string
 * arguments to unmanaged ANSI memory for the length of each call.
 */
using System;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using System.Runtime.InteropServices;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    class RcpSystemImpl : IRcpSystem
    {
        public virtual string getName()
        {
            // Returns this object's runtime type name, not a value from native code.
            var result =  this.GetType().FullName;
            GC.KeepAlive(this);
            return result;
        }

        public virtual unsafe int setLoggingDirectory(string path)
        {
            // The path goes to native code as a zero-ended ANSI copy that is freed after the call;
            // the method returns 0 whatever the native call did.
            IntPtr pathPtr = Marshal.StringToHGlobalAnsi(path);
            RCPLibNativeMethods.RcpSystemImpl_setLoggingDirectory((sbyte*)pathPtr.ToPointer());
            Marshal.FreeHGlobal(pathPtr);

            return 0;
        }

        public virtual int setLoggingRetentionTime(int days)
        {
            // Returns 0 regardless of what the native call did.
            RCPLibNativeMethods.RcpSystemImpl_setLoggingRetentionTime(days);
            return 0;
        }

        public virtual unsafe int setLoggingFilter(string path)
        {
            IntPtr pathPtr = Marshal.StringToHGlobalAnsi(path);
            RCPLibNativeMethods.RcpSystemImpl_setLoggingFilter((sbyte*)pathPtr.ToPointer());
            Marshal.FreeHGlobal(pathPtr);

            return 0;
        }

        public virtual void terminate()
        {
            // Calls the native destructor directly; nothing on this object changes.
            RCPLibNativeMethods.RcpSystemImpl_destructor();
        }

        /// <summary>
        /// Options are text, as the native library takes them; the result is its status.
        /// </summary>
        public virtual unsafe int setOption(SystemOption option, byte[] data)
        {
            // A null data array is pinned as a null pointer and sent with length 0.
            fixed (byte* pData = data)
            {
                int result = RCPLibNativeMethods.RcpSystemImpl_setOption((int)option, pData, data == null ? 0 : data.Length);
                GC.KeepAlive(this);
                return result;
            }
        }

        public virtual unsafe int getInfo(SystemInfo info)
        {
            // Only the integer result is used, and both pointer arguments are null.
            int result = RCPLibNativeMethods.RcpSystemImpl_getInfo((int)info, null, null);
            GC.KeepAlive(this);
            return result;
        }
    }
}
