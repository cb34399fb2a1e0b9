/*
 * Wraps a native rcpplus output stream that this object allocates in its constructor and frees in
 * ReleaseNative, forwarding every write to a native call. Strings are copied to unmanaged memory
 * for the length of one native call and freed right after it. The small subclasses at the end each
 * build a stream and write a single value into it, disposing the native stream at once if that
 * write throws. GC.KeepAlive after each native call stops the finalizer from releasing the stream
 * while a call still uses it.
 */
using System;

using System.Runtime.InteropServices;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public unsafe class RcpOutputStream : IRcpOutputStream
    {
        private rcpplus.RcpOutputStream* pNative;

        public RcpOutputStream()
        {
            // Allocates raw native memory of the stream's size and constructs the stream in it. A
            // null allocation leaves pNative null, and a throwing constructor frees the memory
            // before rethrowing.
            rcpplus.RcpOutputStream* pMemory = (rcpplus.RcpOutputStream*)RCPLibNativeMethods.new__1p_v(
                (UIntPtr)sizeof(rcpplus.RcpOutputStream)
                );
            try
            {
                if ((UIntPtr)pMemory != UIntPtr.Zero)
                {
                    pNative = RCPLibNativeMethods.RcpOutputStream_RcpOutputStream((IntPtr)pMemory);
                }
                else
                {
                    pNative = null;
                }
               
            }
            catch
            {
                
                RCPLibNativeMethods.delete__1p_v(
                    (IntPtr)pMemory,
                    (UIntPtr)sizeof(rcpplus.RcpOutputStream)
                    );
                throw;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs the native destructor, frees the memory and clears pNative, so a repeated Dispose
        /// does nothing.
        /// </summary>
        private void ReleaseNative()
        {
            var tmp = pNative;

            if (tmp != null)
            {
                RCPLibNativeMethods.RcpOutputStream_RcpOutputStream_destructor(tmp);
                RCPLibNativeMethods.delete__1p_v(
                    (IntPtr)tmp,
                    (UIntPtr)sizeof(rcpplus.RcpOutputStream)
                    );
            }
            pNative = null;
            GC.KeepAlive(this);
        }

        ~RcpOutputStream()
        {
            Dispose(false);   
        }

        public virtual void writeFlag(bool v)
        {
            // true is written as byte 1 and false as 0, which readFlag on the input side reads
            // back.
            RCPLibNativeMethods.RcpOutputStream_write_byte(pNative, (byte)(v ? 1 : 0));
            GC.KeepAlive(this);
        }

        public virtual void writeOctet(byte v)
        {
            RCPLibNativeMethods.RcpOutputStream_write_byte(pNative, v);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The byte order of multi-byte writes is set by the native functions, not here.
        /// </summary>
        public virtual void writeUShort(UInt16 v)
        {
            RCPLibNativeMethods.RcpOutputStream_write_unsigned_short(pNative, v);
            GC.KeepAlive(this);
        }

        public virtual void writeULong(UInt32 v)
        {
            RCPLibNativeMethods.RcpOutputStream_write_unsigned_int(pNative, v);
            GC.KeepAlive(this);
        }

        public virtual void writeInt(int v)
        {
            RCPLibNativeMethods.RcpOutputStream_write_int32(pNative, v);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// RcpOutputStream_Clear is asked for count bytes and returns the native address that the
        /// bytes from buffer[index] onward are copied to.
        /// </summary>
        public virtual void write(byte[] buffer, int index, int count)
        {
            IntPtr nativeBuffer = (IntPtr)RCPLibNativeMethods.RcpOutputStream_Clear(pNative, (UIntPtr)count);
            System.Runtime.InteropServices.Marshal.Copy(buffer, index, nativeBuffer, count);
            GC.KeepAlive(this);
        }

        public virtual void write(char[] buffer, int index, int count)
        {
            // The native request is in bytes, two per char, so 3 chars ask for 6 bytes;
            // Marshal.Copy still counts in chars.
            IntPtr nativeBuffer = (IntPtr)RCPLibNativeMethods.RcpOutputStream_Clear(pNative, (UIntPtr)(count * sizeof(char)));
            System.Runtime.InteropServices.Marshal.Copy(buffer, index, nativeBuffer, count);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The string's chars as they stand, like write(char[]), with no end mark.
        /// </summary>
        public virtual void write(string str)
        {
            write(str.ToCharArray(), 0, str.Length);
        }

        /// <summary>
        /// The string is marshalled as ANSI and written with its ending zero byte.
        /// </summary>
        public virtual void writeString(string str)
        {
            // StringToHGlobalAnsi makes an unmanaged zero-ended copy, which is freed after the
            // native write returns.
            sbyte* bufferPtr = (sbyte*)((void*)Marshal.StringToHGlobalAnsi(str));

            RCPLibNativeMethods.RcpOutputStream_write_string_input(pNative, bufferPtr);

            Marshal.FreeHGlobal((IntPtr)bufferPtr);
            GC.KeepAlive(this);
        }

        public virtual void writeWString(string @string)
        {
            // The same pattern applies here with a UTF-16 copy from StringToHGlobalUni.
            char* bufferPtr = (char*)(void*)(Marshal.StringToHGlobalUni(@string));

            RCPLibNativeMethods.RcpOutputStream_write_wstring_input(pNative, bufferPtr);


            Marshal.FreeHGlobal((IntPtr)bufferPtr);
            GC.KeepAlive(this);
        }
        public virtual void writeHostId(string @string)
        {
            // The host id text goes to the native call as an unmanaged ANSI copy, freed after the
            // call returns.
            sbyte* bufferPtr = (sbyte*)((void*)Marshal.StringToHGlobalAnsi(@string));

            RCPLibNativeMethods.RcpOutputStream_write_hostid_input(pNative, bufferPtr);


            Marshal.FreeHGlobal((IntPtr)bufferPtr);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the pointer without handing over ownership. NetworkScannerInternal.setCommand
        /// passes it to native code, so the stream must stay undisposed until that call returns.
        /// </summary>
        public rcpplus.RcpOutputStream* getNative()
        {
            return pNative;
        }


        #region IDisposable Support
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer once the native stream has been released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }


        #endregion

    }

    /// <summary>
    /// The base constructor has already allocated the native stream, so a failing write disposes it
    /// before the exception leaves the constructor. Every single-value subclass below follows the
    /// same pattern.
    /// </summary>
    public class RcpFlag : RcpOutputStream
    {
        public RcpFlag(bool value)
        {
            try
            {
                writeOctet((byte)(value ? 1 : 0));
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }

    public class RcpOctet : RcpOutputStream
    {
        public RcpOctet(byte octet)
        {
            try
            {
                writeOctet(octet);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }

    public class RcpUShort : RcpOutputStream
    {
        public RcpUShort(UInt16 val)
        {
            try
            {
                writeUShort(val);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }

    /// <summary>
    /// Writes the value through writeULong, a four-byte unsigned write.
    /// </summary>
    public class RcpULong : RcpOutputStream
    {
        public RcpULong(UInt32 val)
        {
            try
            {
                writeULong(val);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }

    public class RcpInt : RcpOutputStream
    {
        public RcpInt(int val)
        {
            try
            {
                writeInt(val);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }

    /// <summary>
    /// Uses writeString, so the value is sent as ANSI text; RcpWString below sends UTF-16 instead.
    /// </summary>
    public class RcpString : RcpOutputStream
    {
        public RcpString(string val)
        {
            try
            {
                writeString(val);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }

    public class RcpWString : RcpOutputStream
    {
        public RcpWString(string val)
        {
            try
            {
                writeWString(val);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
