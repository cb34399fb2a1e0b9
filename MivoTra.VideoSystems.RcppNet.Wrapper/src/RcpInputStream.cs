/*
 * Wraps a native rcpplus input stream and decodes RCP values from it on the managed side. The two
 * allocating constructors create a native stream that this object owns and frees in ReleaseNative,
 * while the pointer constructor only borrows one. Every typed read goes through readBytes, which
 * pulls exact counts via read and the native GetPtr call, so all numeric decoding is big-endian
 * and done in C#. GC.KeepAlive after native calls keeps the object reachable, so the finalizer
 * cannot free the native stream mid-call.
 */
using System;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public unsafe class RcpInputStream : IRcpInputStream
    {
        /// <summary>
        /// pNative is the stream every call uses. pOwnNative is set only when this object allocated
        /// the stream, and it is what ReleaseNative destroys.
        /// </summary>
        private rcpplus.RcpInputStream* pNative;
        private rcpplus.RcpInputStream* pOwnNative;

        /// <summary>
        /// buffer.Length is read before any native allocation, so a null buffer throws
        /// NullReferenceException with nothing to free.
        /// </summary>
        public RcpInputStream(byte[] buffer)
        {
            int size = buffer.Length;

            // Memory of the native stream's size is allocated first, and the native constructor
            // then runs in it; if that throws, the catch frees the raw memory and rethrows.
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

            // copy the raw byte data onto
            // the native stream buffer
            IntPtr nativeBuffer = (IntPtr)RCPLibNativeMethods.RcpInputStream_Clear(pNative, (UIntPtr)size);
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, nativeBuffer, size);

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
        /// Borrows a stream owned elsewhere: pOwnNative stays null, so Dispose and the finalizer
        /// leave that stream alone.
        /// </summary>
        public RcpInputStream(rcpplus.RcpInputStream* ris)
        {
            pNative = ris;
            pOwnNative = null;
        }

        /// <summary>
        /// Destroys and frees only an owned stream, then clears both pointers, so a second call
        /// does nothing.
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
        /// count is clamped to the bytes available. With 3 bytes available and count 4, three bytes
        /// are copied and 3 is returned. GetPtr is asked for count bytes and returns the address
        /// they are copied from.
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

        public virtual int read(char[] buffer, int index, int count)
        {
            RCPLibNativeMethods.RcpInputStream_AvailableSpaceCheck(pNative);
            // Availability is counted in two-byte chars, rounded down. For example, 5 bytes allow
            // 2 chars, whose 4 bytes are copied as they lie in native memory.
            int available = (int)RCPLibNativeMethods.RcpInputStream_avilable(pNative) / sizeof(char);
            count = available >= count ? count : available;
            System.Runtime.InteropServices.Marshal.Copy(
                (IntPtr)RCPLibNativeMethods.RcpInputStream_GetPtr(pNative, (UIntPtr)(count * sizeof(char))),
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

        /// <summary>
        /// Reads exactly count bytes; a stream that holds fewer throws.
        /// </summary>
        private byte[] readBytes(int count)
        {
            byte[] data = new byte[count];
            // read may return fewer bytes than asked, so a short result is the end-of-stream
            // signal.
            if (read(data, 0, count) < count)
            {
                throw new System.IO.EndOfStreamException();
            }
            return data;
        }

        public virtual void wait()
        {
            RCPLibNativeMethods.RcpInputStream_wait(pNative);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Any nonzero byte reads as true.
        /// </summary>
        public virtual bool readFlag()
        {
            return readOctet() != 0;
        }

        public virtual byte readOctet()
        {
            return readBytes(1)[0];
        }

        /// <summary>
        /// Numbers are big-endian, highest byte first.
        /// </summary>
        public virtual ushort readUShort()
        {
            byte[] data = readBytes(2);
            // Bytes 0x01, 0x02 give 0x0102, which is 258.
            return (ushort)(data[0] << 8 | data[1]);
        }

        public virtual uint readUInt()
        {
            byte[] data = readBytes(4);
            // Bytes 0x00, 0x00, 0x01, 0x02 give 258, because the first byte lands in the top eight
            // bits.
            return (uint)(data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3]);
        }

        /// <summary>
        /// The counterpart of writeULong: a uint in spite of the name.
        /// </summary>
        public virtual uint readULong()
        {
            return readUInt();
        }

        public virtual int readInt()
        {
            // The cast keeps the bits, so bytes FF FF FF FE give -2.
            return (int)readUInt();
        }

        /// <summary>
        /// Reads ANSI bytes up to a zero byte, which is consumed, or to the end of the stream.
        /// </summary>
        public virtual string readString()
        {
            System.Collections.Generic.List<byte> data = new System.Collections.Generic.List<byte>();
            // The available check runs first, so an empty stream ends the loop instead of
            // throwing. When the loop stops on a zero byte, that byte has already been read.
            for (byte b; available() > 0 && (b = readOctet()) != 0; )
            {
                data.Add(b);
            }
            fixed (byte* p = data.ToArray())
            {
                // An empty list returns string.Empty without calling PtrToStringAnsi, since fixed
                // on an empty array gives a null pointer.
                return data.Count == 0 ? string.Empty : System.Runtime.InteropServices.Marshal.PtrToStringAnsi((IntPtr)p, data.Count);
            }
        }

        /// <summary>
        /// Reads big-endian UTF-16 chars up to a zero char, which is consumed, or to the end.
        /// </summary>
        public virtual string readWString()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // The loop needs at least two bytes, so a single trailing byte is left unread.
            for (char c; available() > 1 && (c = (char)readUShort()) != 0; )
            {
                text.Append(c);
            }
            return text.ToString();
        }

        /// <summary>
        /// A host id is an IPv4 address in its four bytes.
        /// </summary>
        public virtual string readHostId()
        {
            // Four bytes a, b, c, d give the text "a.b.c.d"; fewer than four throw
            // EndOfStreamException.
            return new System.Net.IPAddress(readBytes(4)).ToString();
        }

        /// <summary>
        /// Returns the pointer without handing over ownership; it is null after Dispose.
        /// </summary>
        public rcpplus.RcpInputStream* getNative()
        {
            return pNative;
        }

        #region IDisposable Support
        /// <summary>
        /// The finalizer and Dispose both end in ReleaseNative, whatever the value of disposing.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from running after the native stream has already
        /// been released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }


        #endregion
        
    }
}
