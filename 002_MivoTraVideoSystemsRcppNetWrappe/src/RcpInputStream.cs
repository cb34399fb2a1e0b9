using System;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    /// <summary>
    /// Wraps a native input stream. pOwnNative is non-null only when this object allocated the
    /// stream, and only then does it destroy the stream on release.
    /// </summary>
    public unsafe class RcpInputStream : IRcpInputStream
    {
        private rcpplus.RcpInputStream* pNative;
        private rcpplus.RcpInputStream* pOwnNative;

        /// <summary>
        /// Allocates a native stream and copies the whole buffer into it. A null buffer throws
        /// before any native memory is allocated.
        /// </summary>
        public RcpInputStream(byte[] buffer)
        {
            int size = buffer.Length;

            rcpplus.RcpInputStream* pMemory = (rcpplus.RcpInputStream*)RCPLibNativeMethods.new__1p_v(
                (UIntPtr)sizeof(rcpplus.RcpInputStream)
                );
            // If the native constructor throws, the raw allocation is freed here, because no owner
            // pointer has been set yet.
            try
            {
                if ((UIntPtr)pMemory != UIntPtr.Zero)
                {
                    pNative = RCPLibNativeMethods.RcpInputStream_RcpInputStream((IntPtr)pMemory);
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
                    (UIntPtr)sizeof(rcpplus.RcpInputStream)
                    );
                throw;
            }

            // Ownership is recorded only after construction succeeded.
            pOwnNative = pNative;

            // copy the raw byte data onto
            // the native stream buffer
            IntPtr nativeBuffer = (IntPtr)RCPLibNativeMethods.RcpInputStream_Clear(pNative, (UIntPtr)size);
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, nativeBuffer, size);

            // Keeps this object reachable until the native calls above finish, so the finalizer
            // cannot free the stream mid-call.
            GC.KeepAlive(this);
        }

        public RcpInputStream()
        {
            rcpplus.RcpInputStream* pMemory = (rcpplus.RcpInputStream*)RCPLibNativeMethods.new__1p_v(
                (UIntPtr)sizeof(rcpplus.RcpInputStream)
                );
            try
            {
                if ((UIntPtr)pMemory != UIntPtr.Zero)
                {
                    pNative = RCPLibNativeMethods.RcpInputStream_RcpInputStream((IntPtr)pMemory);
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
                    (UIntPtr)sizeof(rcpplus.RcpInputStream)
                    );
                throw;
            }

            pOwnNative = pNative;

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Borrowed stream: pOwnNative stays null, so disposing never frees memory that belongs to
        /// the caller.
        /// </summary>
        public RcpInputStream(rcpplus.RcpInputStream* ris)
        {
            pNative = ris;
            pOwnNative = null;
        }

        /// <summary>
        /// The native destructor runs before the memory is freed. Both pointers are then cleared,
        /// so a second call does nothing.
        /// </summary>
        private void ReleaseNative()
        {
            var tmp = pOwnNative;

            if (tmp != null)
            {
                RCPLibNativeMethods.RcpInputStream_RcpInputStream_destructor(tmp);
                RCPLibNativeMethods.delete__1p_v(
                    (IntPtr)tmp,
                    (UIntPtr)sizeof(rcpplus.RcpInputStream)
                    );
            }

            pNative = null;
            pOwnNative = null;
        }

        ~RcpInputStream()
        {
            Dispose(false);
        }

        /// <summary>
        /// The copy is clamped to the bytes still available. For example, asking for 10 with 4 left
        /// copies 4 and returns 4. The caller must loop to read more.
        /// </summary>
        public virtual int read(byte[] buffer, int index, int count)
        {
            RCPLibNativeMethods.RcpInputStream_AvailableSpaceCheck(pNative);
            int available = (int)RCPLibNativeMethods.RcpInputStream_avilable(pNative);
            count = available >= count ? count : available;
            System.Runtime.InteropServices.Marshal.Copy(
                (IntPtr)RCPLibNativeMethods.RcpInputStream_GetPtr(pNative, (UIntPtr)count),
                buffer,
                index,
                count
            );
            GC.KeepAlive(this);
            return count;
        }

        /// <summary>
        /// Same clamping as the byte overload, but the count here is in chars.
        /// </summary>
        public virtual int read(char[] buffer, int index, int count)
        {
            RCPLibNativeMethods.RcpInputStream_AvailableSpaceCheck(pNative);
            int available = (int)RCPLibNativeMethods.RcpInputStream_avilable(pNative);
            count = available >= count ? count : available;
            System.Runtime.InteropServices.Marshal.Copy(
                (IntPtr)RCPLibNativeMethods.RcpInputStream_GetPtr(pNative, (UIntPtr)count),
                buffer,
                index,
                count
            );
            GC.KeepAlive(this);
            return count;
        }

        public virtual int available()
        {
            int result = (int)RCPLibNativeMethods.RcpInputStream_avilable(pNative);
            GC.KeepAlive(this);
            return result;
        }

        public rcpplus.RcpInputStream* getNative()
        {
            return pNative;
        }

        #region IDisposable Support
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }


        #endregion
        
    }
}
